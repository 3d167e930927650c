/*
 * Converts native UTF-8 string pointers to managed strings, either up to the terminating zero byte
 * or for a given byte count, through Marshal.PtrToStringUTF8.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal static class StringTOUTFExtention
    {
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_returned_string_len(IntPtr str);
        internal static string fromUTF8(this IntPtr p)
        {
            return Marshal.PtrToStringUTF8(p);
        }
        internal static string fromUTF8(this IntPtr p, int size)
        {
            return Marshal.PtrToStringUTF8(p, size);
        }
    }
}
