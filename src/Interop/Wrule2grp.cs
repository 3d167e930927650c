/*
 * Wraps one native record that ties an outbound rule to an extension group, holding each link in a
 * LazyEx field. A static constructor hands the type's native functions to the base, and instances
 * wrap either a returned handle or a new record built from a parameter list. Each link is read
 * through an initor passed to its holder and written back by save through a saver, while reset
 * clears both holders. Static lookups return every record that points at a given group or rule.
 */
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Each instance wraps one native record handle; in this type, the two link values reach the
    /// native record only through save and the saver methods.
    /// </summary>
    internal class Wrule2grp : WbaseT<Wrule2grp>
    {
        /// <summary>
        /// The constructors are private because the marshaller creates this handle itself when a
        /// native constructor returns a pointer; callers receive it already filled.
        /// </summary>
        internal class Wrule2grpSafeHandle : TWbaseSafeHandle
        {
            private Wrule2grpSafeHandle() { }
            private Wrule2grpSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        #region PInvoke-imports
          /// <summary>
          /// Every export follows one naming pattern; returned objects arrive as typed safe
          /// handles, and calls on an existing record pass its handle as Wbase.WbaseSafeHandle.
          /// </summary>
          [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wrule2grpSafeHandle construct_Wrule2grp(ParamListHolder original_data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wrule2grpSafeHandle construct_Wrule2grp_by_ID(int ID);

    /// <summary>
    /// Returns a pointer to a native array and writes the element count to sz; its matching release
    /// function, ReleaseArray_Wrule2grp, is stored as _release_ptr_array.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrule2grp_all(out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wrule2grp(System.IntPtr add);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Wrule2grp(System.IntPtr obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wrule2grp_ID(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool save_batch_Wrule2grp(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wrule2grp(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool refresh_Wrule2grp(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wrule2grp(Wbase.WbaseSafeHandle obj, int id);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wrule2grp(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wrule2grp(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wrule2grp_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    /// <summary>
    /// The getter's handle can come back invalid, which _fkidgrp__initor turns into null; the
    /// by-fkidgrp lookup takes a plain group ID and returns an array plus count.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgrp.WgrpSafeHandle get_Wrule2grp_fkidgrp(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wrule2grp_fkidgrp(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrule2grp_by_fkidgrp(int ID, out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Woutboundrule.WoutboundruleSafeHandle get_Wrule2grp_fkidoutboundrule(Wbase.WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wrule2grp_fkidoutboundrule(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrule2grp_by_fkidoutboundrule(int ID, out int sz);
        #endregion

        /// <summary>
        /// Runs once before the type is first used and stores each native function in a base
        /// delegate field, so base code that invokes those fields reaches the Wrule2grp exports.
        /// </summary>
        static Wrule2grp()
        {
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
        /// Wraps a handle that native code already returned; the base receives the handle.
        /// </summary>
        internal Wrule2grp(Wrule2grpSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates the native record from the parameter list first, then chains to the handle
        /// constructor, so InitLazyReaders still runs.
        /// </summary>
        internal Wrule2grp(ParamListHolder original_data)
            : this(construct_Wrule2grp(original_data))
        {
        }

        internal LazyEx<Wgrp> _fkidgrp;

        /// <summary>
        /// Reading asks the holder for its value with _fkidgrp__initor as the loader; assigning
        /// stores into the holder, and the native link is written later by save through
        /// _fkidgrp__saver.
        /// </summary>
        internal Wgrp fkidgrp
        {
            get
            {
                return _fkidgrp.getValue(_fkidgrp__initor);
            }
            set
            {
                _fkidgrp.Value = value;
            }
        }

        /// <summary>
        /// A null group is sent as ID 0, so get_by_fkidgrp(null) asks for records with group ID 0;
        /// the lambda lets CreateFromIntPtrArray obtain both the array pointer and the count
        /// written to sz.
        /// </summary>
        internal static Wrule2grp[] get_by_fkidgrp(Wgrp data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrule2grp_by_fkidgrp(data == null ? 0 : data.ID, out sz));
        }

        internal LazyEx<Woutboundrule> _fkidoutboundrule;

        internal Woutboundrule fkidoutboundrule
        {
            get
            {
                return _fkidoutboundrule.getValue(_fkidoutboundrule__initor);
            }
            set
            {
                _fkidoutboundrule.Value = value;
            }
        }

        internal static Wrule2grp[] get_by_fkidoutboundrule(Woutboundrule data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrule2grp_by_fkidoutboundrule(data == null ? 0 : data.ID, out sz));
        }

        /// <summary>
        /// An invalid handle from native triggers remove_active and yields null instead of a Wgrp
        /// around a bad handle.
        /// </summary>
        private Wgrp _fkidgrp__initor()
        {
            var tmp = get_Wrule2grp_fkidgrp(Ptr);
            if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wgrp(tmp);
        }

        /// <summary>
        /// A null group is sent as Wbase.InvalidHandleValue rather than a pointer.
        /// </summary>
        private void _fkidgrp__saver(Wgrp value)
        {
            set_Wrule2grp_fkidgrp(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private Woutboundrule _fkidoutboundrule__initor()
        {
            var tmp = get_Wrule2grp_fkidoutboundrule(Ptr);
            if (tmp.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Woutboundrule(tmp);
        }

        private void _fkidoutboundrule__saver(Woutboundrule value)
        {
            set_Wrule2grp_fkidoutboundrule(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {

        }

        /// <summary>
        /// Writes both held links to the native record, outbound rule first, then group.
        /// </summary>
        internal override void save()
        {
            // Keeps the flag's prior value so the finally block restores it rather than forcing
            // false, which leaves an outer save's guard in place when calls nest.
            var _update_recursion_protect = update_recursion_protect;
            try
            {
                // A save reached again while this one is still running sees the flag already set
                // and skips the link writes, so nested saves cannot loop.
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
                    _fkidgrp.SaveNoReset(_fkidgrp__saver);
                }
            }
            finally
            {
                update_recursion_protect = _update_recursion_protect;
            }
        }

        /// <summary>
        /// Uses the same guard pattern as save and passes disposeAll unchanged to both holders,
        /// outbound rule first.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var _reset_recursion_protect = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidoutboundrule.Reset(disposeAll);
                    _fkidgrp.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = _reset_recursion_protect;
            }
        }
 

    }
}
