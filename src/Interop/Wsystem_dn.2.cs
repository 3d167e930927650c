/*
 * Wraps a native record from the tcxpscom_native library as a managed object. The static
 * constructor hands the generic base class this type's native entry points for construction,
 * listing, ID lookup, batch save and delete, refresh and reload, so the base logic calls into this
 * type's native functions. The single link to a Wdn is held in _fkiddn: the property getter fills
 * it through a native getter, and save writes it back through a native setter. Both save and reset
 * guard against re-entry with flags that they restore afterwards.
 */
using System;
using System.Runtime.InteropServices;


namespace SOLLAVEX.Configuration.Interop
{
    internal class Wsystem_dn: WbaseT<Wsystem_dn>
    {
        /// <summary>
        /// Holds the linked Wdn. The getter passes _fkiddn__initor to fill it, and save passes
        /// _fkiddn__saver to write it back.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wsystem_dnSafeHandle construct_Wsystem_dn(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wsystem_dnSafeHandle construct_Wsystem_dn_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wsystem_dn_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wsystem_dn(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wsystem_dn(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wsystem_dn_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wsystem_dn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wsystem_dn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wsystem_dn(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wsystem_dn(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wsystem_dn(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wsystem_dn(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wsystem_dn_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wsystem_dn_fkiddn(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wsystem_dn_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wsystem_dn_by_fkiddn(int ID, out int sz);

        /// <summary>
        /// Runs once per type before first use, so every base-class operation that calls these
        /// delegates reaches the native functions declared above.
        /// </summary>
        static Wsystem_dn()
        {
            _construct = construct_Wsystem_dn;
            _construct_by_ID = construct_Wsystem_dn_by_ID;
            _get_all = get_Wsystem_dn_all;
            _release_ptr_array = ReleaseArray_Wsystem_dn;
            _destruct = destruct_Wsystem_dn;
            _get_ID = get_Wsystem_dn_ID;
            _save_batch = save_batch_Wsystem_dn;
            _delete_batch = delete_batch_Wsystem_dn;
            _refresh = refresh_Wsystem_dn;
            _reload = reload_Wsystem_dn;
            _get_id_from_batch = get_id_from_batch_Wsystem_dn;
            _reload_from_batch = reload_Wsystem_dn_from_batch;
            _reload_batch = reload_batch_Wsystem_dn;
        }

        public Wsystem_dn()
        {
            InitLazyReaders();
        }

        internal Wsystem_dn(Wsystem_dnSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates the native object from the parameter list, then goes through the handle
        /// constructor so that InitLazyReaders also runs.
        /// </summary>
        internal Wsystem_dn(ParamListHolder original_data) : this(construct_Wsystem_dn(original_data)) { }

        internal Wdn fkiddn 
        { 
            get { return _fkiddn.getValue(_fkiddn__initor); }
            set { _fkiddn.Value = value; }
        }

        /// <summary>
        /// Looks up records by the Wdn's ID, or by 0 when data is null. CreateFromIntPtrArray
        /// receives the native array pointer and its element count through sz.
        /// </summary>
        internal static Wsystem_dn[] get_by_fkiddn(Wdn data) { return CreateFromIntPtrArray((out int sz) => get_Wsystem_dn_by_fkiddn(data?.ID ?? 0, out sz)); }

        private Wdn _fkiddn__initor()
        {
            // An invalid handle means there is no linked Wdn. In that case remove_active is called
            // on the base handle type before null is returned. A valid handle is wrapped in a new
            // Wdn.
            var obj_ptr = get_Wsystem_dn_fkiddn(this.Ptr);
            if (obj_ptr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return obj_ptr.IsInvalid ? null : new Wdn(obj_ptr);
        }

        private void _fkiddn__saver(Wdn value)
        {
            // A null value is sent as InvalidHandleValue, which clears the link on the native
            // side.
            set_Wsystem_dn_fkiddn(this.Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {
        }

        internal override void save()
        {
            // The previous flag is kept and restored in finally rather than reset to false. A
            // nested save reached while the flag is set therefore does nothing, and an outer
            // call's guard stays in place even if the saver throws.
            bool backup_recursion_protect = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // Passes the saver to _fkiddn so that the held Wdn is written to this native
                    // object.
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = backup_recursion_protect;
            }
        }

        internal override void reset(bool disposeAll = false)
        {
            // Follows the same re-entry guard as save, using its own flag. disposeAll is forwarded
            // unchanged to _fkiddn.Reset.
            bool backup_recursion_protect = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkiddn.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = backup_recursion_protect;
            }
        }
        
        /// <summary>
        /// The typed safe handle returned by the native constructors. The P/Invoke marshaler
        /// creates it through the parameterless constructor, which works even though that
        /// constructor is private.
        /// </summary>
        internal class Wsystem_dnSafeHandle : WbaseT<Wsystem_dn>.TWbaseSafeHandle
        {
            private Wsystem_dnSafeHandle() : base() { }
            private Wsystem_dnSafeHandle(IntPtr ptr) : base(ptr) { }
        }
    }
}
