/*
 * Wraps one stored announcement record held by the native library "tcxpscom_native", exposing its
 * name, audio file and integer kind as properties that read and write the native object directly
 * through its handle. The static constructor hands this type's native entry points to the generic
 * base WbaseT, which can then construct, list, reload, refresh and batch-save or delete records.
 * Lookups by file, name or kind either construct a single matching object or return an array of
 * them. Save and Delete each build a one-item batch through PhoneSystem.WBatchUpdater, and Save
 * reloads the object from that batch afterwards.
 */
namespace SOLLAVEX.Configuration.Interop {
    using System;
    using System.Runtime.InteropServices;
    using SOLLAVEX.PBXAPI;
    internal class Wannouncement : WbaseT<Wannouncement>, Announcement {
        /// <summary>
        /// Both constructors are private because the P/Invoke marshaller creates the handle itself
        /// when a native function returns this type, which needs a parameterless constructor; the
        /// IntPtr overload wraps an existing pointer.
        /// </summary>
        internal class WannouncementSafeHandle : TWbaseSafeHandle {
            private WannouncementSafeHandle() : base() { }
            private WannouncementSafeHandle(IntPtr ptr) : base(ptr) { }
        }
        /// <summary>
        /// Assigns the native functions to the inherited static delegate fields, so the generic
        /// base calls this type's exports. It runs before any instance or static member of this
        /// class is used.
        /// </summary>
        static Wannouncement() {
            _construct = construct_Wannouncement;
            _construct_by_ID = construct_Wannouncement_by_ID;
            _get_all = get_Wannouncement_all;
            _release_ptr_array = ReleaseArray_Wannouncement;
            _destruct = destruct_Wannouncement;
            _get_ID = get_Wannouncement_ID;
            _save_batch = save_batch_Wannouncement;
            _delete_batch = delete_batch_Wannouncement;
            _refresh = refresh_Wannouncement;
            _reload = reload_Wannouncement;
            _get_id_from_batch = get_id_from_batch_Wannouncement;
            _reload_from_batch = reload_Wannouncement_from_batch;
            _reload_batch = reload_batch_Wannouncement;
        }

