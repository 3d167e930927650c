/*
 * Wraps one codec record held by a native library, reaching its fields through P/Invoke entry
 * points. The static constructor hands the create, load, save, delete, refresh and reload entry
 * points to the shared WbaseT base, which drives the record's lifecycle. Each scalar property
 * reads or writes the native object straight through its handle. The list of codec-to-gateway
 * links is read lazily and written back only when the record is saved. Static lookups by name, RFC
 * name, sampling rate or visibility return one wrapper, or an array built from a native pointer
 * list and its count.
 */
using static SOLLAVEX.Configuration.PhoneSystem;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.XPath;

namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Wcodec : WbaseT<Wcodec>, Codec
    {
        //  generated methods

        private LazyEx<Wcodec2gateway[]> _list_codec2gateway_fkidcodec;

        // constructors
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WcodecSafeHandle construct_Wcodec(ParamListHolder original_data);

        /// <summary>
        /// Loads the native record with the given ID; the wrapper's validity depends on the handle
        /// it returns.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WcodecSafeHandle construct_Wcodec_by_ID(int ID);

        // construction methods
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_all(out int sz);

        /// <summary>
        /// Frees a pointer array returned by get_Wcodec_all or a get_by lookup, once the entries
        /// have been wrapped.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wcodec(IntPtr add);

        // destructors
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wcodec(IntPtr obj);

        // ID getter
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wcodec_ID(Wbase.WbaseSafeHandle obj);

        // general methods
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wcodec(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        /// <summary>
        /// Both batch calls take this object and a second handle that gathers the batch's changes;
        /// they report success as a bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wcodec(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wcodec(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wcodec(Wbase.WbaseSafeHandle obj, int id);

        /// <summary>
        /// The batch-result calls read an update result list: reload every record in it, get a
        /// record's ID from it, or refresh this object's fields from it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wcodec(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wcodec(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wcodec_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        // relationships
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_list_codec2gateway_fkidcodec(Wbase.WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// Replaces the native link list with the given raw handles; the count sz must match the
        /// array's length.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec_list_codec2gateway_fkidcodec(Wbase.WbaseSafeHandle obj, IntPtr[] data, int sz);

        // members
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_codecname(Wbase.WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the call.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec_codecname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        // get by specific columns
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WcodecSafeHandle construct_Wcodec_by_codecname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        /// <summary>
        /// Returns a pointer array of all matching records and reports its length through sz,
        /// unlike the construct_ form, which returns one handle.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_by_codecname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        // members
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_codecrfcname(Wbase.WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// Same UTF-8 marshaling as the name setter; the lookups below follow the same
        /// single-versus-array pattern.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec_codecrfcname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        // get by specific columns
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WcodecSafeHandle construct_Wcodec_by_codecrfcname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_by_codecrfcname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        // members
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wcodec_samplingrate(Wbase.WbaseSafeHandle obj);

        /// <summary>
        /// Sampling rate is stored as a plain int and passed to native code unchanged.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec_samplingrate(Wbase.WbaseSafeHandle obj, int data);

        // get by specific columns
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WcodecSafeHandle construct_Wcodec_by_samplingrate(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_by_samplingrate(int search_for, out int sz);

        // members
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wcodec_visibility(Wbase.WbaseSafeHandle obj);

        /// <summary>
        /// Visibility is a raw int; this code does not check its range.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec_visibility(Wbase.WbaseSafeHandle obj, int data);

        // get by specific columns
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WcodecSafeHandle construct_Wcodec_by_visibility(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec_by_visibility(int search_for, out int sz);

        // reference holders
        internal class WcodecSafeHandle : TWbaseSafeHandle
        {
            /// <summary>
            /// The interop marshaler calls the parameterless constructor when it turns a returned
            /// native handle into this type, so private access is enough.
            /// </summary>
            private WcodecSafeHandle() { }
            /// <summary>
            /// Wraps an existing native pointer, passing ownership rules to TWbaseSafeHandle.
            /// </summary>
            private WcodecSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        /// <summary>
        /// Runs once per type before first use and fills the base class's delegate slots, so
        /// generic WbaseT code can call the entry points for this record type.
        /// </summary>
        static Wcodec()
        {
            // The WcodecSafeHandle returned here is usable where the base expects a handle type,
            // so the extern can be assigned directly.
            _construct = construct_Wcodec;

            _construct_by_ID = construct_Wcodec_by_ID;

            _get_all = get_Wcodec_all;

            _release_ptr_array = ReleaseArray_Wcodec;

            _destruct = destruct_Wcodec;

            _get_ID = get_Wcodec_ID;

            _save_batch = save_batch_Wcodec;

            _delete_batch = delete_batch_Wcodec;

            _refresh = refresh_Wcodec;

            // _reload reloads by ID, while _reload_from_batch and _reload_batch work from a batch
            // result.
            _reload = reload_Wcodec;

            _get_id_from_batch = get_id_from_batch_Wcodec;

            _reload_from_batch = reload_Wcodec_from_batch;

            _reload_batch = reload_batch_Wcodec;

        }

        /// <summary>
        /// Creates a wrapper without a native handle here; the handle comes from whatever the base
        /// class does.
        /// </summary>
        public Wcodec() { InitLazyReaders(); }

        internal Wcodec(WcodecSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
        /// <summary>
        /// Builds a new native record from a parameter list, then wraps the returned handle through
        /// the handle constructor.
        /// </summary>
        internal Wcodec(ParamListHolder original_data) : this(construct_Wcodec(original_data)) { }

        internal Wcodec2gateway[] list_codec2gateway_fkidcodec
        {
            // getValue receives the initor so the native link list is fetched only on first
            // access.
            get { return _list_codec2gateway_fkidcodec.getValue(_list_codec2gateway_fkidcodec__initor); }
            // Storing a new array only changes the cache; native code sees it when save runs the
            // saver.
            set { _list_codec2gateway_fkidcodec.Value = value; }
        }
        internal string codecname
        {
            // The native side returns a byte pointer and its length in sz, which fromUTF8 decodes
            // into a managed string.
            get { int sz; return get_Wcodec_codecname(Ptr, out sz).fromUTF8(sz); }
            set { set_Wcodec_codecname(Ptr, value); }
        }
        internal static Wcodec create_by_codecname(string data)
        {
            // A lookup with no match comes back as an invalid handle rather than throwing.
            var nativePtr = construct_Wcodec_by_codecname(data);
            // For a failed lookup, remove_active is called before returning, so state kept by the
            // handle class is updated even though no wrapper is created.
            if (nativePtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return nativePtr.IsInvalid ? null : new Wcodec(nativePtr);
        }
        internal static Wcodec[] get_by_codecname(string data)
        {
            // The lambda defers the native call so CreateFromIntPtrArray can run it, take the
            // count from sz, and wrap each entry.
            return CreateFromIntPtrArray((out int sz) => get_Wcodec_by_codecname(data, out sz));
        }
        internal string codecrfcname
        {
            get { int sz; return get_Wcodec_codecrfcname(Ptr, out sz).fromUTF8(sz); }
            set { set_Wcodec_codecrfcname(Ptr, value); }
        }
        internal static Wcodec create_by_codecrfcname(string data)
        {
            // Same miss handling as create_by_codecname: an invalid handle calls remove_active and
            // yields null.
            var nativePtr = construct_Wcodec_by_codecrfcname(data);
            if (nativePtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return nativePtr.IsInvalid ? null : new Wcodec(nativePtr);
        }
        internal static Wcodec[] get_by_codecrfcname(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcodec_by_codecrfcname(data, out sz));
        }
        internal int samplingrate
        {
            // Read straight from native memory on every access; nothing is cached.
            get { return get_Wcodec_samplingrate(Ptr); }
            set { set_Wcodec_samplingrate(Ptr, value); }
        }
        internal static Wcodec create_by_samplingrate(int data)
        {
            // Returns only one record even when several share the rate; get_by_samplingrate
            // returns all of them.
            var nativePtr = construct_Wcodec_by_samplingrate(data);
            if (nativePtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return nativePtr.IsInvalid ? null : new Wcodec(nativePtr);
        }
        internal static Wcodec[] get_by_samplingrate(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcodec_by_samplingrate(data, out sz));
        }
        internal int visibility
        {
            get { return get_Wcodec_visibility(Ptr); }
            set { set_Wcodec_visibility(Ptr, value); }
        }
        internal static Wcodec create_by_visibility(int data)
        {
            // An invalid handle means no record had this visibility value, and null is returned.
            var nativePtr = construct_Wcodec_by_visibility(data);
            if (nativePtr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return nativePtr.IsInvalid ? null : new Wcodec(nativePtr);
        }
        internal static Wcodec[] get_by_visibility(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wcodec_by_visibility(data, out sz));
        }

        private Wcodec2gateway[] _list_codec2gateway_fkidcodec__initor()
        {
            // Wraps each native link as a Wcodec2gateway and points its _fkidcodec back at this
            // wrapper through InitWith, so the child refers to this instance rather than loading
            // another copy.
            return WbaseT<Wcodec2gateway>.CreateFromIntPtrArray((out int sz) => get_Wcodec_list_codec2gateway_fkidcodec(Ptr, out sz), x => { x._fkidcodec.InitWith(this); });
        }
        private void _list_codec2gateway_fkidcodec__saver(Wcodec2gateway[] value)
        {
            // Children are saved before their handles are passed down, so native code receives
            // links whose state has already been written.
            if (value != null)
                foreach (var p in value)
                    p.save();
            // A null array is sent as a null pointer with count 0; otherwise each child's raw
            // handle is extracted in array order.
            set_Wcodec_list_codec2gateway_fkidcodec(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : (IntPtr[])null, value != null ? value.Length : 0);
            // DangerousGetHandle gives bare IntPtr values that do not keep their SafeHandle owners
            // alive, so the array is kept reachable until the native call has returned.
            GC.KeepAlive(value);
        }

        private void InitLazyReaders()
        {
        }
    }
}
