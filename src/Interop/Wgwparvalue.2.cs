/*
 * Wraps one native record from the tcxpscom_native library and exposes it as a
 * GatewayParameterValue and IOMSnapshot. The static constructor hands this type's native entry
 * points to the generic WbaseT base, so base-class logic can construct, load, save and delete
 * these objects. The scalar properties read and write straight through the native handle. The
 * linked Wgwpar2parvalue list is loaded lazily, cached, and written back only by save(), which
 * guards against re-entry with a flag it shares with delete(). The public members at the end
 * filter that list by link type and enabled flag, then resolve the matching gateway parameters
 * through PhoneSystem.CoreRoot.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
namespace SOLLAVEX.Configuration.Interop
{
    using System;
    using SOLLAVEX.Configuration;
    using System.Runtime.InteropServices;
    using System.Linq;
    class Wgwparvalue : WbaseT<Wgwparvalue>, GatewayParameterValue, IOMSnapshot
    {
        /// <summary>
        /// Typed handle that the native constructors return. The private parameterless constructor
        /// lets the interop marshaler create it when a native call returns this handle type.
        /// </summary>
        internal class WgwparvalueSafeHandle : TWbaseSafeHandle
        {
            private WgwparvalueSafeHandle() { }
            private WgwparvalueSafeHandle(IntPtr ptr) : base(ptr) { }
        }
        /// <summary>
        /// Every import in this class binds to the same native library with the Cdecl calling
        /// convention. The signatures must match the native exports exactly, or calls fail at
        /// runtime.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue(ParamListHolder original_data);
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwparvalue_by_ID", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_ID(int ID);
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_all", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_all(out int sz);
        [DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wgwparvalue(IntPtr add);
        [DllImport("tcxpscom_native", EntryPoint = "destruct_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wgwparvalue(IntPtr obj);
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_ID", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwparvalue_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", EntryPoint = "save_batch_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wgwparvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wgwparvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", EntryPoint = "refresh_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wgwparvalue(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", EntryPoint = "reload_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwparvalue(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wgwparvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wgwparvalue(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", EntryPoint = "reload_Wgwparvalue_from_batch", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwparvalue_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(Wbase.WbaseSafeHandle obj, IntPtr[] data, int sz);
        /// <summary>
        /// Fills the base class's delegate fields once. This runs before the first instance is
        /// created or any static member of this class is used. Without it, the generic WbaseT
        /// operations would have no native functions to call for this type.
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
        /// <summary>
        /// Both instance constructors end by calling InitLazyReaders. That method is empty here, so
        /// the call only keeps the construction steps uniform.
        /// </summary>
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
        /// Builds the native object from a parameter list, then wraps the returned handle through
        /// the handle constructor.
        /// </summary>
        internal Wgwparvalue(ParamListHolder original_data) : this(construct_Wgwparvalue(original_data)) { }
        #region linked object arrays getters
        /// <summary>
        /// Cache for the linked rows. The getter fills it from native code on first read. The
        /// setter only stores an array in the cache, which reaches native code when save() runs.
        /// </summary>
        LazyEx<Wgwpar2parvalue[]> _list_gwpar2parvalue_fkidgwparvalue;
        internal Wgwpar2parvalue[] list_gwpar2parvalue_fkidgwparvalue
        {
            get
            {
                return _list_gwpar2parvalue_fkidgwparvalue.getValue(_list_gwpar2parvalue_fkidgwparvalue__initor);
            }
            set
            {
                _list_gwpar2parvalue_fkidgwparvalue.Value = value;
            }
        }
        /// <summary>
        /// Loader passed to the cache. It turns the native pointer array into wrappers and sets
        /// each element's _fkidgwparvalue back-reference to this instance. A link read here
        /// therefore points back at this object rather than at an unrelated wrapper.
        /// </summary>
        private Wgwpar2parvalue[] _list_gwpar2parvalue_fkidgwparvalue__initor()
        {
            return WbaseT<Wgwpar2parvalue>.CreateFromIntPtrArray(list_gwpar2parvalue_fkidgwparvalue_ptr_getter, x => { x._fkidgwparvalue.InitWith<Wgwparvalue>(this); });
        }
        private IntPtr list_gwpar2parvalue_fkidgwparvalue_ptr_getter(out int sz)
        {
            return get_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(Ptr, out sz);
        }
        /// <summary>
        /// Saves each linked element first, so every pointer handed over refers to an up-to-date
        /// native object. It then replaces the native list.
        /// </summary>
        private void _list_gwpar2parvalue_fkidgwparvalue__saver(Wgwpar2parvalue[] value)
        {
            if (value != null)
                foreach (var p in value)
                    p.save();
            // A null array is sent as a null pointer array with count 0. An array of three links
            // is sent as three raw handles with count 3.
            set_Wgwparvalue_list_gwpar2parvalue_fkidgwparvalue(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
            // DangerousGetHandle does not keep the handles alive on its own. KeepAlive keeps the
            // array, and so its elements, reachable until the native call has returned.
            GC.KeepAlive(value);
        }
        #endregion

        #region Readers

        /// <summary>
        /// Intentionally empty: this type has no lazily read scalar fields. It is called from both
        /// instance constructors.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_description", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_description(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwparvalue_description", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_description(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwparvalue_by_description", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_by_description", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);


        /// <summary>
        /// The getter receives a native pointer plus a byte length in len, and fromUTF8 decodes
        /// that many bytes. The setter marshals the string as UTF-8 and writes it immediately,
        /// without waiting for save().
        /// </summary>
        internal string description
        {
            get
            {
                int len;
                return get_Wgwparvalue_description(Ptr, out len).fromUTF8(len);
            }
            set
            {
                set_Wgwparvalue_description(Ptr, value);
            }
        }

        /// <summary>
        /// Asks native code for a single object matching the description. An invalid handle is not
        /// wrapped: remove_active is called on the base handle type and null is returned.
        /// </summary>
        internal static Wgwparvalue create_by_description(string data)
        {
            var ptr = construct_Wgwparvalue_by_description(data);
            if (ptr.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wgwparvalue(ptr);
        }

        /// <summary>
        /// Returns every match as an array. The lambda captures data and forwards the count that
        /// native code writes to sz.
        /// </summary>
        internal static Wgwparvalue[] get_by_description(string data)
        {
            return CreateFromIntPtrArray(sz => get_Wgwparvalue_by_description(data, out sz));
        }


        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_enabled", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwparvalue_enabled(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwparvalue_enabled", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_enabled(Wbase.WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwparvalue_by_enabled", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_enabled(int search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_by_enabled", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_enabled(int search_for, out int sz);


        /// <summary>
        /// Plain integer, written through immediately. The GetCorrespondingParameters methods below
        /// treat any nonzero value as enabled.
        /// </summary>
        internal int enabled
        {
            get
            {
                return get_Wgwparvalue_enabled(Ptr);
            }
            set
            {
                set_Wgwparvalue_enabled(Ptr, value);
            }
        }

        /// <summary>
        /// Same lookup pattern as create_by_description, keyed on the enabled integer. It yields
        /// null when native code returns an invalid handle.
        /// </summary>
        internal static Wgwparvalue create_by_enabled(int data)
        {
            var ptr = construct_Wgwparvalue_by_enabled(data);
            if (ptr.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wgwparvalue(ptr);
        }

        /// <summary>
        /// All objects whose enabled field equals data.
        /// </summary>
        internal static Wgwparvalue[] get_by_enabled(int data)
        {
            return CreateFromIntPtrArray(sz => get_Wgwparvalue_by_enabled(data, out sz));
        }


        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_kind", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwparvalue_kind(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwparvalue_kind", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_kind(Wbase.WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwparvalue_by_kind", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_kind(int search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_by_kind", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_kind(int search_for, out int sz);


        /// <summary>
        /// Integer field passed through to native code unchanged. Getter and setter each make one
        /// native call per access.
        /// </summary>
        internal int kind
        {
            get
            {
                return get_Wgwparvalue_kind(Ptr);
            }
            set
            {
                set_Wgwparvalue_kind(Ptr, value);
            }
        }

        /// <summary>
        /// Single-object lookup by kind. An invalid handle yields null after remove_active is
        /// called.
        /// </summary>
        internal static Wgwparvalue create_by_kind(int data)
        {
            var ptr = construct_Wgwparvalue_by_kind(data);
            if (ptr.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wgwparvalue(ptr);
        }

        /// <summary>
        /// All objects whose kind equals data.
        /// </summary>
        internal static Wgwparvalue[] get_by_kind(int data)
        {
            return CreateFromIntPtrArray(sz => get_Wgwparvalue_by_kind(data, out sz));
        }


        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_value", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_value(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwparvalue_value", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwparvalue_value(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwparvalue_by_value", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgwparvalueSafeHandle construct_Wgwparvalue_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwparvalue_by_value", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwparvalue_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);


        /// <summary>
        /// UTF-8 string decoded from a pointer and byte length, like description. This is the text
        /// that Name and ToString expose.
        /// </summary>
        internal string value
        {
            get
            {
                int len;
                return get_Wgwparvalue_value(Ptr, out len).fromUTF8(len);
            }
            set
            {
                set_Wgwparvalue_value(Ptr, value);
            }
        }

        /// <summary>
        /// Single-object lookup by value text. It yields null when native code returns an invalid
        /// handle.
        /// </summary>
        internal static Wgwparvalue create_by_value(string data)
        {
            var ptr = construct_Wgwparvalue_by_value(data);
            if (ptr.IsInvalid)
                SOLLAVEX.Configuration.Interop.Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wgwparvalue(ptr);
        }

        /// <summary>
        /// All objects whose value text matches data, built from the native pointer array.
        /// </summary>
        internal static Wgwparvalue[] get_by_value(string data)
        {
            return CreateFromIntPtrArray(sz => get_Wgwparvalue_by_value(data, out sz));
        }

        #endregion

        #region save, delete, reload, refresh

        /// <summary>
        /// Scalar setters already write through, so save only has work for the linked list. The
        /// flag is set before the list is saved, so a nested save() on this object during that work
        /// does nothing. The finally block restores the previous flag even if saving throws.
        /// </summary>
        internal override void save()
        {
            var oldProt = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _list_gwpar2parvalue_fkidgwparvalue.SaveNoReset(_list_gwpar2parvalue_fkidgwparvalue__saver);
                }
            }
            finally
            {
                update_recursion_protect = oldProt;
            }
        }

        /// <summary>
        /// Uses the same guard flag as save(). The list's loader is passed along with the saver, so
        /// deletelist can read links that have not been loaded yet.
        /// </summary>
        internal override void delete()
        {
            var oldProt = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    this.deletelist(_list_gwpar2parvalue_fkidgwparvalue, _list_gwpar2parvalue_fkidgwparvalue__saver, _list_gwpar2parvalue_fkidgwparvalue__initor);
                }
            }
            finally
            {
                update_recursion_protect = oldProt;
            }
        }

        /// <summary>
        /// Uses its own flag, separate from the one save and delete use. A reset can therefore
        /// still run while a save or delete is in progress on this object. disposeAll is forwarded
        /// to the list cache.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var oldProt = reset_recursion_protect;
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
                reset_recursion_protect = oldProt;
            }
        }
        #endregion

        /// <summary>
        /// Appends Name, which is the value property. For a value of "abc", the result is the base
        /// text followed by " - abc " with a trailing space.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " - " + Name + " ";
        }

        #region MacroExpander
        /// <summary>
        /// Reading the list triggers the lazy load if needed. Links with linktype 0 are kept only
        /// when the object they point back to has a nonzero enabled. For a loaded list, that
        /// back-reference is this object, so the enabled check keeps either all matching links or
        /// none. For links of types 0, 1, 2 and 0 on an enabled object, two parameters are
        /// returned, looked up by each link's fkidgwpar ID.
        /// </summary>
        public GatewayParameter[] GetCorrespondingParametersForSourceID()
        {
            return list_gwpar2parvalue_fkidgwparvalue.Where(x => x.linktype == 0 && x.fkidgwparvalue.enabled != 0).Select(x => PhoneSystem.CoreRoot.GetGatewayParameterById(x.fkidgwpar.ID)).ToArray();
        }

        /// <summary>
        /// Same filter as GetCorrespondingParametersForSourceID, but for linktype 2.
        /// </summary>
        public GatewayParameter[] GetCorrespondingParametersForInbound()
        {
            return list_gwpar2parvalue_fkidgwparvalue.Where(x => x.linktype == 2 && x.fkidgwparvalue.enabled != 0).Select(x => PhoneSystem.CoreRoot.GetGatewayParameterById(x.fkidgwpar.ID)).ToArray();
        }

        /// <summary>
        /// Same filter, but for linktype 1. Each call re-reads the cached list and performs one
        /// CoreRoot lookup per matching link.
        /// </summary>
        public GatewayParameter[] GetCorrespondingParametersForOutbound()
        {
            return list_gwpar2parvalue_fkidgwparvalue.Where(x => x.linktype == 1 && x.fkidgwparvalue.enabled != 0).Select(x => PhoneSystem.CoreRoot.GetGatewayParameterById(x.fkidgwpar.ID)).ToArray();
        }

        /// <summary>
        /// Read-only public view of the internal description property. Every read makes a native
        /// call.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// Returns the value property, not description, so Name and Description can differ.
        /// </summary>
        public string Name
        {
            get
            {
                return value;
            }
        }
        #endregion

    }
}
