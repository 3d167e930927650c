/*
 * Wraps a native record that ties a Woutboundrule to a Wgrp and exposes both links as properties
 * backed by LazyEx fields. The static constructor hands this type's native entry points
 * (construction, listing, ID lookup, batch save and delete, refresh and reload) to the
 * WbaseT<Wrule2grp> base, which drives the object's lifecycle. Property setters only assign to the
 * LazyEx field. The native setters are reached through the __saver delegates that save() passes to
 * SaveNoReset. save() and reset() handle both links, outbound rule first, under a recursion guard,
 * and the static get_by_ helpers list every record pointing at a given group or rule.
 */
namespace SOLLAVEX.Configuration.Interop
{

    internal class Wrule2grp : WbaseT<Wrule2grp> {
        /// <summary>
        /// Link to the group; filled through _fkidgrp__initor when read and written back through
        /// _fkidgrp__saver when save() runs.
        /// </summary>
        internal LazyEx<Wgrp> _fkidgrp;
        /// <summary>
        /// Link to the outbound rule; filled through _fkidoutboundrule__initor and written back
        /// through _fkidoutboundrule__saver during save().
        /// </summary>
        internal LazyEx<Woutboundrule> _fkidoutboundrule;

    #region Native Wrule2grp routines

        /// <summary>
        /// Every import in this region uses Cdecl against tcxpscom_native, so each signature and
        /// convention here must match the native export exactly.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Wrule2grpSafeHandle construct_Wrule2grp(ParamListHolder original_data);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Wrule2grpSafeHandle construct_Wrule2grp_by_ID(int ID);

        /// <summary>
        /// Returns a native array of object pointers with its length in sz; ReleaseArray_Wrule2grp
        /// is the matching call that frees such an array.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern nint get_Wrule2grp_all(out int sz);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wrule2grp(nint add);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void destruct_Wrule2grp(nint obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int get_Wrule2grp_ID(WbaseSafeHandle obj);

        /// <summary>
        /// updateList is passed as a second handle beside the object itself, so one call can carry
        /// a whole batch of changes.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool save_batch_Wrule2grp(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wrule2grp(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool refresh_Wrule2grp(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool reload_Wrule2grp(WbaseSafeHandle obj, int id);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wrule2grp(ParamListHolder.TParamListSafeHandle updateResult);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wrule2grp(ParamListHolder.TParamListSafeHandle updateResult);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool reload_Wrule2grp_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// The return type is the group's own safe handle, so the marshaller wraps the native
        /// pointer directly in a Wgrp.WgrpSafeHandle.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Wgrp.WgrpSafeHandle get_Wrule2grp_fkidgrp(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void set_Wrule2grp_fkidgrp(WbaseSafeHandle obj, WbaseSafeHandle data);

        /// <summary>
        /// Takes the group's integer ID rather than a handle, which is why get_by_fkidgrp converts
        /// its argument with data?.ID.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern nint get_Wrule2grp_by_fkidgrp(int ID, out int sz);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Woutboundrule.WoutboundruleSafeHandle get_Wrule2grp_fkidoutboundrule(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void set_Wrule2grp_fkidoutboundrule(WbaseSafeHandle obj, WbaseSafeHandle data);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern nint get_Wrule2grp_by_fkidoutboundrule(int ID, out int sz);
    #endregion
        // constructors
        #region Constructors

        static Wrule2grp()
        {
            // A static constructor runs before any Wrule2grp is created or any of its own static
            // members is used, so these base delegate fields point at this type's native routines
            // before they are needed.
            _construct = construct_Wrule2grp;
            _construct_by_ID = construct_Wrule2grp_by_ID;
            _get_all = get_Wrule2grp_all;
            _release_ptr_array = ReleaseArray_Wrule2grp;
            _destruct = destruct_Wrule2grp;
            _get_ID = get_Wrule2grp_ID;
            _save_batch = save_batch_Wrule2grp;
            _delete_batch = delete_batch_Wrule2grp;
            _refresh = refresh_Wrule2grp;
            _reload = reload_Wrule2grp;
            _get_id_from_batch = get_id_from_batch_Wrule2grp;
            _reload_from_batch = reload_Wrule2grp_from_batch;
            _reload_batch = reload_batch_Wrule2grp;
        }

