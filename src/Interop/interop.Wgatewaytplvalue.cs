/*
 * Wraps one record from the native library "tcxpscom_native": a gateway link (fkidgateway) and two
 * UTF-8 strings (varname, varvalue). The static constructor hands the generic extern functions to
 * static fields of the base class, so its shared operations reach this type's native code. varname
 * and varvalue read and write through native calls on every access. fkidgateway goes through a
 * LazyEx field: it is read by _fkidgateway__initor and written back by _fkidgateway__saver only
 * when save() runs. Lookups return null for an invalid handle, or arrays built by
 * CreateFromIntPtrArray.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// The base type is closed over this class, so the static fields set below belong to this
    /// record type alone and not to other wrappers of the same base.
    /// </summary>
    internal class Wgatewaytplvalue : WbaseT<Wgatewaytplvalue>
    {
        //--------------------------------------------------------------
        #region class WgatewaytplvalueSafeHandle
        internal class WgatewaytplvalueSafeHandle : TWbaseSafeHandle {

            //----------------------
            private WgatewaytplvalueSafeHandle() : base() { }
            /// <summary>
            /// Both constructors are private; the interop marshaller builds this handle type
            /// through the parameterless one when an extern below returns it.
            /// </summary>
            private WgatewaytplvalueSafeHandle(IntPtr ptr) : base(ptr) { }
        }
        #endregion


        // ‹‹****begin_woTimpl****
        #region construct_destruct
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue_by_ID(Int32 ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* WgatewaytplvalueSafeHandle[] */ get_Wgatewaytplvalue_all(out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wgatewaytplvalue(IntPtr /* WgatewaytplvalueSafeHandle[] */ add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wgatewaytplvalue(/* WgatewaytplvalueSafeHandle */ IntPtr obj);
        #endregion
        #region base_funtions
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Wgatewaytplvalue_ID(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wgatewaytplvalue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wgatewaytplvalue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wgatewaytplvalue(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgatewaytplvalue(WbaseSafeHandle obj, Int32 id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wgatewaytplvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_id_from_batch_Wgatewaytplvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgatewaytplvalue_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        #endregion
        #region class properties
        // ‹‹****end_woTimpl****
        #region  fkidgateway
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgateway.WgatewaySafeHandle get_Wgatewaytplvalue_fkidgateway(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgatewaytplvalue_fkidgateway(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* WgatewaytplvalueSafeHandle[] */ get_Wgatewaytplvalue_by_fkidgateway(Int32 ID, out Int32 sz);

        #endregion
        #region  varname
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* const char* */ get_Wgatewaytplvalue_varname(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgatewaytplvalue_varname(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string /* const char* */ data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue_by_varname([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* SafeHandle[] */ get_Wgatewaytplvalue_by_varname([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out Int32 sz);
        #endregion
        #region  varvalue
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* const char* */ get_Wgatewaytplvalue_varvalue(WbaseSafeHandle obj, out Int32 sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgatewaytplvalue_varvalue(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string /* const char* */ data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue_by_varvalue([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* SafeHandle[] */ get_Wgatewaytplvalue_by_varvalue([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out Int32 sz);

        #endregion
        #endregion // class properties

        /// load statement--start
        static Wgatewaytplvalue()
        {
            // just to populate all internal static fields
            _construct = construct_Wgatewaytplvalue;
            // Each line binds one extern above to a base field; leaving one out keeps that field
            // at its default for this type.
            _construct_by_ID = construct_Wgatewaytplvalue_by_ID;
            _get_all = get_Wgatewaytplvalue_all;
            _release_ptr_array = ReleaseArray_Wgatewaytplvalue;
            _destruct = destruct_Wgatewaytplvalue;
            _get_ID = get_Wgatewaytplvalue_ID;
            _save_batch = save_batch_Wgatewaytplvalue;
            _delete_batch = delete_batch_Wgatewaytplvalue;
            _refresh = refresh_Wgatewaytplvalue;
            _reload = reload_Wgatewaytplvalue;
            _get_id_from_batch = get_id_from_batch_Wgatewaytplvalue;
            _reload_from_batch = reload_Wgatewaytplvalue_from_batch;
            _reload_batch = reload_batch_Wgatewaytplvalue;
        }
        /// load statement--end
        #region Destructor - Constructors
        public Wgatewaytplvalue() : base()
        {
            InitLazyReaders();
        }
        //----------------------
        internal Wgatewaytplvalue(WgatewaytplvalueSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
        //----------------------
        internal Wgatewaytplvalue(ParamListHolder original_data) : this(construct_Wgatewaytplvalue(original_data)) { }

        #endregion

        // ‹‹****begin_implUser****
        // ‹‹****begin_implGen****
        #region class properties
        #region  fkidgateway
        internal LazyEx<Wgateway> _fkidgateway;
        /// <summary>
        /// Reads go through _fkidgateway.getValue with the initor as the reader; the native link is
        /// not touched here directly.
        /// </summary>
        internal Wgateway fkidgateway
        {
            get { return _fkidgateway.getValue(_fkidgateway__initor); }
            // The setter makes no native call; the new gateway reaches the native object only when
            // save() passes _fkidgateway__saver to SaveNoReset.
            set { this._fkidgateway.Value = value; }
        }
        internal static Wgatewaytplvalue[] get_by_fkidgateway(Wgateway data)
        {
            // A null gateway is sent as ID 0 instead of being dereferenced.
            return CreateFromIntPtrArray(delegate (out int sz) { return get_Wgatewaytplvalue_by_fkidgateway(data == null ? 0 : data.ID, out sz); });
        }
        private Wgateway _fkidgateway__initor()
        {
            Wgateway.WgatewaySafeHandle readedSafeHandle = get_Wgatewaytplvalue_fkidgateway(Ptr);
            // An invalid handle means no linked gateway: remove_active is called and null is
            // returned instead of wrapping the handle.
            if (readedSafeHandle.IsInvalid) WbaseSafeHandle.remove_active();
            if (readedSafeHandle.IsInvalid) return null; else return new Wgateway(readedSafeHandle);
        }
        private void _fkidgateway__saver(Wgateway value)
        {
            // Null clears the link by sending InvalidHandleValue instead of a gateway pointer.
            set_Wgatewaytplvalue_fkidgateway(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
        #endregion
        #region  varname
        internal String varname
        {
            // No caching: each read calls the native getter and decodes the sz bytes it reports.
            get { int sz; return get_Wgatewaytplvalue_varname(Ptr, out sz).fromUTF8(sz); }
            // Writes go straight to the native object, unlike fkidgateway, which waits for save().
            set { set_Wgatewaytplvalue_varname(Ptr, value); }
        }
        internal static Wgatewaytplvalue create_by_varname(String data)
        {
            WgatewaytplvalueSafeHandle result = construct_Wgatewaytplvalue_by_varname(data);
            // Same invalid-handle rule as the gateway reader: remove_active, then null.
            if (result.IsInvalid) WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null; else return new Wgatewaytplvalue(result);
        }
        internal static Wgatewaytplvalue[] get_by_varname(String data)
        {
            // The delegate lets CreateFromIntPtrArray run the native search and receive the count
            // through sz.
            return CreateFromIntPtrArray(delegate (out int sz) { return get_Wgatewaytplvalue_by_varname(data, out sz); });
        }
        #endregion
        #region  varvalue
        internal String varvalue
        {
            // Same pattern as varname: one native read per access, decoded with the returned
            // length.
            get { int sz; return get_Wgatewaytplvalue_varvalue(Ptr, out sz).fromUTF8(sz); }
            set { set_Wgatewaytplvalue_varvalue(Ptr, value); }
        }
        internal static Wgatewaytplvalue create_by_varvalue(String data)
        {
            WgatewaytplvalueSafeHandle result = construct_Wgatewaytplvalue_by_varvalue(data);
            // An invalid handle from the varvalue search yields null after remove_active.
            if (result.IsInvalid) WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null; else return new Wgatewaytplvalue(result);
        }
        internal static Wgatewaytplvalue[] get_by_varvalue(String data)
        {
            // Array form of the varvalue search; data is passed through unchanged, including null.
            return CreateFromIntPtrArray(delegate (out int sz) { return get_Wgatewaytplvalue_by_varvalue(data, out sz); });
        }
        #endregion
        #endregion class properties
        //----------------------
        private void InitLazyReaders()
        {
        }
        //----------------------
        internal override void save()
        {
            // Keeps the caller's flag so nested calls are skipped. Example: the outer call sees
            // false, sets true, and runs the saver. A save() re-entered on this object sees true
            // and does nothing. The outer finally then restores false, even if the saver throws.
            bool orgRecursion = this.update_recursion_protect;
            try
            {
                if (!this.update_recursion_protect)
                {
                    this.update_recursion_protect = true;
                    // Writes the gateway link through the saver without resetting the lazy field.
                    _fkidgateway.SaveNoReset(_fkidgateway__saver);
                }
            }
            finally { this.update_recursion_protect = orgRecursion; }
        }
        //----------------------
        internal override void reset(bool disposeAll = false)
        {
            // Same re-entry guard as save(), on a separate flag, so a reset reached while
            // resetting this object stops at once.
            bool orgRecursion = this.reset_recursion_protect;
            try
            {
                if (!this.reset_recursion_protect)
                {
                    this.reset_recursion_protect = true;
                    // disposeAll is passed straight to the lazy field's Reset; the string
                    // properties hold no state here to reset.
                    _fkidgateway.Reset(disposeAll);
                }
            }
            finally { this.reset_recursion_protect = orgRecursion; }
        }

        // ‹‹****end_implGen****
    }
}
