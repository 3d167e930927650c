/*
 * Binds one record type to functions of the tcxpscom_native library. The static constructor hands
 * those functions to the generic base class, which then drives creation, listing, batch saving,
 * deleting, refreshing and reloading. The single linked extension sits in the _fkiddn slot.
 * Reading it goes through a native getter, setting it only stores the value in the slot, and
 * save() later writes it back through _fkiddn__saver. Both save() and reset() restore their
 * re-entry flags in finally blocks, so a nested call does nothing while an outer call is running.
 */
using System;
using System.Runtime.InteropServices;
namespace SOLLAVEX.Configuration.Interop
{
    internal class Wsystem_dn : WbaseT<Wsystem_dn>
    {
        /// <summary>
        /// Slot for the linked extension: reads pass _fkiddn__initor to getValue as the loader, and
        /// save() writes the value through _fkiddn__saver.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Wsystem_dnSafeHandle construct_Wsystem_dn(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Wsystem_dnSafeHandle construct_Wsystem_dn_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wsystem_dn_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void ReleaseArray_Wsystem_dn(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void destruct_Wsystem_dn(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_Wsystem_dn_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool save_batch_Wsystem_dn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool delete_batch_Wsystem_dn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool refresh_Wsystem_dn(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wsystem_dn(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_batch_Wsystem_dn(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_id_from_batch_Wsystem_dn(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wsystem_dn_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Wdn.WdnSafeHandle get_Wsystem_dn_fkiddn(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wsystem_dn_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wsystem_dn_by_fkiddn(int ID, out int sz);


        /// <summary>
        /// Handle type returned by both native constructors. The private parameterless constructor
        /// lets P/Invoke marshalling create it when a native call returns.
        /// </summary>
        internal class Wsystem_dnSafeHandle : WbaseT<Wsystem_dn>.TWbaseSafeHandle
        {
            private Wsystem_dnSafeHandle()
       {
            }
            private Wsystem_dnSafeHandle(IntPtr ptr)
                : base(ptr)
            {
            }
        }

        /// <summary>
        /// Runs before the first instance or static member of this type is used, so the base class
        /// already has every native entry point when it first needs one. The fkiddn getter, setter
        /// and lookup are not wired here; the members below call them directly.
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
        public Wsystem_dn() : base() { InitLazyReaders(); }
        internal Wsystem_dn(Wsystem_dnSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
        /// <summary>
        /// Builds the native object from a parameter list, then chains to the handle constructor,
        /// which also runs InitLazyReaders.
        /// </summary>
        internal Wsystem_dn(ParamListHolder original_data) : this(construct_Wsystem_dn(original_data)) { }
        /// <summary>
        /// The setter only stores the new value in the slot; nothing reaches native code until
        /// save() is called.
        /// </summary>
        internal Wdn fkiddn
        {
            get
            {
                return _fkiddn.getValue(_fkiddn__initor);
            }
            set
            {
                _fkiddn.Value = value;
            }
        }

        internal static Wsystem_dn[] get_by_fkiddn(Wdn data)
        {
            // A null data is sent as ID 0, for example get_by_fkiddn(null) calls
            // get_Wsystem_dn_by_fkiddn(0, out sz). The base turns the returned native pointer
            // array and size into managed objects.
            return CreateFromIntPtrArray((out int sz) => get_Wsystem_dn_by_fkiddn(data == null ? 0 : data.ID, out sz));
        }

        private Wdn _fkiddn__initor()
        {
            Wdn.WdnSafeHandle safeObjPtr = get_Wsystem_dn_fkiddn(Ptr);
            // An invalid handle means there is no linked extension; remove_active is called before
            // null is returned.
            if (safeObjPtr.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
            }
            if (safeObjPtr.IsInvalid)
                return null;
            else
                return new Wdn(safeObjPtr);
        }

        private void _fkiddn__saver(Wdn value) {
            // A null value is passed as the base's InvalidHandleValue, not as a null handle.
            set_Wsystem_dn_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }


 
        /// <summary>
        /// Empty, but both instance constructors call it.
        /// </summary>
        void InitLazyReaders()
        {
        }

        internal override void save()
        {
            // The previous flag is kept and restored in finally. A nested save() made while this
            // one runs therefore skips the slot, and the flag returns to its earlier state even if
            // the saver throws.
            bool update_recursion_protect_old = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = update_recursion_protect_old;
            }
        }
 
        internal override void reset(bool disposeAll = false)
        {
            // Uses the same guard pattern as save(), with a separate flag, and passes disposeAll
            // on to the slot unchanged.
            bool reset_recursion_protect_old = reset_recursion_protect;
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
                reset_recursion_protect = reset_recursion_protect_old;
            }
        }
    }
}
