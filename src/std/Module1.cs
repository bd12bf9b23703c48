/*
 * Mirrors native types as fixed-layout structs and manipulates them through raw pointers, with
 * Module1 doing the memory work. NativeString keeps text either inline in its first bytes or in an
 * HGlobal buffer whose pointer sits at offset 0. The 32-bit value at offset 16 is the length, and
 * the value at offset 20 selects the heap form when it is 16 or more. Construct resets a target to
 * the empty inline form and then copies a source into it through Assign; Destruct frees any heap
 * buffer with Module1.delete and resets again. NativeRecord copy and release go through Module1 as
 * a bitwise copy and a zeroing.
 */
using System;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using CymeVia.BizDomain.Models;
using CymeVia.Framework.Core.Constants;


namespace std
{
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [StructLayout(LayoutKind.Sequential, Size = 0x1c)]
    [System.Runtime.CompilerServices.NativeCppClass, System.Runtime.CompilerServices.UnsafeValueType]
    internal struct NativeString
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Construct(NativeString* target, NativeString* source)
        {
            *(int*)((byte*)target + 20) = 15;
            *(int*)((byte*)target + 16) = 0;
            *(sbyte*)target = 0;
            // The preceding writes put the target in the empty inline form first. Passing pos 0
            // with count uint.MaxValue copies the whole source, because Assign clamps count down
            // to the source length.
            Module1.Assign(target, source, 0u, uint.MaxValue);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destruct(NativeString* target)
        {
            // Only the heap form owns memory; an inline string has nothing to free.
            if (16u <= *(uint*)((byte*)target + 20))
            {
                Module1.delete(*(IntPtr*)target);
            }
            *(int*)((byte*)target + 20) = 15;
            *(int*)((byte*)target + 16) = 0;
            *(sbyte*)target = 0;
        }
    }

}

namespace zxing
{
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [StructLayout(LayoutKind.Sequential, Size=12)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyRecord(NativeRecord* target, NativeRecord* source)
        {
            // Copies all 12 bytes bitwise from source to target.
            Module1.CopyRecord(target, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void ReleaseRecord(NativeRecord* target)
        {
            // Overwrites the record with zeros.
            Module1.ReleaseRecord(target);
        }
    }

}

namespace std
{
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAlpha
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAlpha(NativeAlpha* target, NativeAlpha* source)
        {

        }

    }

    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeBeta
    {
        // Methods
        /// <summary>复制构造函数</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyBeta(NativeBeta* target, NativeBeta* source)
        {
        }

    }

    
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeGamma
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyGamma(NativeGamma* target, NativeGamma* source)
        {
        }
    }

    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeDelta
    {
        // Methods
        /// <summary>复制构造函数</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyDelta(NativeDelta* target, NativeDelta* source)
        {
        }
    }


    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeEpsilon
    {
        // Methods
        /// <summary>复制构造函数</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyEpsilon(NativeEpsilon* target, NativeEpsilon* source)
        {
        }

    }

    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    internal struct NativeZeta
    {
        // Methods
        /// <summary>复制构造函数</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyZeta(NativeZeta* target, NativeZeta* source)
        {
        }

    }

 
    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeEta
    {
        // Methods
        /// <summary>复制构造函数</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyEta(NativeEta* target, NativeEta* source)
        {
        }
    }

  
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    internal struct NativeTheta
    {
        // Methods
        /// <summary>复制构造函数</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyTheta(NativeTheta* target, NativeTheta* source)
        {         
        }
    }


    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeIota
    {
        // Methods
        /// <summary>复制构造函数</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyIota(NativeIota* target, NativeIota* source)
        {
        }
    }

    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(0x40)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct k
    {
    }
}

[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(0x40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct PaperInfo
{
}

internal static class Module1
{
    // Methods
    public static unsafe void Assign(std.NativeString* target, std.NativeString* source, uint pos, uint count)
    {
        // The length to copy is the source length minus pos, clamped to count; a 30-char source
        // with pos 4 and count 10 gives 26, clamped to 10. The shown caller passes pos 0.
        uint length = *(uint*)((byte*)source + 16) - pos;
        if (count < length)
        {
            length = count;
        }
        // Reads from the heap buffer when the source's value at offset 20 is 16 or more, otherwise
        // from the source struct's own leading bytes.
        sbyte* from = (16u <= *(uint*)((byte*)source + 20)) ? *(sbyte**)source : (sbyte*)source;
        sbyte* to = (sbyte*)target;
        // Up to 15 chars are stored inline: those chars plus the terminator use at most 16 bytes,
        // ending before the length field at offset 16. A 40-char copy instead allocates 41 bytes,
        // stores the pointer at offset 0 and 40 at offset 20, which marks the string as heap form.
        if (16u <= length)
        {
            to = (sbyte*)Marshal.AllocHGlobal((int)length + 1);
            *(sbyte**)target = to;
            *(uint*)((byte*)target + 20) = length;
        }
        // Copies from pos onward; the destination size passed equals length because the terminator
        // is written separately.
        Buffer.MemoryCopy(from + pos, to, length, length);
        // The terminator goes just past the copied bytes, which is why heap buffers are sized
        // length + 1; the 10-char example fills bytes 0 to 9 and puts the terminator at byte 10.
        to[length] = 0;
        *(uint*)((byte*)target + 16) = length;
    }

    /// <summary>
    /// Frees with FreeHGlobal, matching the AllocHGlobal in Assign.
    /// </summary>
    public static void delete(IntPtr pointer)
    {
        Marshal.FreeHGlobal(pointer);
    }

    public static unsafe void CopyRecord(zxing.NativeRecord* target, zxing.NativeRecord* source)
    {
        *target = *source;
    }

    public static unsafe void ReleaseRecord(zxing.NativeRecord* target)
    {
        *target = default(zxing.NativeRecord);
    }

    /// <summary>
    /// NativeBuffer calls this on both of its dispose paths, so the pointer must come from HGlobal
    /// allocation.
    /// </summary>
    public static unsafe void FreeBuffer(sbyte* pointer)
    {
        Marshal.FreeHGlobal((IntPtr)pointer);
    }
}
