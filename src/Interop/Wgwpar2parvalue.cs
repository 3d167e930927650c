/*
 * Wraps one native record that links a gateway parameter (Wgwpar) to one of its values
 * (Wgwparvalue) with an integer link type. The static constructor hands each native entry point to
 * the base class's delegate slots, so the shared WbaseT machinery can construct, fetch, save,
 * delete and reload these records. The two linked objects sit in LazyEx fields: reads fetch them
 * through the initor methods, and writes stay in the field until save() pushes them through the
 * saver methods. linktype skips this step and reads and writes the native object directly. Static
 * finders return matching records by linked object or by link type.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wgwpar2parvalue : WbaseT<Wgwpar2parvalue>
    {
        /// <summary>
        /// Holds the linked gateway parameter; the property getter gives it _fkidgwpar__initor to
        /// fetch the native value, and save() gives it _fkidgwpar__saver to write a new value back.
        /// </summary>
        internal LazyEx<Wgwpar> _fkidgwpar;
        /// <summary>
        /// Same pattern as _fkidgwpar, for the linked parameter value, using
        /// _fkidgwparvalue__initor and _fkidgwparvalue__saver.
        /// </summary>
        internal LazyEx<Wgwparvalue> _fkidgwparvalue;

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar2parvalueSafeHandle construct_Wgwpar2parvalue(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar2parvalueSafeHandle construct_Wgwpar2parvalue_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2parvalue_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wgwpar2parvalue(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wgwpar2parvalue(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwpar2parvalue_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wgwpar2parvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wgwpar2parvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wgwpar2parvalue(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwpar2parvalue(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wgwpar2parvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wgwpar2parvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwpar2parvalue_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar.WgwparSafeHandle get_Wgwpar2parvalue_fkidgwpar(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2parvalue_fkidgwpar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2parvalue_by_fkidgwpar(int ID, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwparvalue.WgwparvalueSafeHandle get_Wgwpar2parvalue_fkidgwparvalue(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2parvalue_fkidgwparvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2parvalue_by_fkidgwparvalue(int ID, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwpar2parvalue_linktype(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2parvalue_linktype(Wbase.WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar2parvalueSafeHandle construct_Wgwpar2parvalue_by_linktype(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2parvalue_by_linktype(int search_for, out int sz);

        /// <summary>
        /// The P/Invoke marshaller creates SafeHandle return values through a parameterless
        /// constructor, which may be private, so the native constructors and getters above can
        /// return this type directly.
        /// </summary>
        internal class Wgwpar2parvalueSafeHandle : TWbaseSafeHandle
        {
            private Wgwpar2parvalueSafeHandle() : base() { }
            private Wgwpar2parvalueSafeHandle(IntPtr ptr) : base(ptr) { }
        }
        /// <summary>
        /// Only the lifecycle, ID and batch entry points are registered with the base class; field
        /// accessors and finders are called directly by the members below.
        /// </summary>
        static Wgwpar2parvalue()
        {
            _construct = construct_Wgwpar2parvalue;
            _construct_by_ID = construct_Wgwpar2parvalue_by_ID;
            _get_all = get_Wgwpar2parvalue_all;
            _release_ptr_array = ReleaseArray_Wgwpar2parvalue;
            _destruct = destruct_Wgwpar2parvalue;
            _get_ID = get_Wgwpar2parvalue_ID;

            _save_batch = save_batch_Wgwpar2parvalue;
            _delete_batch = delete_batch_Wgwpar2parvalue;

            _refresh = refresh_Wgwpar2parvalue;
            _reload = reload_Wgwpar2parvalue;

            _get_id_from_batch = get_id_from_batch_Wgwpar2parvalue;
            _reload_from_batch = reload_Wgwpar2parvalue_from_batch;
            _reload_batch = reload_batch_Wgwpar2parvalue;

        }




        public Wgwpar2parvalue() : base()
        {
            InitLazyReaders();
        }
        internal Wgwpar2parvalue(Wgwpar2parvalueSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }


        /// <summary>
        /// Builds a new native record from the supplied parameter list and wraps the returned
        /// handle through the handle constructor.
        /// </summary>
        internal Wgwpar2parvalue(ParamListHolder original_data) : this(construct_Wgwpar2parvalue(original_data))
        {

        }


        /// <summary>
        /// Assigning this property only stores the object in the LazyEx field; the native link is
        /// not changed until save() runs _fkidgwpar__saver.
        /// </summary>
        internal Wgwpar? fkidgwpar
        {
            get
            {
                return this._fkidgwpar.getValue(_fkidgwpar__initor);
            }
            set
            {
                this._fkidgwpar.Value = value;
            }
        }


        internal static Wgwpar2parvalue[] get_by_fkidgwpar(Wgwpar? data)
        {
            // A null argument sends ID 0 to the native finder, e.g. get_by_fkidgwpar(null)
            // searches for fkidgwpar 0. The lambda reports the element count through sz so
            // CreateFromIntPtrArray can turn the returned pointer array into wrapper objects.
            return CreateFromIntPtrArray((out int sz) => get_Wgwpar2parvalue_by_fkidgwpar(data?.ID ?? 0, out sz));
        }


        internal Wgwparvalue? fkidgwparvalue
        {
            get
            {
                return this._fkidgwparvalue.getValue(_fkidgwparvalue__initor);
            }
            set
            {
                this._fkidgwparvalue.Value = value;
            }
        }


        internal static Wgwpar2parvalue[] get_by_fkidgwparvalue(Wgwparvalue? data)
        {
            // As with get_by_fkidgwpar, null becomes ID 0 before the native search.
            return CreateFromIntPtrArray((out int sz) => get_Wgwpar2parvalue_by_fkidgwparvalue(data?.ID ?? 0, out sz));
        }


        /// <summary>
        /// Unlike the two linked objects, linktype is not cached: each get reads the native record
        /// and each set writes it at once, without waiting for save().
        /// </summary>
        internal int linktype
        {
            get
            {
                return get_Wgwpar2parvalue_linktype(this.Ptr);
            }
            set
            {
                set_Wgwpar2parvalue_linktype(this.Ptr, value);
            }
        }


        /// <summary>
        /// Builds a native record selected by link type. An invalid handle triggers
        /// WbaseSafeHandle.remove_active and a null result instead of a wrapper around an unusable
        /// handle.
        /// </summary>
        internal static Wgwpar2parvalue? create_by_linktype(int data)
        {
            var _obj = construct_Wgwpar2parvalue_by_linktype(data);
            if (_obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (_obj.IsInvalid)
            {
                return null;
            }
            else
            {
                return new Wgwpar2parvalue(_obj);
            }
        }


        internal static Wgwpar2parvalue[] get_by_linktype(int data)
        {
            // Returns every record whose link type equals data, built from the native pointer
            // array and count.
            return CreateFromIntPtrArray((out int sz) => get_Wgwpar2parvalue_by_linktype(data, out sz));
        }


        // value initializers
        private Wgwpar? _fkidgwpar__initor()
        {
            // Fetches the linked parameter from the native record; an invalid handle is handled
            // like in create_by_linktype, giving null instead of a Wgwpar.
            var _obj = get_Wgwpar2parvalue_fkidgwpar(this.Ptr);
            if (_obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (_obj.IsInvalid)
            {
                return null;
            }
            else
            {
                return new Wgwpar(_obj);
            }
        }

        private void _fkidgwpar__saver(Wgwpar? value)
        {
            // A null value is sent as InvalidHandleValue, so clearing the property passes the
            // invalid handle to the native setter instead of dereferencing null.
            set_Wgwpar2parvalue_fkidgwpar(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        private Wgwparvalue? _fkidgwparvalue__initor()
        {
            // Mirrors _fkidgwpar__initor for the linked parameter value: invalid handle leads to
            // remove_active and null.
            var _obj = get_Wgwpar2parvalue_fkidgwparvalue(this.Ptr);
            if (_obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (_obj.IsInvalid)
            {
                return null;
            }
            else
            {
                return new Wgwparvalue(_obj);
            }
        }

        private void _fkidgwparvalue__saver(Wgwparvalue? value)
        {
            // As in _fkidgwpar__saver, null is sent as InvalidHandleValue.
            set_Wgwpar2parvalue_fkidgwparvalue(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        // LazyReaders init
        private void InitLazyReaders()
        {
        }
        // public funcs
        internal override void save()
        {
            // The previous flag value is kept so the finally block restores it, not false, which
            // leaves an outer save on this object still guarded after a nested call returns.
            bool rec_pipe = update_recursion_protect;
            try
            {
                // A re-entrant save on the same object while the flag is set does nothing, so
                // linked objects that lead back here cannot recurse without end.
                if (!this.update_recursion_protect)
                {
                    this.update_recursion_protect = true;
                    // SaveNoReset receives the saver callback, which writes the held value to the
                    // native link; the parameter value link is written before the parameter link.
                    this._fkidgwparvalue.SaveNoReset(this._fkidgwparvalue__saver);
                    this._fkidgwpar.SaveNoReset(this._fkidgwpar__saver);
                }
            }
            finally
            {
                this.update_recursion_protect = rec_pipe;
            }

        }
        internal override void reset(bool disposeAll = false)
        {
            // Same guard pattern as save(): the prior flag is restored in finally, and a nested
            // reset on this object is skipped.
            bool rec_pipe = reset_recursion_protect;
            try
            {
                if (!this.reset_recursion_protect)
                {
                    this.reset_recursion_protect = true;

                    // disposeAll is forwarded unchanged to both LazyEx fields, value link first,
                    // then parameter link.
                    this._fkidgwparvalue.Reset(disposeAll);
                    this._fkidgwpar.Reset(disposeAll);
                }
            }
            finally
            {
                this.reset_recursion_protect = rec_pipe;
            }

        }
    }
}