        public Wrule2grp()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle already produced by native code, for example by the fkid readers or by
        /// the array helpers of the base.
        /// </summary>
        internal Wrule2grp(Wrule2grpSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// construct_Wrule2grp runs before this(...) is entered, so the handle constructor receives
        /// whatever native object original_data produced.
        /// </summary>
        internal Wrule2grp(ParamListHolder original_data) : this(construct_Wrule2grp(original_data))
        {}

        #endregion

        internal Wgrp fkidgrp {
            get {
                // The native read happens through the delegate handed to getValue, not in this
                // getter.
                return _fkidgrp.getValue(_fkidgrp__initor);
            }
            set {
                // Does not call set_Wrule2grp_fkidgrp; that call is made by _fkidgrp__saver when
                // save() runs.
                _fkidgrp.Value = value;
            }
        }

        internal static Wrule2grp[] get_by_fkidgrp(Wgrp data) {
            // A null group sends ID 0 to the native query; for example get_by_fkidgrp(null) calls
            // get_Wrule2grp_by_fkidgrp(0, out sz), and the lambda's out parameter lets
            // CreateFromIntPtrArray receive the count sz.
            return CreateFromIntPtrArray((out int sz) => get_Wrule2grp_by_fkidgrp(data?.ID ?? 0, out sz));
        }

        internal Woutboundrule fkidoutboundrule {
            get {
                return _fkidoutboundrule.getValue(_fkidoutboundrule__initor);
            }
            set {
                _fkidoutboundrule.Value = value;
            }
        }

        internal static Wrule2grp[] get_by_fkidoutboundrule(Woutboundrule data) {
            // Same pattern as get_by_fkidgrp: a null rule becomes ID 0 and the native count flows
            // out through sz.
            return CreateFromIntPtrArray((out int sz) => get_Wrule2grp_by_fkidoutboundrule(data?.ID ?? 0, out sz));
        }

        private Wgrp _fkidgrp__initor() {
            // Reads the native link as a typed handle; an invalid handle means no group is linked.
            Wgrp.WgrpSafeHandle ptr = get_Wrule2grp_fkidgrp(Ptr);
            // On an invalid handle, remove_active is called before returning null, and no Wgrp
            // wrapper is built around it.
            if (ptr.IsInvalid) {
                WbaseSafeHandle.remove_active();
            }
            return ptr.IsInvalid ? null : new Wgrp(ptr);
        }

        private void _fkidgrp__saver(Wgrp value) {
            // A null group is written as InvalidHandleValue, so clearing the property clears the
            // native link instead of passing a null handle.
            set_Wrule2grp_fkidgrp(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        private Woutboundrule _fkidoutboundrule__initor() {
            Woutboundrule.WoutboundruleSafeHandle ptr = get_Wrule2grp_fkidoutboundrule(Ptr);
            if (ptr.IsInvalid) {
                WbaseSafeHandle.remove_active();
            }
            // Returns null instead of wrapping an invalid handle, so callers see an absent rule as
            // null.
            return ptr.IsInvalid ? null : new Woutboundrule(ptr);
        }

        private void _fkidoutboundrule__saver(Woutboundrule value) {
            // As with the group saver, null maps to InvalidHandleValue rather than to a null
            // handle.
            set_Wrule2grp_fkidoutboundrule(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        #region Util
        private void InitLazyReaders() {
        }

        internal override void save() {
            // Recursion guard: the previous flag value is kept, so a nested save() that arrives
            // while the flag is true skips both links, and the finally block restores the value
            // even if a saver throws.
            bool recursion = update_recursion_protect;
            try {
                if (!update_recursion_protect) {
                    update_recursion_protect = true;
                    // The outbound rule link is written before the group link; changing this order
                    // changes the sequence of native setter calls.
                    _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
                    _fkidgrp.SaveNoReset(_fkidgrp__saver);
                }
            } finally {
                update_recursion_protect = recursion;
            }
        }

        /// <summary>
        /// Mirrors save(): disposeAll is passed unchanged to both LazyEx fields, and
        /// reset_recursion_protect stops a nested reset from repeating the work.
        /// </summary>
        internal override void reset(bool disposeAll = false) {
            bool recursion = reset_recursion_protect;
            try {
                if (!reset_recursion_protect) {
                    reset_recursion_protect = true;
                    _fkidoutboundrule.Reset(disposeAll);
                    _fkidgrp.Reset(disposeAll);
                }
            } finally {
                reset_recursion_protect = recursion;
            }
        }
        #endregion
        /// <summary>
        /// The marshaller creates this handle type when native code returns one, which is why its
        /// constructors can stay private.
        /// </summary>
        internal class Wrule2grpSafeHandle : TWbaseSafeHandle {
            private Wrule2grpSafeHandle() { }
            private Wrule2grpSafeHandle(nint ptr) : base(ptr) { }
        }
    }
}
