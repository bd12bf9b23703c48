/*
 * Provides marshalling helpers that tie unmanaged memory to disposable .NET objects.
 * marshal_context keeps a list of objects and, when disposed, disposes each one that implements
 * IDisposable. NativeBuffer frees a raw byte buffer through Module1.FreeBuffer.
 * UnmanagedStringHolder copies a string into HGlobal memory and hands its pointer to the caller.
 * The public Dispose of each of the three disposable classes calls Dispose(true) and then
 * suppresses finalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        // Methods
        public context_node_base()
        {
        }

        // Fields
        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        // Methods
        public marshal_context()
        {
        }

        private void DisposeCleanUpList()
        {
            // Items are disposed in list order, first to last; entries that are not IDisposable
            // are skipped.
            foreach (object item in this._clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }


        // Methods
        protected virtual void Dispose([In, MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeCleanUpList();
            }
        }

   

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();
    }

    internal class NativeBuffer : context_node_base, IDisposable
    {
        // Methods

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([In, MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in Module1.FreeBuffer, which passes _ptr to Marshal.FreeHGlobal,
            // so _ptr has to come from HGlobal allocation.
            if (disposing)
            {
                Module1.FreeBuffer(this._ptr);
            }
            else
            {
                this.ReleaseBuffer();
            }
        }

        private unsafe void ReleaseBuffer()
        {
            Module1.FreeBuffer(this._ptr);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        private unsafe sbyte* _ptr;
    }

    internal class UnmanagedStringHolder : context_node_base, IDisposable
    {
        // Methods
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([In, MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The zero check covers a holder built from a null string: StringToHGlobalUni
                // returns IntPtr.Zero for null, so there is nothing to free.
                if (this._ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(this._ip);
                }
            }
            else
            {
                this.ReleaseString();
            }
        }

        private void ReleaseString()
        {
            if (this._ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._ip);
            }
        }

        public unsafe UnmanagedStringHolder(char** _to_object, string _from_object)
        {
            
            // The caller's pointer aims into memory this holder owns and stays valid only until
            // the holder is disposed; for "ab" the buffer holds two UTF-16 chars plus a
            // terminating null char.
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)this._ip.ToPointer();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        private IntPtr _ip;
    }
}
