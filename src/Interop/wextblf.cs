/*
 * Wraps a native record that carries an integer number and two links, one to a Wdn and one to a
 * Wextdevice, on top of the generic WbaseT base. The static constructor hands the base its native
 * entry points for construction, listing, ID lookup, batch save and delete, refresh and reload.
 * number is read and written straight through native calls. Each link sits in a LazyEx holder that
 * an initor fills on read and a saver writes back when save() runs. reset() forwards to both
 * holders, and static lookups find records by number or by the ID of either linked object.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wextblf : WbaseT<Wextblf>
    {
        /// <summary>
        /// P/Invoke needs the private parameterless constructor to create this handle when a native
        /// function returns it; no managed code here calls it.
        /// </summary>
        internal class WextblfSafeHandle : TWbaseSafeHandle
        {
            private WextblfSafeHandle() : base() {}
            private WextblfSafeHandle(IntPtr ptr) : base(ptr) {}
        }

        /// <summary>
        /// Native constructor reached through the ParamListHolder constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WextblfSafeHandle construct_Wextblf(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WextblfSafeHandle construct_Wextblf_by_ID(int ID);

        /// <summary>
        /// Returns a pointer array and writes its count to sz. The static constructor registers
        /// ReleaseArray_Wextblf alongside it as _release_ptr_array.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wextblf(IntPtr add);


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wextblf(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wextblf_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wextblf(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wextblf(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wextblf(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wextblf(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wextblf(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wextblf(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wextblf_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);


        /// <summary>
        /// Link getters return typed handles: Wdn here, Wextdevice below. The setters take a base
        /// WbaseSafeHandle so a saver can pass either a Ptr or InvalidHandleValue.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wextblf_fkiddn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wextblf_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);


        /// <summary>
        /// Reverse lookup by the linked object's integer ID. The matching get_by_ method sends 0
        /// for a null Wdn or Wextdevice.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_by_fkiddn(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wextdevice.WextdeviceSafeHandle get_Wextblf_fkidextdevice(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wextblf_fkidextdevice(WbaseSafeHandle obj, WbaseSafeHandle data);


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_by_fkidextdevice(int ID, out int sz);


        /// <summary>
        /// number is a plain int passed by value, so it needs no size out-parameter and no string
        /// marshalling.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wextblf_number(WbaseSafeHandle  obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wextblf_number(WbaseSafeHandle obj,  int data);

        /// <summary>
        /// Single-record lookup by number. Its handle can be invalid, and create_by_number turns
        /// that case into null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern  WextblfSafeHandle construct_Wextblf_by_number(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_by_number( int search_for,out int sz);


        /// <summary>
        /// Runs once, before the first use of the type, and fills the base's static function fields
        /// with the Wextblf entry points; the class itself calls the externs directly.
        /// </summary>
        static Wextblf()
        {
            _construct = construct_Wextblf;
            _construct_by_ID = construct_Wextblf_by_ID;
            _get_all = get_Wextblf_all;
            _release_ptr_array = ReleaseArray_Wextblf;
            _destruct = destruct_Wextblf;
            _get_ID = get_Wextblf_ID;
            _save_batch = save_batch_Wextblf;
            _delete_batch = delete_batch_Wextblf;
            _refresh = refresh_Wextblf;
            _reload = reload_Wextblf;
            _get_id_from_batch = get_id_from_batch_Wextblf;
            _reload_from_batch = reload_Wextblf_from_batch;
            _reload_batch = reload_batch_Wextblf;
        }

        /// <summary>
        /// The handle constructor and this one call InitLazyReaders directly. The ParamListHolder
        /// constructor chains to the handle constructor.
        /// </summary>
        public Wextblf() : base() { InitLazyReaders(); }
        /// <summary>
        /// internal: don't user it, if you don't know what you're doing.
        /// Listen, I warned you... ;)))
        /// </summary>
        /// <param name="nativeObjPtr"></param>
        internal Wextblf(WextblfSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }

        /// <summary>
        /// internal: don't user it, if you don't know what you're doing.
        /// Listen, I warned you... ;)))
        /// </summary>
        /// <param name="original_data"></param>
        internal Wextblf(ParamListHolder original_data) : this(construct_Wextblf(original_data)) { }

        /// <summary>
        /// Holds the Wdn link. save() and reset() act on the two link holders in the same order:
        /// Wextdevice first, then Wdn.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;
        /// <summary>
        /// The getter lets the holder fetch the link through _fkiddn__initor. The setter only
        /// stores into the holder; native sees the change when save() runs _fkiddn__saver.
        /// </summary>
        internal Wdn fkiddn
        {
            get { return _fkiddn.getValue(_fkiddn__initor); }
            set { _fkiddn.Value = value; }
        }
        /// <summary>
        /// A null Wdn becomes ID 0 through data?.ID ?? 0 before the native lookup.
        /// </summary>
        internal static Wextblf[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wextblf_by_fkiddn(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Holds the Wextdevice link under the same rules as _fkiddn: it is read through an initor
        /// and written only by save().
        /// </summary>
        internal LazyEx<Wextdevice> _fkidextdevice;
        internal Wextdevice fkidextdevice
        {
            get { return _fkidextdevice.getValue(_fkidextdevice__initor); }
            set { _fkidextdevice.Value = value; }
        }
        internal static Wextblf[] get_by_fkidextdevice(Wextdevice data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wextblf_by_fkidextdevice(data?.ID ?? 0, out sz));
        }
        /// <summary>
        /// Unlike the links, number goes to native on every set, so it is written even if save() is
        /// never called.
        /// </summary>
        internal int number
        {
            get { return get_Wextblf_number(Ptr); }
            set { set_Wextblf_number(Ptr, value); }
        }

        /// <summary>
        /// Calls remove_active and returns null when the native lookup gives an invalid handle;
        /// otherwise it wraps the handle in a new Wextblf.
        /// </summary>
        internal static Wextblf create_by_number(int data)
        {
            var ptr = construct_Wextblf_by_number(data);
            if (ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid) return null;
            return new Wextblf(ptr);
        }

        /// <summary>
        /// Many-record lookup by number. The lambda fits the native call to the out-int shape
        /// CreateFromIntPtrArray expects.
        /// </summary>
        internal static Wextblf[] get_by_number(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wextblf_by_number(data, out sz));
        }
        /// <summary>
        /// Wraps the native Wdn link, or returns null after remove_active when the handle is
        /// invalid.
        /// </summary>
        private Wdn _fkiddn__initor()
        {
            var ptr = get_Wextblf_fkiddn(Ptr);
            if (ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid) return null;
            return new Wdn(ptr);
        }
        /// <summary>
        /// A null Wdn is sent as InvalidHandleValue; otherwise the Wdn's own Ptr is sent.
        /// </summary>
        private void _fkiddn__saver(Wdn value)
        {
            set_Wextblf_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
        /// <summary>
        /// Same invalid-handle-to-null path as _fkiddn__initor, for the Wextdevice link.
        /// </summary>
        private Wextdevice _fkidextdevice__initor()
        {
            var ptr = get_Wextblf_fkidextdevice(Ptr);
            if (ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid) return null;
            return new Wextdevice(ptr);
        }
        private void _fkidextdevice__saver(Wextdevice value)
        {
            set_Wextblf_fkidextdevice(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        void InitLazyReaders()
        {
        }

        /// <summary>
        /// Writes the Wextdevice link before the Wdn link, each through its saver and SaveNoReset.
        /// The guard reads the flag, sets it for the duration, and in finally puts back the value
        /// it read. A nested save therefore finds the flag set and skips both writes, while the
        /// outermost call still clears it at the end.
        /// </summary>
        internal override void save()
        {
            bool in_recusion = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidextdevice.SaveNoReset(_fkidextdevice__saver);
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = in_recusion;
            }
        }
        /// <summary>
        /// Resets the two holders in the same order as save(), under its own flag with the same
        /// guard pattern. disposeAll reaches both holders unchanged.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool in_recusion = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidextdevice.Reset(disposeAll);
                    _fkiddn.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = in_recusion;
            }
      }

    }


}
