/*
 * Wraps a native record that ties a Woutboundrule to a Wexternalline and carries an integer
 * priority. The two links live in LazyEx fields: reading passes an __initor delegate to getValue,
 * and save() passes __saver delegates to SaveNoReset to write them to native code. priority
 * bypasses that buffering, so its getter and setter call native code directly and save() and
 * reset() never touch it. The static constructor supplies this type's native routines to the
 * WbaseT<Wrule2line> base. Static helpers list records by linked line, by linked rule or by
 * priority, and create_by_priority returns a single match or null.
 */
namespace SOLLAVEX.Configuration.Interop
{
    internal class Wrule2line : WbaseT<Wrule2line> {
        /// <summary>
        /// Link to the external line; read through _fkidexternalline__initor and written back by
        /// _fkidexternalline__saver during save().
        /// </summary>
        internal LazyEx<Wexternalline> _fkidexternalline;
        /// <summary>
        /// Link to the outbound rule; handled the same way as the external line link.
        /// </summary>
        internal LazyEx<Woutboundrule> _fkidoutboundrule;

        #region Native Wrule2line routines
        /// <summary>
        /// All imports in this region bind to tcxpscom_native with Cdecl, so their signatures must
        /// match the native exports exactly.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Wrule2lineSafeHandle construct_Wrule2line(ParamListHolder original_data);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Wrule2lineSafeHandle construct_Wrule2line_by_ID(int ID);

        /// <summary>
        /// Yields a pointer array with its length in sz; ReleaseArray_Wrule2line is the matching
        /// call that frees it.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern nint get_Wrule2line_all(out int sz);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wrule2line(nint add);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void destruct_Wrule2line(nint obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int get_Wrule2line_ID(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool save_batch_Wrule2line(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wrule2line(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool refresh_Wrule2line(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool reload_Wrule2line(WbaseSafeHandle obj, int id);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wrule2line(ParamListHolder.TParamListSafeHandle updateResult);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wrule2line(ParamListHolder.TParamListSafeHandle updateResult);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool reload_Wrule2line_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Wexternalline.WexternallineSafeHandle get_Wrule2line_fkidexternalline(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void set_Wrule2line_fkidexternalline(WbaseSafeHandle obj, WbaseSafeHandle data);

        /// <summary>
        /// Looks records up by the line's integer ID; get_by_fkidexternalline supplies that ID and
        /// uses 0 when given null.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern nint get_Wrule2line_by_fkidexternalline(int ID, out int sz);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Woutboundrule.WoutboundruleSafeHandle get_Wrule2line_fkidoutboundrule(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void set_Wrule2line_fkidoutboundrule(WbaseSafeHandle obj, WbaseSafeHandle data);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern nint get_Wrule2line_by_fkidoutboundrule(int ID, out int sz);

        /// <summary>
        /// The priority accessors work on the live native object; this class keeps no copy of the
        /// value.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int get_Wrule2line_priority(WbaseSafeHandle obj);

        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void set_Wrule2line_priority(WbaseSafeHandle obj, int data);

        /// <summary>
        /// Returns one matching record as a handle, or an invalid handle, which create_by_priority
        /// turns into null.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern Wrule2lineSafeHandle construct_Wrule2line_by_priority(int search_for);

        /// <summary>
        /// Unlike construct_Wrule2line_by_priority, this returns every record with the given
        /// priority as an array plus count.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern nint get_Wrule2line_by_priority(int search_for, out int sz);
        #endregion
        // constructors
        #region Constructors

        static Wrule2line()
        {
            // Runs before any Wrule2line is created or any of its own static members is used,
            // wiring the base's delegate fields to this type's native exports.
            _construct = construct_Wrule2line;
            _construct_by_ID = construct_Wrule2line_by_ID;
            _get_all = get_Wrule2line_all;
            _release_ptr_array = ReleaseArray_Wrule2line;
            _destruct = destruct_Wrule2line;
            _get_ID = get_Wrule2line_ID;
            _save_batch = save_batch_Wrule2line;
            _delete_batch = delete_batch_Wrule2line;
            _refresh = refresh_Wrule2line;
            _reload = reload_Wrule2line;
            _get_id_from_batch = get_id_from_batch_Wrule2line;
            _reload_from_batch = reload_Wrule2line_from_batch;
            _reload_batch = reload_batch_Wrule2line;
        }

