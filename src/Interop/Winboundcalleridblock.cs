/*
 * Wraps one blocked-caller record held in a native configuration store, exposing its owning group,
 * number and description through native getters and setters. The static constructor assigns the
 * native entry points to inherited delegate fields, which gives the base type its way to
 * construct, enumerate, save, delete, refresh and reload this record type. The group link sits in
 * a lazy holder: it is read from native on first access and written back only by save(). The
 * number and description go straight to the native object on every get and set. Public Save runs a
 * one-item batch save and reloads this object from its result, and Delete runs a one-item batch
 * delete.
 */
namespace SOLLAVEX.Configuration.Interop
{
    using System;
    using System.Runtime.InteropServices;

    internal class Winboundcalleridblock : WbaseT<Winboundcalleridblock>, InboundCallerIDBlockEntry
    {
        /// <summary>
        /// Every import below uses the Cdecl convention, and string arguments are marshalled as
        /// UTF-8; string getters return a raw pointer plus its byte length in sz, which fromUTF8
        /// turns into a managed string.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock(
            ParamListHolder original_data
        );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock_by_ID(int ID);

        /// <summary>
        /// Returns a pointer to an array of native objects with its count in sz; it is paired with
        /// ReleaseArray through the inherited _release_ptr_array field.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Winboundcalleridblock_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Winboundcalleridblock(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Winboundcalleridblock(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Winboundcalleridblock_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Winboundcalleridblock(
            WbaseSafeHandle obj,
            WbaseSafeHandle updateList
        );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Winboundcalleridblock(
            WbaseSafeHandle obj,
            WbaseSafeHandle updateList
        );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Winboundcalleridblock(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Winboundcalleridblock(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Winboundcalleridblock(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Winboundcalleridblock(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Winboundcalleridblock_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Returns a typed group handle that _fkiddn__initor checks for validity before wrapping
        /// it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgrp.WgrpSafeHandle get_Winboundcalleridblock_fkiddn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Winboundcalleridblock_fkiddn(
            WbaseSafeHandle obj,
            WbaseSafeHandle data
        );

        /// <summary>
        /// Takes a group ID rather than a handle; get_by_fkiddn sends 0 when no group is given.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Winboundcalleridblock_by_fkiddn(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Winboundcalleridblock_callerid(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Winboundcalleridblock_callerid(
            WbaseSafeHandle obj,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string data
        );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock_by_callerid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Winboundcalleridblock_by_callerid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Winboundcalleridblock_description(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Winboundcalleridblock_description(
            WbaseSafeHandle obj,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string data
        );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Winboundcalleridblock_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);







        /// <summary>
        /// Runs once before the type is first used; if any assignment here were missing, the
        /// matching inherited delegate field would stay unset for this record type.
        /// </summary>
        static Winboundcalleridblock()
        {
            _construct = construct_Winboundcalleridblock;
            _construct_by_ID = construct_Winboundcalleridblock_by_ID;
            _get_all = get_Winboundcalleridblock_all;
            _release_ptr_array = ReleaseArray_Winboundcalleridblock;
            _destruct = destruct_Winboundcalleridblock;
            _get_ID = get_Winboundcalleridblock_ID;
            _save_batch = save_batch_Winboundcalleridblock;
            _delete_batch = delete_batch_Winboundcalleridblock;
            _refresh = refresh_Winboundcalleridblock;
            _reload = reload_Winboundcalleridblock;

            // These three entry points let a batch result update the object, read its ID or reload
            // it.
            _get_id_from_batch = get_id_from_batch_Winboundcalleridblock;
            _reload_from_batch = reload_Winboundcalleridblock_from_batch;
            _reload_batch = reload_batch_Winboundcalleridblock;
        }

        /// <summary>
        /// Builds the wrapper with the base default constructor, so no native record is passed in
        /// here.
        /// </summary>
        public Winboundcalleridblock()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle already returned by a native lookup or constructor.
        /// </summary>
        internal Winboundcalleridblock(WinboundcalleridblockSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds a native record from a parameter list first, then wraps the resulting handle
        /// through the constructor above.
        /// </summary>
        internal Winboundcalleridblock(ParamListHolder original_data) :
            this(construct_Winboundcalleridblock(original_data))
        {
        }






        /// <summary>
        /// The getter passes _fkiddn__initor to getValue as the loader, and the setter only assigns
        /// Value; the native link changes when save() calls SaveNoReset with _fkiddn__saver.
        /// </summary>
        internal LazyEx<Wgrp> _fkiddn;

        internal Wgrp fkiddn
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
        /// Lists the entries of one group, and a null group is looked up as ID 0;
        /// CreateFromIntPtrArray receives a delegate that calls native and fills sz with the count.
        /// </summary>
        internal static Winboundcalleridblock[] get_by_fkiddn(Wgrp data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Winboundcalleridblock_by_fkiddn(data != null ? data.ID : 0, out sz); });
        }


        /// <summary>
        /// No managed copy is kept, so each read calls native and each write goes to the native
        /// object at once, with no need for save().
        /// </summary>
        internal string callerid
        {
            get
            {
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Winboundcalleridblock_callerid(this.Ptr, out sz), sz);
            }
            set
            {
                set_Winboundcalleridblock_callerid(this.Ptr, value);
            }
        }

        /// <summary>
        /// Returns the single entry matching the number, or null; for an invalid handle,
        /// remove_active is called before null is returned.
        /// </summary>
        internal static Winboundcalleridblock create_by_callerid(string data)
        {
            WinboundcalleridblockSafeHandle a = construct_Winboundcalleridblock_by_callerid(data);
            if (a.IsInvalid)
                WbaseSafeHandle.remove_active();

            if (a.IsInvalid)
                return null;
            return new Winboundcalleridblock(a);
        }

        /// <summary>
        /// Unlike create_by_callerid, returns every match as an array.
        /// </summary>
        internal static Winboundcalleridblock[] get_by_callerid(string data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Winboundcalleridblock_by_callerid(data, out sz); });
        }
        internal string description
        {
            get
            {
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Winboundcalleridblock_description(this.Ptr, out sz), sz);
            }
            set
            {
                set_Winboundcalleridblock_description(this.Ptr, value);
            }
        }

        /// <summary>
        /// Same pattern as create_by_callerid, keyed on the description text.
        /// </summary>
        internal static Winboundcalleridblock create_by_description(string data)
        {
            WinboundcalleridblockSafeHandle a = construct_Winboundcalleridblock_by_description(data);
            if (a.IsInvalid)
                WbaseSafeHandle.remove_active();

            if (a.IsInvalid)
                return null;
            return new Winboundcalleridblock(a);
        }

        internal static Winboundcalleridblock[] get_by_description(string data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Winboundcalleridblock_by_description(data, out sz); });
        }





        /// <summary>
        /// Loader for the lazy group link; an invalid native handle yields null instead of a
        /// wrapper.
        /// </summary>
        private Wgrp _fkiddn__initor()
        {
            Wgrp.WgrpSafeHandle a = get_Winboundcalleridblock_fkiddn(this.Ptr);
            if (a.IsInvalid)
                WbaseSafeHandle.remove_active();

            if (a.IsInvalid)
                return null;
            return new Wgrp(a);
        }

        /// <summary>
        /// A null group is sent as InvalidHandleValue, so assigning null and saving writes an
        /// invalid handle as the link.
        /// </summary>
        private void _fkiddn__saver(Wgrp value)
        {
            set_Winboundcalleridblock_fkiddn(this.Ptr, (value != null) ? value.Ptr : InvalidHandleValue);
        }






        /// <summary>
        /// Empty here, so both constructors set up nothing beyond what the base provides.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// The flag is raised before SaveNoReset, so a nested save() on this object during that
        /// call does nothing; finally restores the earlier value even if saving throws. Only the
        /// group link is pushed here, since the number and description setters already write to
        /// native.
        /// </summary>
        internal override void save()
        {
            bool was_update_recursion_protect = update_recursion_protect;
            try
            {
                if (update_recursion_protect == false)
                {
                    update_recursion_protect = true;
                    _fkiddn.SaveNoReset(_fkiddn__saver);                }
            }
            finally
            {
                update_recursion_protect = was_update_recursion_protect;
            }
        }

        /// <summary>
        /// Same guard as save(); disposeAll is passed unchanged to the lazy group holder.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool was_reset_recursion_protect = reset_recursion_protect;
            try
            {
                if (reset_recursion_protect == false)
                {
                    reset_recursion_protect = true;
                    _fkiddn.Reset(disposeAll);                }
            }
            finally
            {
                reset_recursion_protect = was_reset_recursion_protect;
            }
        }


        /// <summary>
        /// Uses the public constructor, then sets the fields in initializer order: the owner is
        /// only staged in the lazy holder, while callerid and description are written to the native
        /// object immediately.
        /// </summary>
        internal static Winboundcalleridblock CreateNew(Wgrp owner, string callerid, string description)
        {
            return new Winboundcalleridblock
            {
                fkiddn = owner,
                callerid = callerid,
                description = description,
            };
        }





        /// <summary>
        /// Public pass-throughs to the internal properties, so each access still reaches native.
        /// </summary>
        public string CallerID { get { return callerid; } set { callerid = value; } }
        public string Description { get { return description; } set { description = value; } }

        /// <summary>
        /// Returns whatever the inherited refresh() reports.
        /// </summary>
        public bool Refresh()
        {
            return refresh();
        }

        /// <summary>
        /// Saves a batch holding only this object, then reloads this object from the batch result
        /// before the using block disposes the updater.
        /// </summary>
        public void Save()
        {
            using (var updater = PhoneSystem.WBatchUpdater.SaveBatch(this, new Wbase[] { this }))
            {
                updater.ReloadFromBatch(this);
            }
        }

        /// <summary>
        /// The using block is empty on purpose; the batch delete happens in DeleteBatch, and the
        /// returned object only needs disposing.
        /// </summary>
        public void Delete()
        {
            using (PhoneSystem.WBatchUpdater.DeleteBatch(this, new Wbase[] { this }))
            {
            }
        }

        /// <summary>
        /// Returns the group through the lazy getter, so the first call loads it from native.
        /// </summary>
        public Group GetOwner()
        {
            return fkiddn;
        }

        /// <summary>
        /// Gives the native constructors and lookups a handle type specific to this record; the
        /// private parameterless constructor is what interop needs to create a SafeHandle return
        /// value.
        /// </summary>
        internal class WinboundcalleridblockSafeHandle : WbaseT<Winboundcalleridblock>.TWbaseSafeHandle
        {
            private WinboundcalleridblockSafeHandle()
            {
            }

            private WinboundcalleridblockSafeHandle(IntPtr ptr) : base(ptr)
            {
            }
        }
    }
}
