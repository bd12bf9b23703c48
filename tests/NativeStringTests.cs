/*
 * Checks that NativeString.Construct copies a hand-built string and that Destruct accepts both
 * structs. The test writes the layout itself: the first 16 bytes hold the characters inline, or a
 * pointer to them. The length sits at byte 16 and the capacity at byte 20.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace ImageProcessWrapper.Tests
{
    public class NativeStringTests
    {
        [Theory]
        [InlineData("short text")]
        [InlineData("a text of twenty chars or more")]
        public unsafe void ConstructCopiesTheTextAndDestructFreesTheCopy(string text)
        {
            std.NativeString source;
            std.NativeString copy;
            IntPtr chars = Marshal.StringToHGlobalAnsi(text);
            *(int*)((byte*)&source + 16) = text.Length;
            if (text.Length < 16)
            {
                // The 10-character case copies 11 bytes so that the terminating zero stays inline,
                // then frees the ANSI buffer because nothing refers to it any more.
                Buffer.MemoryCopy((void*)chars, &source, 16, text.Length + 1);
                Marshal.FreeHGlobal(chars);
                *(int*)((byte*)&source + 20) = 15;
            }
            else
            {
                *(IntPtr*)&source = chars;
                *(int*)((byte*)&source + 20) = text.Length;
            }

            std.NativeString.Construct(&copy, &source);
            // Reads the copy with the same rule: a capacity of 16 or more means a pointer. The
            // 30-character case therefore follows the pointer, and the short one reads inline.
            sbyte* copied = 16 <= *(int*)((byte*)&copy + 20) ? *(sbyte**)&copy : (sbyte*)&copy;
            Assert.Equal(text, new string(copied));
            Assert.Equal(text.Length, *(int*)((byte*)&copy + 16));

            std.NativeString.Destruct(&copy);
            std.NativeString.Destruct(&source);
        }
    }
}