        /// <summary>
        /// All imports use the Cdecl convention. A bool return is marshalled by default as a 4-byte
        /// Win32 BOOL.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WannouncementSafeHandle construct_Wannouncement(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WannouncementSafeHandle construct_Wannouncement_by_ID(Int32 ID);
        /// <summary>
        /// Returns a native pointer array and its element count in sz; it is registered as _get_all
        /// alongside ReleaseArray_Wannouncement as _release_ptr_array.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wannouncement_all(out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void ReleaseArray_Wannouncement(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void destruct_Wannouncement(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Int32 get_Wannouncement_ID(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool save_batch_Wannouncement(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool delete_batch_Wannouncement(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool refresh_Wannouncement(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wannouncement(WbaseSafeHandle obj, Int32 id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_batch_Wannouncement(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Int32 get_id_from_batch_Wannouncement(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wannouncement_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /// <summary>
        /// Creates a wrapper through the base's parameterless constructor instead of from a native
        /// handle.
        /// </summary>
        public Wannouncement() {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle already returned by one of the native construct functions.
        /// </summary>
        internal Wannouncement(WannouncementSafeHandle nativeObjPtr) : base(nativeObjPtr) {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds the native object from a parameter list, then wraps it through the handle
        /// constructor.
        /// </summary>
        internal Wannouncement(ParamListHolder original_data) : this(construct_Wannouncement(original_data)) { }
        /// <summary>
        /// Returns a pointer to the file text and its length in sz; the string setter and the
        /// search functions pass text as UTF-8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wannouncement_thefile(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wannouncement_thefile(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WannouncementSafeHandle construct_Wannouncement_by_thefile([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wannouncement_by_thefile([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out Int32 sz);
        internal string thefile {
            // The getter decodes the returned pointer using the length reported in sz, and the
            // setter writes straight through to the native object.
            get { Int32 sz; return get_Wannouncement_thefile(Ptr, out sz).fromUTF8(sz); }
            set { set_Wannouncement_thefile(Ptr, value); }
        }
        /// <summary>
        /// Returns null when the native lookup gives back an invalid handle, calling
        /// WbaseSafeHandle.remove_active first; otherwise it returns a new wrapper for the one
        /// found object.
        /// </summary>
        internal static Wannouncement create_by_thefile(string data) {
            var p = construct_Wannouncement_by_thefile(data);
            if(p.IsInvalid) WbaseSafeHandle.remove_active();
            return p.IsInvalid ? null : new Wannouncement(p);
        }

        /// <summary>
        /// The lambda captures data and passes the native count out through sz, so
        /// CreateFromIntPtrArray can turn the pointer array into wrappers.
        /// </summary>
        internal static Wannouncement[] get_by_thefile(string data) => CreateFromIntPtrArray(new __get_array((out Int32 sz) => get_Wannouncement_by_thefile(data, out sz)));

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wannouncement_thename(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wannouncement_thename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WannouncementSafeHandle construct_Wannouncement_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wannouncement_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out Int32 sz);
        /// <summary>
        /// Same pattern as thefile: the getter decodes UTF-8 text of length sz, and the setter
        /// writes through to the native object.
        /// </summary>
        internal string thename {
            get { Int32 sz; return get_Wannouncement_thename(Ptr, out sz).fromUTF8(sz); }
            set { set_Wannouncement_thename(Ptr, value); }
        }
        /// <summary>
        /// Behaves like create_by_thefile, but searches on the name.
        /// </summary>
        internal static Wannouncement create_by_thename(string data) {
            var p = construct_Wannouncement_by_thename(data);
            if(p.IsInvalid) WbaseSafeHandle.remove_active();
            return p.IsInvalid ? null : new Wannouncement(p);
        }

        /// <summary>
        /// Behaves like get_by_thefile, but returns every record matching the name.
        /// </summary>
        internal static Wannouncement[] get_by_thename(string data) => CreateFromIntPtrArray(new __get_array((out Int32 sz) => get_Wannouncement_by_thename(data, out sz)));

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Int32 get_Wannouncement_thetype(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wannouncement_thetype(WbaseSafeHandle obj, Int32 data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WannouncementSafeHandle construct_Wannouncement_by_thetype(Int32 search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wannouncement_by_thetype(Int32 search_for, out Int32 sz);
        /// <summary>
        /// Holds the kind as a raw Int32. The typed view is the Type property below.
        /// </summary>
        internal Int32 thetype {
            get { return get_Wannouncement_thetype(Ptr); }
            set { set_Wannouncement_thetype(Ptr, value); }
        }
        /// <summary>
        /// Behaves like create_by_thefile, but searches on the integer kind.
        /// </summary>
        internal static Wannouncement create_by_thetype(int data) {
            var p = construct_Wannouncement_by_thetype(data);
            if(p.IsInvalid) WbaseSafeHandle.remove_active();
            return p.IsInvalid ? null : new Wannouncement(p);
        }

        /// <summary>
        /// Behaves like get_by_thefile, but matches on the integer kind.
        /// </summary>
        internal static Wannouncement[] get_by_thetype(int data) => CreateFromIntPtrArray(new __get_array((out Int32 sz) => get_Wannouncement_by_thetype(data, out sz)));

        /// <summary>
        /// Both constructors call this method. It has nothing to set up for this type.
        /// </summary>
        private void InitLazyReaders() {
        }

        /// <summary>
        /// Each of Name, Type and Source calls into the native object, so formatting makes three
        /// reads.
        /// </summary>
        public override string ToString() { return $"{base.ToString()}: {Name} - {Type} - {Source}"; }
        /// <summary>
        /// Delegates to the base refresh, which uses the _refresh entry point set in the static
        /// constructor.
        /// </summary>
        public bool Refresh() { return refresh(); }
        public void Save() {
            // Saves only this object as a one-element batch, then reloads it from the batch result
            // so its fields match what was stored. The using block disposes the batch result once
            // the reload is done.
            using (var t = PhoneSystem.WBatchUpdater.SaveBatch<Wannouncement>(this, new Wbase[] { this })) {
                t.ReloadFromBatch<Wannouncement>(this);
            }
        }
        public void Delete() {
            // The empty using block runs the one-element delete batch and disposes its result at
            // once.
            using (var t = PhoneSystem.WBatchUpdater.DeleteBatch<Wannouncement>(this, new Wbase[] { this })) { }
        }
        #region Implementation of Announcement
        /// <summary>
        /// The casts do not check the value, so an integer kind with no matching AnnouncementType
        /// member still converts both ways unchanged.
        /// </summary>
        public AnnouncementType Type { get { return (AnnouncementType)thetype; } set { thetype = (int)value; } }
        public String Source { get { return thefile; } set { thefile = value; } }
        public String Name { get { return thename; } set { thename = value; } }
        #endregion
    }
}
