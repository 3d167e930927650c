/*
 * Wraps one native gateway-parameter-value record behind a safe handle and exposes its
 * description, enabled flag, kind and value text as properties that go straight to the native
 * object on each get and set. The static constructor hands the generic base this type's native
 * entry points through its delegate fields. Static lookups by each field either build one wrapper
 * or an array of wrappers from a native pointer array. The list of link records is read lazily
 * through a holder, written back by a saver, and walked by save, delete and reset under recursion
 * flags. The three public GetCorrespondingParameters methods filter that list by link type and the
 * value's enabled flag and map each match to a gateway parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

#pragma warning disable 0109
#nullable disable
namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Wgwparvalue : WbaseT<Wgwparvalue>, GatewayParameterValue
    {
        /// <summary>
        /// Handle type returned by the native constructors; the interop marshaller creates
        /// instances itself, which is why the parameterless constructor can stay private.
        /// </summary>
        internal class WgwparvalueSafeHandle : TWbaseSafeHandle
        {
            private WgwparvalueSafeHandle()
            { }

            private WgwparvalueSafeHandle(IntPtr ptr)
                : base(ptr)
            { }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wgwparvalue(IntPtr add);        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wgwparvalue(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwparvalue_ID(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wgwparvalue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wgwparvalue(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wgwparvalue(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwparvalue(WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wgwparvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wgwparvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwparvalue_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /// <summary>
        /// Runs once before the type is first used, so every delegate slot of the base points at
        /// this type's native functions before any instance or static lookup exists.
        /// </summary>
        static Wgwparvalue()
        {
            _construct = construct_Wgwparvalue;
            _construct_by_ID = construct_Wgwparvalue_by_ID;
            _get_all = get_Wgwparvalue_all;
            _release_ptr_array = ReleaseArray_Wgwparvalue;            
            _destruct = destruct_Wgwparvalue;
            _get_ID = get_Wgwparvalue_ID;                        
            _save_batch = save_batch_Wgwparvalue;
            _delete_batch = delete_batch_Wgwparvalue;                        
            _refresh = refresh_Wgwparvalue;
            _reload = reload_Wgwparvalue;
            _get_id_from_batch = get_id_from_batch_Wgwparvalue;
            _reload_from_batch = reload_Wgwparvalue_from_batch;
            _reload_batch = reload_batch_Wgwparvalue;
        }
        public Wgwparvalue()
        {
            InitLazyReaders();
        }        
        internal Wgwparvalue(WgwparvalueSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Chains through the native constructor built from a parameter list, then into the handle
        /// constructor, so the new wrapper owns the handle that the native side returned.
        /// </summary>
        internal Wgwparvalue(ParamListHolder original_data) : this(construct_Wgwparvalue(original_data))
        { }

        #region LIST gwpar2parvalue_fkidgwparvalue READER

        /// <summary>
        /// Cached array of link records that tie this value to gateway parameters; it is read
        /// through the holder's getValue and written back by the saver in save and delete.
        /// </summary>
        LazyEx<Wgwpar2parvalue[]> _list_gwpar2parvalue_fkidgwparvalue;
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(WbaseSafeHandle obj, IntPtr[]data,int sz);

        internal Wgwpar2parvalue[] list_gwpar2parvalue_fkidgwparvalue
        {
            // The initor is passed as the factory, so the native list is only asked for through
            // the holder rather than on every read.
            get { return _list_gwpar2parvalue_fkidgwparvalue.getValue(() => _list_gwpar2parvalue_fkidgwparvalue__initor()); }
            // No native call happens here; the array reaches the native side only when save or
            // delete hands the saver to the holder.
            set { _list_gwpar2parvalue_fkidgwparvalue.Value = value; }
        }


        #endregion

 



        #region description STRING READER/WRITER

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_description(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_description(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]String data);
        internal string description
        {
            // The native getter returns a pointer and a byte count in sz, and fromUTF8 decodes
            // exactly that many bytes.
            get { int sz; return get_Wgwparvalue_description(Ptr, out sz).fromUTF8(sz); }
            // The string is marshalled as UTF-8 and written to the native object at once, with no
            // caching on the managed side.
            set { set_Wgwparvalue_description(Ptr, value); }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_description([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for);
        /// <summary>
        /// Returns null when the native lookup finds no match and hands back an invalid handle;
        /// otherwise it wraps the handle. For example, a description that matches no record gives
        /// an invalid handle, remove_active is called, and the method returns null.
        /// </summary>
        internal static Wgwparvalue create_by_description(string data)
        {

            var result = construct_Wgwparvalue_by_description(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid)
                return null;
            else
                return new Wgwparvalue(result);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_description([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for, out int sz);
        /// <summary>
        /// The lambda lets CreateFromIntPtrArray run the native search and receive the count
        /// through sz; the search text is captured from data.
        /// </summary>
        internal static Wgwparvalue[] get_by_description(string data)
        {

            return CreateFromIntPtrArray((out int sz) => get_Wgwparvalue_by_description(data, out sz));
        }

        #endregion




        #region enabled INTEGER OR ENUM READER/WRITER

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwparvalue_enabled(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_enabled(WbaseSafeHandle obj, int data);
        /// <summary>
        /// Stored as a plain int; the GetCorrespondingParameters methods treat any nonzero value as
        /// enabled, so 1 and 5 both count while 0 does not.
        /// </summary>
        internal int enabled
        {
            get { return get_Wgwparvalue_enabled(Ptr); }
            set { set_Wgwparvalue_enabled(Ptr, value); }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_enabled(int search_for);
        /// <summary>
        /// Same pattern as create_by_description: an invalid handle leads to remove_active and a
        /// null result.
        /// </summary>
        internal static Wgwparvalue create_by_enabled(int data)
        {

            var result = construct_Wgwparvalue_by_enabled(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid)
                return null;
            else
                return new Wgwparvalue(result);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_enabled(int search_for, out int sz);
        internal static Wgwparvalue[] get_by_enabled(int data)
        {

            return CreateFromIntPtrArray((out int sz) => get_Wgwparvalue_by_enabled(data, out sz));
        }

        #endregion




        #region kind INTEGER OR ENUM READER/WRITER

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwparvalue_kind(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_kind(WbaseSafeHandle obj, int data);
        /// <summary>
        /// Plain int with no range check on the managed side; any value goes to the native setter
        /// unchanged.
        /// </summary>
        internal int kind
        {
            get { return get_Wgwparvalue_kind(Ptr); }
            set { set_Wgwparvalue_kind(Ptr, value); }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_kind(int search_for);
        internal static Wgwparvalue create_by_kind(int data)
        {

            var result = construct_Wgwparvalue_by_kind(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid)
                return null;
            else
                return new Wgwparvalue(result);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_kind(int search_for, out int sz);
        internal static Wgwparvalue[] get_by_kind(int data)
        {

            return CreateFromIntPtrArray((out int sz) => get_Wgwparvalue_by_kind(data, out sz));
        }

        #endregion




        #region value STRING READER/WRITER

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_value(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_value(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]String data);
        /// <summary>
        /// This text is what Name and ToString show, not the description.
        /// </summary>
        internal string value
        {
            get { int sz; return get_Wgwparvalue_value(Ptr, out sz).fromUTF8(sz); }
            set { set_Wgwparvalue_value(Ptr, value); }
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_value([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for);
        internal static Wgwparvalue create_by_value(string data)
        {

            var result = construct_Wgwparvalue_by_value(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid)
                return null;
            else
                return new Wgwparvalue(result);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_value([MarshalAs(UnmanagedType.LPUTF8Str)]String search_for, out int sz);
        internal static Wgwparvalue[] get_by_value(string data)
        {

            return CreateFromIntPtrArray((out int sz) => get_Wgwparvalue_by_value(data, out sz));
        }

        #endregion



        /// <summary>
        /// Builds link wrappers from the native list, and the callback sets each link's
        /// _fkidgwparvalue to this object, so a link reached from here points back to this same
        /// wrapper rather than to a second one.
        /// </summary>
        Wgwpar2parvalue[] _list_gwpar2parvalue_fkidgwparvalue__initor()
        {
            return WbaseT<Wgwpar2parvalue>.CreateFromIntPtrArray((out int sz) => get_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(Ptr, out sz)
                , (x) => x._fkidgwparvalue.InitWith(this));
        }
        /// <summary>
        /// Saves each link first so its native state is current, then replaces the native list with
        /// the raw handles. A null array is sent as a null pointer array with length 0.
        /// </summary>
        void _list_gwpar2parvalue_fkidgwparvalue__saver(Wgwpar2parvalue[] value)
        {
            if (value!=null)
                foreach (var p in value)
                    p.save();
            // For two links this builds an IntPtr[2] of their handles and passes sz 2.
            set_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(Ptr, value?.Select(x=>x.Ptr.DangerousGetHandle()).ToArray(),value?.Length??0);
            // DangerousGetHandle adds no reference, so the array, and through it every link
            // wrapper, is kept reachable until the native call has returned; otherwise a wrapper
            // could be finalized and its handle released mid-call.
            GC.KeepAlive(value);
        }

        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// The previous flag value is saved and restored in finally, so a nested save that reaches
        /// this object while the flag is set does nothing, and an outer caller's flag survives even
        /// if the saver throws.
        /// </summary>
        internal override void save()
        {
            var rp = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _list_gwpar2parvalue_fkidgwparvalue .SaveNoReset(_list_gwpar2parvalue_fkidgwparvalue__saver);





                }
            }
            finally
            {
                update_recursion_protect = rp;
            }
        }
        internal override void delete()
        {
            var rp = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // Passes the holder together with the saver and the initor, so deletelist has
                    // both a way to load the list and a way to write it back.
                    deletelist(_list_gwpar2parvalue_fkidgwparvalue, _list_gwpar2parvalue_fkidgwparvalue__saver, _list_gwpar2parvalue_fkidgwparvalue__initor);





                }
            }
            finally
            {
                update_recursion_protect = rp;
            }
        }
        /// <summary>
        /// Uses reset_recursion_protect rather than the save flag, so a reset started during save
        /// or delete is not skipped, and disposeAll is passed on to the list holder unchanged.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var rp = reset_recursion_protect;
            try
            {

                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _list_gwpar2parvalue_fkidgwparvalue.Reset(disposeAll);







                }
            }
            finally
            {
                reset_recursion_protect = rp;
            }
        }
        /// <summary>
        /// Appends Name, which is the value text, after the base string.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " - "+Name+" ";
        }
        /// <summary>
        /// Link type 0 selects the caller-ID links. For links loaded by the initor, fkidgwparvalue
        /// is this object, so the enabled test checks this value's own flag: links typed 0, 2, 0
        /// with enabled 1 give two parameters, and with enabled 0 the result is empty. Each match
        /// is looked up by its gateway parameter ID.
        /// </summary>
        public GatewayParameter[] GetCorrespondingParametersForSourceID()
        {
            return list_gwpar2parvalue_fkidgwparvalue.Where(x => x.linktype == 0 && x.fkidgwparvalue.enabled!=0).Select(x=>PhoneSystem.CoreRoot.GetGatewayParameterById(x.fkidgwpar.ID)).ToArray();
        }
        /// <summary>
        /// Same filter with link type 2 for inbound links.
        /// </summary>
        public GatewayParameter[] GetCorrespondingParametersForInbound()
        {
            return list_gwpar2parvalue_fkidgwparvalue.Where(x => x.linktype == 2 && x.fkidgwparvalue.enabled != 0).Select(x => PhoneSystem.CoreRoot.GetGatewayParameterById(x.fkidgwpar.ID)).ToArray();
        }
        /// <summary>
        /// Same filter with link type 1 for outbound links.
        /// </summary>
        public GatewayParameter[] GetCorrespondingParametersForOutbound()
        {
            return list_gwpar2parvalue_fkidgwparvalue.Where(x => x.linktype == 1 && x.fkidgwparvalue.enabled != 0).Select(x => PhoneSystem.CoreRoot.GetGatewayParameterById(x.fkidgwpar.ID)).ToArray();
        }


        public string Description { get { return description; } }
        /// <summary>
        /// Name returns the value field, not description.
        /// </summary>
        public string Name { get { return value; } }


    }

}
