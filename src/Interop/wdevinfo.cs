/*
 * Wraps a native device-information record behind a managed object and exposes its network
 * address, hardware identifier, parameters, user agent and detection time as read-only properties.
 * The static constructor hands the record's native entry points to the shared base class, and the
 * lookups and batch operations there then reach native code through them. Each text field follows
 * one pattern: a getter that decodes a native UTF-8 buffer, a setter that writes to the native
 * record, a lookup returning one record or null, and a lookup returning an array. Delete removes
 * the record through a batch updater. No field value is cached in managed memory.
 */
using System.Runtime.InteropServices;
using System;
namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Satisfies DeviceInfo through the expression-bodied properties at the end of the class, which
    /// forward to the native-backed fields declared in between.
    /// </summary>
    internal class Wdevinfo : WbaseT<Wdevinfo>, DeviceInfo
    {
        /// <summary>
        /// All imports use the cdecl convention against the same native library; the instance
        /// functions take the base handle type, so any handle derived from it can be passed.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdevinfo_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wdevinfo(IntPtr adr);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wdevinfo(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdevinfo_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wdevinfo(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wdevinfo(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wdevinfo(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdevinfo(WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wdevinfo(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wdevinfo(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdevinfo_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);


        /// <summary>
        /// Runs once before the first instance is created or any static member of Wdevinfo is used,
        /// so the base class has these function references before it needs them.
        /// </summary>
        static Wdevinfo()
        {
            _construct = construct_Wdevinfo;
            _construct_by_ID = construct_Wdevinfo_by_ID;
            _get_all = get_Wdevinfo_all;
            _release_ptr_array = ReleaseArray_Wdevinfo;
            _destruct = destruct_Wdevinfo;
            _get_ID = get_Wdevinfo_ID;
            _save_batch = save_batch_Wdevinfo;
            _delete_batch = delete_batch_Wdevinfo;
            _refresh = refresh_Wdevinfo;
            _reload = reload_Wdevinfo;
            _get_id_from_batch = get_id_from_batch_Wdevinfo;
            _reload_from_batch = reload_Wdevinfo_from_batch;
            _reload_batch = reload_batch_Wdevinfo;
        }
        /// <summary>
        /// Takes no native handle here; any handle setup is left to the base class's parameterless
        /// constructor.
        /// </summary>
        public Wdevinfo()
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Wraps a handle the native side has already produced; the base constructor takes charge
        /// of it.
        /// </summary>
        internal Wdevinfo(WdevinfoSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Builds a native record from a parameter list and then wraps it through the handle
        /// constructor; unlike the create_by_ lookups, it does not check the returned handle.
        /// </summary>
        internal Wdevinfo(ParamListHolder original_data) : this(construct_Wdevinfo(original_data))
        {
        }
        /// <summary>
        /// Marshals the native record pointer as a typed handle, so P/Invoke returns from
        /// construct_ functions come back already wrapped.
        /// </summary>
        internal class WdevinfoSafeHandle : WbaseT<Wdevinfo>.TWbaseSafeHandle
        {
            /// <summary>
            /// Platform Invoke needs a parameterless constructor to create a SafeHandle it returns,
            /// and it can use one that is private.
            /// </summary>
            private WdevinfoSafeHandle()
            {
            }
            private WdevinfoSafeHandle(IntPtr ptr) : base(ptr)
            {
            }
        }

        /// <summary>
        /// Each text field has a getter import that returns a buffer pointer with its length, and a
        /// setter import that takes a UTF-8 string.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdevinfo_deviceip(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdevinfo_deviceip(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        internal string deviceip
        {
            get
            {
                // The native side reports the byte length in sz, and that length is passed to
                // fromUTF8 together with the pointer.
                int sz;
                var namePtr = get_Wdevinfo_deviceip(this.Ptr, out sz);
                return namePtr.fromUTF8(sz);
            }
            set
            {
                // Writes straight to the native record and keeps no managed copy, so a later read
                // returns whatever the native side stores.
                set_Wdevinfo_deviceip(this.Ptr, value);
            }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo_by_deviceip([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        /// <summary>
        /// Returns one matching record, or null when the native lookup yields an invalid handle.
        /// </summary>
        internal static Wdevinfo create_by_deviceip(string data)
        {
            var _Ptr_ = construct_Wdevinfo_by_deviceip(data);
            // remove_active is called only on the invalid path, before null is returned; a valid
            // handle is wrapped without calling it.
            if (_Ptr_.IsInvalid)
                WbaseSafeHandle.remove_active();
            return _Ptr_.IsInvalid ? null : new Wdevinfo(_Ptr_);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = ("get_Wdevinfo_by_deviceip"))]
        private static extern IntPtr get_Wdevinfo_by_deviceip([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        /// <summary>
        /// Returns every record whose address matches, unlike create_by_deviceip, which returns a
        /// single record or null.
        /// </summary>
        internal static Wdevinfo[] get_by_deviceip(string data)
        {
            // The lambda fits the base class's array-fetch delegate shape and captures the search
            // text, so the base helper can call it without knowing which field is searched.
            var _array = new WbaseT<Wdevinfo>.__get_array((out int sz) =>
            {
                return get_Wdevinfo_by_deviceip(data, out sz);
            });
            // Turns the pointer array and count from the lambda into Wdevinfo objects through the
            // base helper.
            return CreateFromIntPtrArray(_array);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdevinfo_devicemac(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdevinfo_devicemac(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// Hardware identifier field, backed by native calls in the same way as deviceip.
        /// </summary>
        internal string devicemac
        {
            get
            {
                int sz;
                var namePtr = get_Wdevinfo_devicemac(this.Ptr, out sz);
                return namePtr.fromUTF8(sz);
            }
            set
            {
                set_Wdevinfo_devicemac(this.Ptr, value);
            }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo_by_devicemac([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        /// <summary>
        /// Same single-record lookup as create_by_deviceip, here matched on the hardware
        /// identifier.
        /// </summary>
        internal static Wdevinfo create_by_devicemac(string data)
        {
            var _Ptr_ = construct_Wdevinfo_by_devicemac(data);
            if (_Ptr_.IsInvalid)
                WbaseSafeHandle.remove_active();
            return _Ptr_.IsInvalid ? null : new Wdevinfo(_Ptr_);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = ("get_Wdevinfo_by_devicemac"))]
        private static extern IntPtr get_Wdevinfo_by_devicemac([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        internal static Wdevinfo[] get_by_devicemac(string data)
        {
            var _array = new WbaseT<Wdevinfo>.__get_array((out int sz) =>
            {
                return get_Wdevinfo_by_devicemac(data, out sz);
            });
            return CreateFromIntPtrArray(_array);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdevinfo_deviceparameters(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdevinfo_deviceparameters(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// Parameter text field; the getter, setter and both lookups follow the deviceip pattern.
        /// </summary>
        internal string deviceparameters
        {
            get
            {
                int sz;
                var namePtr = get_Wdevinfo_deviceparameters(this.Ptr, out sz);
                return namePtr.fromUTF8(sz);
            }
            set
            {
                set_Wdevinfo_deviceparameters(this.Ptr, value);
            }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo_by_deviceparameters([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        internal static Wdevinfo create_by_deviceparameters(string data)
        {
            var _Ptr_ = construct_Wdevinfo_by_deviceparameters(data);
            if (_Ptr_.IsInvalid)
                WbaseSafeHandle.remove_active();
            return _Ptr_.IsInvalid ? null : new Wdevinfo(_Ptr_);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = ("get_Wdevinfo_by_deviceparameters"))]
        private static extern IntPtr get_Wdevinfo_by_deviceparameters([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        internal static Wdevinfo[] get_by_deviceparameters(string data)
        {
            var _array = new WbaseT<Wdevinfo>.__get_array((out int sz) =>
            {
                return get_Wdevinfo_by_deviceparameters(data, out sz);
            });
            return CreateFromIntPtrArray(_array);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdevinfo_deviceuseragent(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdevinfo_deviceuseragent(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// User-agent text field, read and written through the native record like the others.
        /// </summary>
        internal string deviceuseragent
        {
            get
            {
                int sz;
                var namePtr = get_Wdevinfo_deviceuseragent(this.Ptr, out sz);
                return namePtr.fromUTF8(sz);
            }
            set
            {
                set_Wdevinfo_deviceuseragent(this.Ptr, value);
            }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo_by_deviceuseragent([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        internal static Wdevinfo create_by_deviceuseragent(string data)
        {
            var _Ptr_ = construct_Wdevinfo_by_deviceuseragent(data);
            if (_Ptr_.IsInvalid)
                WbaseSafeHandle.remove_active();
            return _Ptr_.IsInvalid ? null : new Wdevinfo(_Ptr_);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = ("get_Wdevinfo_by_deviceuseragent"))]
        private static extern IntPtr get_Wdevinfo_by_deviceuseragent([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        internal static Wdevinfo[] get_by_deviceuseragent(string data)
        {
            var _array = new WbaseT<Wdevinfo>.__get_array((out int sz) =>
            {
                return get_Wdevinfo_by_deviceuseragent(data, out sz);
            });
            return CreateFromIntPtrArray(_array);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdevinfo_devinfotimestamp(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdevinfo_devinfotimestamp(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// The detection time is stored and exchanged as text; DetectedAt is the only member that
        /// converts it to a DateTime.
        /// </summary>
        internal string devinfotimestamp
        {
            get
            {
                int sz;
                var namePtr = get_Wdevinfo_devinfotimestamp(this.Ptr, out sz);
                return namePtr.fromUTF8(sz);
            }
            set
            {
                set_Wdevinfo_devinfotimestamp(this.Ptr, value);
            }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo_by_devinfotimestamp([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        /// <summary>
        /// Lookup by timestamp text, so the search string must be written the way the native side
        /// stores it.
        /// </summary>
        internal static Wdevinfo create_by_devinfotimestamp(string data)
        {
            var _Ptr_ = construct_Wdevinfo_by_devinfotimestamp(data);
            if (_Ptr_.IsInvalid)
                WbaseSafeHandle.remove_active();
            return _Ptr_.IsInvalid ? null : new Wdevinfo(_Ptr_);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = ("get_Wdevinfo_by_devinfotimestamp"))]
        private static extern IntPtr get_Wdevinfo_by_devinfotimestamp([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        internal static Wdevinfo[] get_by_devinfotimestamp(string data)
        {
            var _array = new WbaseT<Wdevinfo>.__get_array((out int sz) =>
            {
                return get_Wdevinfo_by_devinfotimestamp(data, out sz);
            });
            return CreateFromIntPtrArray(_array);
        }

        private void InitLazyReaders()
        {
        }
        /// <summary>
        /// Every property read here makes its own native call; for example, a base text of "R"
        /// gives "R: " followed by time, hardware identifier, address, user agent and parameters,
        /// separated by " - ".
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {DetectedAt} - {MAC} - {NetworkAddress} - {UserAgent} - {Parameters}";
        }

        /// <summary>
        /// Uses this record both as the batch's target and as the item to delete.
        /// </summary>
        public void Delete()
        {
            // The empty block only disposes the returned batch object right away, so the work
            // DeleteBatch and its disposal perform is done before Delete returns.
            using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this)) { }
        }

        /// <summary>
        /// Parses the timestamp text again on each access; nothing is cached, so a later setter
        /// call changes the result.
        /// </summary>
        public DateTime DetectedAt => Utility.StringToDateTime(this.devinfotimestamp);

        /// <summary>
        /// These accessors re-read the native field on every call and expose no setters, so
        /// DeviceInfo callers cannot change the record through them.
        /// </summary>
        public string Parameters => this.deviceparameters;

        public string UserAgent => this.deviceuseragent;

        public string NetworkAddress => this.deviceip;

        public string MAC => this.devicemac;
    }
}
