/*
 * Wraps a native parameter-list object whose class name and ID field are set per derived type, and
 * offers typed reads and writes of named fields. The static constructor points the base class's
 * delegate slots at ParamListHolder functions, several of which read ClassName or IdField, so both
 * must be set before those routes run. SelectBy and the array accessors move data between managed
 * values and native buffers, copying results into managed arrays and freeing managed-allocated
 * buffers right after the native call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using static SOLLAVEX.Configuration.PhoneSystem.WBatchUpdater;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// T is the derived type itself, so each closed type has its own ClassName, IdField and static
    /// constructor run.
    /// </summary>
    internal abstract class WParamListHolder<T> : WbaseT<T> where T : WParamListHolder<T>, new()
    {
        internal abstract override void save();
        internal abstract override void delete();

        /// <summary>
        /// Static in a generic class, so there is one value per T, and it is read each time
        /// construct-by-ID, get-all or SelectBy runs rather than captured once.
        /// </summary>
        internal static string ClassName { get; set; }
        internal static string IdField { get; set; }

        private static Wbase.WbaseSafeHandle construct_WParamListHolder_by_ID(int id)
            => ParamListHolder.construct_WParamListHolder_by_ID(ClassName, id);
        
        private static int get_WParamListHolder_ID(Wbase.WbaseSafeHandle obj) => (int)ParamListHolder.get_paramlist_int32(obj, IdField);
        private static IntPtr get_WParamListHolder_all(out int sz) => ParamListHolder.get_WParamListHolder_all(ClassName, out sz);
        private static IntPtr retresh_WParamListHolder_all(out int sz) => ParamListHolder.get_WParamListHolder_all(ClassName, out sz);

        static WParamListHolder()
        {
            _construct = ParamListHolder.construct_WParamListHolder;
            _construct_by_ID = construct_WParamListHolder_by_ID;
            _destruct = ParamListHolder.destruct_WParamListHolder;
            _get_all = get_WParamListHolder_all;
            _release_ptr_array = ParamListHolder.ReleaseArray_WParamListHolder_all;
            _get_ID = get_WParamListHolder_ID;
            _concrete_safe_handle = (nint x) => new ParamListHolder.TParamListSafeHandle(x);
        }

        internal static T[] SelectBy(string field, string value)
        {
            // The native side takes a NUL-terminated UTF-8 string; for "ab" this gives the bytes
            // 61 62 00, so three bytes are allocated and copied.
            var valueptr = System.Text.Encoding.UTF8.GetBytes(value+"\0");
            var ptr = Marshal.AllocCoTaskMem(valueptr.Length);
            try
            {
                Marshal.Copy(valueptr, 0, ptr, valueptr.Length);
                return CreateFromIntPtrArray((out int sz) => ParamListHolder.get_WParamListHolder_by_string_value(ClassName, field, ptr, out sz));
            }
            finally
            {
                // Freed once CreateFromIntPtrArray returns, so the native lookup must not keep ptr
                // beyond that call.
                Marshal.FreeCoTaskMem(ptr);
            }
        }
        internal static T[] SelectBy(string field, int value)
        {
            return CreateFromIntPtrArray((out int sz) => ParamListHolder.get_WParamListHolder_by_int_value(ClassName, field, value, out sz));
        }

        public WParamListHolder()
        {
        }
        internal WParamListHolder(ParamListHolder.TParamListSafeHandle nativeObj)
            : base(nativeObj)
        {
        }

        internal WParamListHolder(ParamListHolder original_data)
            : this(ParamListHolder.construct_WParamListHolder(original_data))
        {
        }

        internal string GetString(string name)
        {
            return ParamListHolder.get_paramlist_string(Ptr, name).fromUTF8();
        }

        internal void SetString(string name, string value)
        {
            ParamListHolder.set_paramlist_string(Ptr, name, value);
        }

        internal int GetInt32(string name)
        {
            return (int)ParamListHolder.get_paramlist_int32(Ptr, name);
        }

        /// <summary>
        /// Keeps the same 32-bit pattern: under the default unchecked context -1 becomes
        /// 0xFFFFFFFF, and casting that back to int yields -1 again.
        /// </summary>
        internal void SetInt32(string name, int data)
        {
            ParamListHolder.set_paramlist_int32(Ptr, name, (uint)data);
        }

        internal long GetInt64(string name)
        {
            return (long)ParamListHolder.get_paramlist_int64(Ptr, name);
        }

        internal void SetInt64(string name, long data)
        {
            ParamListHolder.set_paramlist_int64(Ptr, name, (ulong)data);
        }

        internal string[] GetStringArray(string name)
        {
            int sz;
            var array = ParamListHolder.get_paramlist_stringarray(Ptr, name, out sz);
            // A zero pointer means no array came back; an empty array is returned and the release
            // call is skipped.
            if (array == IntPtr.Zero)
                return [];

            var returnArray = new string[sz];
            var offset = 0;
            // Entries are pointers placed back to back, so entry i is at i times the pointer size,
            // e.g. offset 16 for i = 2 in a 64-bit process.
            var size = Marshal.SizeOf<IntPtr>();
            for (int i = 0; i < sz; i++)
            {
                returnArray[i] = Marshal.ReadIntPtr(array, offset).fromUTF8();
                offset += size;
            }

            // Released only after every entry has been read and converted into a managed string.
            ParamListHolder.Release_paramlist_stringarray(array);
            return returnArray;
        }

        internal void SetStringArray(string name, string[] data)
        {
            // Each string gets its own NUL-terminated UTF-8 buffer; a null data array throws from
            // Select before anything is allocated.
            var ptrArray = data.Select(x =>
            {
                var newPtr = Encoding.UTF8.GetBytes(x + "\0");
                var ptr = Marshal.AllocCoTaskMem(newPtr.Length);
                Marshal.Copy(newPtr, 0, ptr, newPtr.Length);
                return ptr;
            }).ToArray();
            ParamListHolder.set_paramlist_stringarray(Ptr, name, ptrArray, ptrArray.Length);
            // The buffers are freed right after the call, so the native setter has to copy the
            // strings if it keeps them.
            foreach (var ptr in ptrArray)
                Marshal.FreeCoTaskMem(ptr);
        }

        internal byte[] GetBinary(string name)
        {
            int sz;
            var array = ParamListHolder.get_paramlist_binary(Ptr, name, out sz);
            if (array == IntPtr.Zero)
                return [];

            // Copies sz bytes into managed memory, so the returned array does not depend on the
            // native buffer.
            var returnArray = new byte[sz];
            Marshal.Copy(array, returnArray, 0, sz);

            return returnArray;
        }

        internal void SetBinary(string name, byte[] data)
        {
            ParamListHolder.set_paramlist_binary(Ptr, name, data, data.Length);
        }

        internal override Dictionary<string, string> GetAllStringValues()
        {
            return ParamListHolder.GetAllStringValues(Ptr);
        }
    };
}