        public Wrule2line()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle already returned by native code, such as one from create_by_priority or
        /// from the base's array helpers.
        /// </summary>
        internal Wrule2line(Wrule2lineSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// The native object is built from original_data before the handle constructor runs, so the
        /// wrapper always receives that result.
        /// </summary>
        internal Wrule2line(ParamListHolder original_data) : this(construct_Wrule2line(original_data))
        {}

        #endregion

        internal Wexternalline fkidexternalline {
            get {
                // The native read happens through the __initor delegate handed to getValue.
                return _fkidexternalline.getValue(_fkidexternalline__initor);
            }
            set {
                // Only assigns to the LazyEx; the native setter is called later by
                // _fkidexternalline__saver inside save().
                _fkidexternalline.Value = value;
            }
        }

        internal static Wrule2line[] get_by_fkidexternalline(Wexternalline data) {
            // A null line turns into ID 0; for example get_by_fkidexternalline(null) calls
            // get_Wrule2line_by_fkidexternalline(0, out sz).
            return CreateFromIntPtrArray((out int sz) => get_Wrule2line_by_fkidexternalline(data?.ID ?? 0, out sz));
        }

        internal Woutboundrule fkidoutboundrule {
            get {
                return _fkidoutboundrule.getValue(_fkidoutboundrule__initor);
            }
            set {
                _fkidoutboundrule.Value = value;
            }
        }

        internal static Wrule2line[] get_by_fkidoutboundrule(Woutboundrule data) {
            // Same conversion for rules: data?.ID ?? 0 makes a null argument query ID 0.
            return CreateFromIntPtrArray((out int sz) => get_Wrule2line_by_fkidoutboundrule(data?.ID ?? 0, out sz));
        }

        internal int priority {
            get {
                // Read straight from native code each time, with no LazyEx in between.
                return get_Wrule2line_priority(Ptr);
            }
            set {
                // Written to native code at once, so changing priority does not depend on calling
                // save(), and reset() does not undo it.
                set_Wrule2line_priority(Ptr, value);
            }
        }

        internal static Wrule2line create_by_priority(int data) {
            // Looks up a single record by priority. For example, create_by_priority(5) calls
            // construct_Wrule2line_by_priority(5) and wraps the handle if it is valid.
            Wrule2lineSafeHandle ptr = construct_Wrule2line_by_priority(data);
            // On an invalid handle, remove_active is called and null is returned instead of a
            // wrapper.
            if (ptr.IsInvalid) {
                WbaseSafeHandle.remove_active();
            }
            return ptr.IsInvalid ? null : new Wrule2line(ptr);
        }

        internal static Wrule2line[] get_by_priority(int data) {
            // No null case here: the priority is passed through as given, and
            // CreateFromIntPtrArray receives the count through sz.
            return CreateFromIntPtrArray((out int sz) => get_Wrule2line_by_priority(data, out sz));
        }

        private Wexternalline _fkidexternalline__initor() {
            // An invalid handle from this call means the record has no external line linked.
            Wexternalline.WexternallineSafeHandle ptr = get_Wrule2line_fkidexternalline(Ptr);
            if (ptr.IsInvalid) {
                WbaseSafeHandle.remove_active();
            }
            // Returns null rather than building a Wexternalline around an invalid handle.
            return ptr.IsInvalid ? null : new Wexternalline(ptr);
        }

        private void _fkidexternalline__saver(Wexternalline value) {
            // Null becomes InvalidHandleValue, which clears the native link instead of passing a
            // null handle.
            set_Wrule2line_fkidexternalline(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        private Woutboundrule _fkidoutboundrule__initor() {
            Woutboundrule.WoutboundruleSafeHandle ptr = get_Wrule2line_fkidoutboundrule(Ptr);
            if (ptr.IsInvalid) {
                WbaseSafeHandle.remove_active();
            }
            // Returns null instead of wrapping an invalid handle, after remove_active has been
            // called.
            return ptr.IsInvalid ? null : new Woutboundrule(ptr);
        }

        private void _fkidoutboundrule__saver(Woutboundrule value) {
            // Null maps to InvalidHandleValue here too.
            set_Wrule2line_fkidoutboundrule(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        #region Util
        private void InitLazyReaders() {
        }

        internal override void save() {
            // The prior flag value is saved so that a nested save(), reached while the flag is
            // true, does nothing. The finally block restores the flag even if a saver throws.
            bool recursion = update_recursion_protect;
            try {
                if (!update_recursion_protect) {
                    update_recursion_protect = true;
                    // The rule link is written before the line link. priority is not listed
                    // because its setter already wrote to native code.
                    _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
                    _fkidexternalline.SaveNoReset(_fkidexternalline__saver);
                }
            } finally {
                update_recursion_protect = recursion;
            }
        }

        /// <summary>
        /// disposeAll goes unchanged to both LazyEx fields. The same save-and-restore of
        /// reset_recursion_protect stops a nested reset from repeating the work.
        /// </summary>
        internal override void reset(bool disposeAll = false) {
            bool recursion = reset_recursion_protect;
            try {
                if (!reset_recursion_protect) {
                    reset_recursion_protect = true;
                    _fkidoutboundrule.Reset(disposeAll);
                    _fkidexternalline.Reset(disposeAll);
                }
            } finally {
                reset_recursion_protect = recursion;
            }
        }
        #endregion
        /// <summary>
        /// The interop marshaller builds this handle type from native return values, so its
        /// constructors can remain private.
        /// </summary>
        internal class Wrule2lineSafeHandle : TWbaseSafeHandle {
            private Wrule2lineSafeHandle() { }
            private Wrule2lineSafeHandle(nint ptr) : base(ptr) { }
        }    }
}
