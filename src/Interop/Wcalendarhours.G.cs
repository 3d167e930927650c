using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;

namespace SOLLAVEX.Configuration.Interop {
    using TParamListSafeHandle = ParamListHolder.TParamListSafeHandle;
    
    internal partial class Wcalendarhours : WbaseT<Wcalendarhours>, 
        HoursRange,
        IOMSnapshot,
        IEquatable<object>,
        IDisposable
    {
        #region pinvoke functions
        static Wcalendarhours() {
            _construct = new __construct(construct_Wcalendarhours);
            _construct_by_ID = new __construct_by_ID(construct_Wcalendarhours_by_ID);
            _get_all = new __get_array(get_Wcalendarhours_all);
            _release_ptr_array = new __release_ptr_array(ReleaseArray_Wcalendarhours);
            _destruct = new __destruct(destruct_Wcalendarhours);
            _get_ID = new __get_ID(get_Wcalendarhours_ID);
            _save_batch = new __save_batch(save_batch_Wcalendarhours);
            _delete_batch = new __delete_batch(delete_batch_Wcalendarhours);
            _refresh = new __refresh(refresh_Wcalendarhours);
            _reload = new __reload(reload_Wcalendarhours);
            _get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Wcalendarhours);
            _reload_from_batch = new __reload_from_batch(reload_Wcalendarhours_from_batch);
            _reload_batch = new __reload_batch(reload_batch_Wcalendarhours);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void ReleaseArray_Wcalendarhours(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void destruct_Wcalendarhours(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wcalendarhours_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool save_batch_Wcalendarhours(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool delete_batch_Wcalendarhours(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool refresh_Wcalendarhours(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wcalendarhours(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_batch_Wcalendarhours(TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_id_from_batch_Wcalendarhours(TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wcalendarhours_from_batch(Wbase.WbaseSafeHandle obj, TParamListSafeHandle updateResult);

        #endregion
        #region constructors and destructors
        public Wcalendarhours() { InitLazyReaders(); }
        internal Wcalendarhours(WcalendarhoursSafeHandle nativeObjPtr)
            : base(nativeObjPtr) { InitLazyReaders(); }
        internal Wcalendarhours(ParamListHolder original_data)
            : this( construct_Wcalendarhours(original_data) ) {
        }
        #endregion
        #region properties
        internal Wcalendar fkidcalendar {
            get { return _fkidcalendar.getValue(_fkidcalendar__initor); } 
            set { _fkidcalendar.Value = value; }
        }

        #endregion
        #region native properties functions
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern Wcalendar.WcalendarSafeHandle get_Wcalendarhours_fkidcalendar(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_fkidcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_fkidcalendar(int ID, out int sz);
        #endregion
        internal static Wcalendarhours[] get_by_fkidcalendar(Wcalendar data) {
            return CreateFromIntPtrArray((out int sz) => { return get_Wcalendarhours_by_fkidcalendar(data?.ID ?? 0, out sz); });
        }
        #region properties
        internal string endtime {
            get {
                int sz;
                var ptr = get_Wcalendarhours_endtime(Ptr, out sz);
                return ptr.fromUTF8(sz);
            }
            set { set_Wcalendarhours_endtime(Ptr, value); }
        }

        #endregion
        #region native properties functions
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_endtime(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_endtime(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        #endregion
        internal static Wcalendarhours create_by_endtime(string data) {
            var ptr = construct_Wcalendarhours_by_endtime(data);
            if( ptr.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wcalendarhours(ptr);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_endtime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        internal static Wcalendarhours[] get_by_endtime(string data) {
            return CreateFromIntPtrArray((out int sz) => { return get_Wcalendarhours_by_endtime(data, out sz); });
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_endtime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        #region properties
        internal int joindow {
            get { return get_Wcalendarhours_joindow(Ptr); }
            set { set_Wcalendarhours_joindow(Ptr, value); }
        }

        #endregion
        #region native properties functions
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wcalendarhours_joindow(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_joindow(Wbase.WbaseSafeHandle obj, int data);
        #endregion
        internal static Wcalendarhours create_by_joindow(int data) {
            var ptr = construct_Wcalendarhours_by_joindow(data);
            if( ptr.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wcalendarhours(ptr);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_joindow(int search_for);
        internal static Wcalendarhours[] get_by_joindow(int data) {
            return CreateFromIntPtrArray((out int sz) => { return get_Wcalendarhours_by_joindow(data, out sz); });
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_joindow(int search_for, out int sz);

        #region properties
        internal string joindt {
            get {
                int sz;
                var ptr = get_Wcalendarhours_joindt(Ptr, out sz);
                return ptr.fromUTF8(sz);
            }
            set { set_Wcalendarhours_joindt(Ptr, value); }
        }

        #endregion
        #region native properties functions
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_joindt(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_joindt(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        #endregion
        internal static Wcalendarhours create_by_joindt(string data) {
            var ptr = construct_Wcalendarhours_by_joindt(data);
            if( ptr.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wcalendarhours(ptr);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_joindt([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        internal static Wcalendarhours[] get_by_joindt(string data) {
            return CreateFromIntPtrArray((out int sz) => { return get_Wcalendarhours_by_joindt(data, out sz); });
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_joindt([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        #region properties
        internal string starttime {
            get {
                int sz;
                var ptr = get_Wcalendarhours_starttime(Ptr, out sz);
                return ptr.fromUTF8(sz);
            }
            set { set_Wcalendarhours_starttime(Ptr, value); }
        }

        #endregion
        #region native properties functions
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_starttime(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wcalendarhours_starttime(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        #endregion
        internal static Wcalendarhours create_by_starttime(string data) {
            var ptr = construct_Wcalendarhours_by_starttime(data);
            if( ptr.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wcalendarhours(ptr);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WcalendarhoursSafeHandle construct_Wcalendarhours_by_starttime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        internal static Wcalendarhours[] get_by_starttime(string data) {
            return CreateFromIntPtrArray((out int sz) => { return get_Wcalendarhours_by_starttime(data, out sz); });
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wcalendarhours_by_starttime([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        #region protected fields
        internal LazyEx<Wcalendar> _fkidcalendar;
        #endregion
        #region Destructor
        internal class WcalendarhoursSafeHandle : TWbaseSafeHandle {
            WcalendarhoursSafeHandle()
                : base() {
            }
            WcalendarhoursSafeHandle(IntPtr ptr)
                : base(ptr) {
            }
        }
        #endregion
        #region IN-initial functions
        Wcalendar _fkidcalendar__initor() {
            var ptr = get_Wcalendarhours_fkidcalendar(Ptr);
            if( ptr.IsInvalid ) Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wcalendar(ptr);
        }
        void _fkidcalendar__saver(Wcalendar value) {
            set_Wcalendarhours_fkidcalendar(Ptr, (value == null) ? Wbase.InvalidHandleValue : value.Ptr);
        }
        void InitLazyReaders() {
        }
        #endregion
        internal override void save() {
            var upin = update_recursion_protect;
            try {
                if(!update_recursion_protect) {
                    update_recursion_protect = true;
                    _fkidcalendar.SaveNoReset(_fkidcalendar__saver);
                }
            } finally {
                update_recursion_protect = upin;
            }
        }

        internal override void reset(bool disposeAll = false) {
            var rsin = reset_recursion_protect;
            try {
                if (!reset_recursion_protect) {
                    reset_recursion_protect = true;
                    _fkidcalendar.Reset(disposeAll);
                }
            } finally {
                reset_recursion_protect = rsin;
            }
        }

    }
}
