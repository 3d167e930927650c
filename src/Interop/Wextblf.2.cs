/*
 * Wraps a native record type from the tcxpscom_native library in a managed class built on
 * WbaseT<Wextblf>. The static constructor hands each native entry point to inherited delegate
 * slots, so shared base logic can construct, load, save, delete and reload these records without
 * code specific to this type. The two reference properties, fkiddn and fkidextdevice, keep their
 * values in LazyEx holders. Reads go through an initor that fetches a native handle, and writes
 * stay in the holder until save() pushes them through a saver. The number property instead reads
 * and writes the native object directly on every access.
 */
using System;
using System.Buffers;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;


namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Blf object
    /// </summary>
    internal class Wextblf : WbaseT<Wextblf>
    {
        // objects containing lazy loaded members
        internal LazyEx<Wdn> _fkiddn;
        internal LazyEx<Wextdevice> _fkidextdevice;


        /// <summary>
        /// Typed handle so that native functions returning this record marshal into a SafeHandle of
        /// the right kind. P/Invoke creates such return values through the private parameterless
        /// constructor, so that constructor is needed even though nothing here calls it.
        /// </summary>
        internal class WextblfSafeHandle : TWbaseSafeHandle
        {
            private WextblfSafeHandle() : base() { }
            private WextblfSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WextblfSafeHandle construct_Wextblf(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WextblfSafeHandle construct_Wextblf_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wextblf(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wextblf(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wextblf_ID(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// These bool results use default P/Invoke marshalling, which reads a 4-byte Win32 BOOL, so
        /// the native side must return a 32-bit value for them to be read correctly.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wextblf(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wextblf(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wextblf(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wextblf(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wextblf(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wextblf(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wextblf_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Runs once before the type is first used. Static members of a generic base are separate
        /// for each closed type, so these assignments bind WbaseT&lt;Wextblf&gt;'s slots only. Base
        /// operations such as construction by ID, batch save or reload reach this type's native
        /// functions only through this wiring.
        /// </summary>
        static Wextblf()
        {
            _construct = new __construct(construct_Wextblf);
            _construct_by_ID = new __construct_by_ID(construct_Wextblf_by_ID);
            _get_all = new __get_array(get_Wextblf_all);
            _release_ptr_array = new __release_ptr_array(ReleaseArray_Wextblf);
            _destruct = new __destruct(destruct_Wextblf);
            _get_ID = new __get_ID(get_Wextblf_ID);
            _save_batch = new __save_batch(save_batch_Wextblf);
            _delete_batch = new __delete_batch(delete_batch_Wextblf);
            _refresh = new __refresh(refresh_Wextblf);
            _reload = new __reload(reload_Wextblf);
            _get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Wextblf);
            _reload_from_batch = new __reload_from_batch(reload_Wextblf_from_batch);
            _reload_batch = new __reload_batch(reload_batch_Wextblf);
        }

        public Wextblf()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// The handle is given to the base constructor, and InitLazyReaders then runs, as it does
        /// in the public constructor.
        /// </summary>
        internal Wextblf(WextblfSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Asks the native library to build a record from original_data, then chains to the handle
        /// constructor so the same initialisation runs on this path.
        /// </summary>
        internal Wextblf(ParamListHolder original_data) : this(construct_Wextblf(original_data))
        {
        }

        #region Properties
        #region fkiddn
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wextblf_fkiddn(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wextblf_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_by_fkiddn(int ID, out int sz);

        /// <summary>
        /// The getter passes _fkiddn__initor to the holder, which calls it when it must produce a
        /// value. The setter only stores the new Wdn in the holder, and nothing reaches the native
        /// object until save() runs _fkiddn__saver.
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

        /// <summary>
        /// Fetches the linked handle from the native object. An invalid handle produces null, and
        /// on that path remove_active is called first, the same pattern as create_by_number.
        /// </summary>
        private Wdn _fkiddn__initor()
        {
            Wdn.WdnSafeHandle obj;
            obj = get_Wextblf_fkiddn(Ptr);
            if (obj.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            if (obj.IsInvalid) return null;
            return new Wdn(obj);
        }

        /// <summary>
        /// Used only as the callback handed to SaveNoReset in save(). A null value is sent to the
        /// native setter as InvalidHandleValue instead of an object pointer.
        /// </summary>
        private void _fkiddn__saver(Wdn value)
        {
            set_Wextblf_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Finds every record tied to the given Wdn by its ID. A null argument does not throw:
        /// data?.ID ?? 0 sends ID 0 to the native search. CreateFromIntPtrArray receives the native
        /// call, which reports the element count through sz.
        /// </summary>
        internal static Wextblf[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wextblf_by_fkiddn(data?.ID ?? 0, out sz));
        }
        #endregion
        #region fkidextdevice
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wextdevice.WextdeviceSafeHandle get_Wextblf_fkidextdevice(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wextblf_fkidextdevice(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_by_fkidextdevice(int ID, out int sz);

        internal Wextdevice fkidextdevice
        {
            get
            {
                // Same lazy path as fkiddn; the value stays in _fkidextdevice until save() runs
                // _fkidextdevice__saver.
                return _fkidextdevice.getValue(_fkidextdevice__initor);
            }
            set
            {
                _fkidextdevice.Value = value;
            }
        }

        /// <summary>
        /// Mirrors _fkiddn__initor for the Wextdevice link: an invalid handle calls remove_active
        /// and yields null.
        /// </summary>
        private Wextdevice _fkidextdevice__initor()
        {
            Wextdevice.WextdeviceSafeHandle obj;
            obj = get_Wextblf_fkidextdevice(Ptr);
            if (obj.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            if (obj.IsInvalid) return null;
            return new Wextdevice(obj);
        }

        private void _fkidextdevice__saver(Wextdevice value)
        {
            set_Wextblf_fkidextdevice(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        internal static Wextblf[] get_by_fkidextdevice(Wextdevice data)
        {
            // A null Wextdevice sends ID 0, as in get_by_fkiddn.
            return CreateFromIntPtrArray((out int sz) => get_Wextblf_by_fkidextdevice(data?.ID ?? 0, out sz));
        }
        #endregion
        #region number
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wextblf_number(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wextblf_number(Wbase.WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WextblfSafeHandle construct_Wextblf_by_number(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wextblf_by_number(int search_for, out int sz);

        /// <summary>
        /// No holder and no caching. Every get and set is a direct native call, so a value written
        /// here goes to the native object at once and save() has nothing to do for it.
        /// </summary>
        internal int number
        {
            get
            {
                return get_Wextblf_number(Ptr);
            }
            set
            {
                set_Wextblf_number(Ptr, value);
            }
        }

        // When no record is found, it returns null
        internal static Wextblf create_by_number(int data)
        {
            // An invalid handle means the native lookup found no record. For example,
            // create_by_number(5) returns one wrapper only when a record with number 5 exists,
            // while get_by_number(5) returns an array of all matches.
            var obj = construct_Wextblf_by_number(data);
            if (obj.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return obj.IsInvalid ? null : new Wextblf(obj);
        }

        internal static Wextblf[] get_by_number(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wextblf_by_number(data, out sz));
        }
        #endregion
        #endregion

        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Saves only the two holder-backed properties, fkidextdevice first and then fkiddn.
        /// update_recursion_protect stays set for the duration, so a re-entrant save() on this
        /// object, for instance one reached from a saver, returns without doing anything. The
        /// finally restores the previous flag value rather than clearing it, so a nested call or an
        /// exception never removes an outer caller's guard.
        /// </summary>
        internal override void save()
        {
            bool saved = update_recursion_protect;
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
                update_recursion_protect = saved;
            }
        }

        /// <summary>
        /// Uses the same guard pattern as save(), with reset_recursion_protect. disposeAll is
        /// forwarded unchanged to both holders, fkidextdevice first. The number property needs no
        /// reset because it keeps no managed state.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool saved = reset_recursion_protect;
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
                reset_recursion_protect = saved;
            }
        }

    }
}
