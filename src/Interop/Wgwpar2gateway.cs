/*
 * Wraps a native gateway-parameter record that links a gateway, a gateway parameter and a
 * parameter value, and also holds a custom text and an integer type. The static constructor plugs
 * this type's native entry points into the generic WbaseT base, so the shared construct, load-all,
 * save, delete and reload logic runs against these functions. The three links are held in lazy
 * holders. Each is read from native through an initor on first access and written back through a
 * saver only when save() runs, while reset() clears them. The custom text and type go straight to
 * the native object on every read and write. Static lookups run a native query that returns a
 * pointer array and a count, which CreateFromIntPtrArray turns into wrapper objects.
 */
namespace SOLLAVEX.Configuration.Interop
{
    using System;
    using System.Runtime.InteropServices;
    
    internal class Wgwpar2gateway : WbaseT<Wgwpar2gateway>, SOLLAVEX.Configuration.GatewayParameterBinding, IOMSnapshot, System.IEquatable<object>
    {
        /// <summary>
        /// Lazy holder for the gateway link. The fkidgateway getter fills it through
        /// _fkidgateway__initor on first read, and save() writes it back through
        /// _fkidgateway__saver; the other two holders follow the same pattern for the parameter and
        /// its value.
        /// </summary>
        internal LazyEx<Wgateway> _fkidgateway;
        internal LazyEx<Wgwpar> _fkidgwpar;
        internal LazyEx<Wgwparvalue> _fkidgwparvalue;
        
        /// <summary>
        /// Every native entry point in this class uses the cdecl calling convention from the
        /// tcxpscom_native library; the static constructor hands the first group of them to the
        /// base class.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway(ParamListHolder original_data);
        
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway_by_ID", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway_by_ID(int ID);
        
        /// <summary>
        /// Returns a pointer to a native array of records and puts the element count in sz;
        /// ReleaseArray_Wgwpar2gateway is the matching release function registered with the base
        /// class.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_all", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2gateway_all(out int sz);
        
        [DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wgwpar2gateway(IntPtr add);
        
        [DllImport("tcxpscom_native", EntryPoint = "destruct_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wgwpar2gateway(IntPtr obj);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_ID", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwpar2gateway_ID(Wbase.WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", EntryPoint = "save_batch_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wgwpar2gateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        
        [DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wgwpar2gateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        
        [DllImport("tcxpscom_native", EntryPoint = "refresh_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wgwpar2gateway(Wbase.WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", EntryPoint = "reload_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwpar2gateway(Wbase.WbaseSafeHandle obj, int id);
        
        [DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wgwpar2gateway(ParamListHolder.TParamListSafeHandle updateResult);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wgwpar2gateway(ParamListHolder.TParamListSafeHandle updateResult);
        
        [DllImport("tcxpscom_native", EntryPoint = "reload_Wgwpar2gateway_from_batch", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgwpar2gateway_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_fkidgateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgateway.WgatewaySafeHandle get_Wgwpar2gateway_fkidgateway(Wbase.WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_fkidgateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2gateway_fkidgateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        
        /// <summary>
        /// Query by gateway ID; like the other get_..._by_ functions, it returns an array pointer
        /// with its length in sz, for use through a __get_array delegate.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_fkidgateway", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2gateway_by_fkidgateway(int ID, out int sz);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_fkidgwpar", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar.WgwparSafeHandle get_Wgwpar2gateway_fkidgwpar(Wbase.WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_fkidgwpar", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2gateway_fkidgwpar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_fkidgwpar", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2gateway_by_fkidgwpar(int ID, out int sz);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwparvalue.WgwparvalueSafeHandle get_Wgwpar2gateway_fkidgwparvalue(Wbase.WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2gateway_fkidgwparvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2gateway_by_fkidgwparvalue(int ID, out int sz);
        
        /// <summary>
        /// Returns a pointer to the text together with its length in sz, and the customvalue getter
        /// decodes that pair as UTF-8.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_customvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2gateway_customvalue(Wbase.WbaseSafeHandle obj, out int sz);
        
        /// <summary>
        /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the duration
        /// of the call.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_customvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2gateway_customvalue(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway_by_customvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway_by_customvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_customvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2gateway_by_customvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_paramtype", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wgwpar2gateway_paramtype(Wbase.WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_paramtype", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgwpar2gateway_paramtype(Wbase.WbaseSafeHandle obj, int data);
        
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway_by_paramtype", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway_by_paramtype(int search_for);
        
        [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_paramtype", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgwpar2gateway_by_paramtype(int search_for, out int sz);
        
        /// <summary>
        /// Binds each generic WbaseT&lt;Wgwpar2gateway&gt; operation slot to this type's native
        /// function, so base-class code such as loading all records or reloading from a batch
        /// result reaches the right native entry points.
        /// </summary>
        static Wgwpar2gateway()
        {
            WbaseT<Wgwpar2gateway>._construct = construct_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._construct_by_ID = construct_Wgwpar2gateway_by_ID;
            WbaseT<Wgwpar2gateway>._get_all = get_Wgwpar2gateway_all;
            WbaseT<Wgwpar2gateway>._release_ptr_array = ReleaseArray_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._destruct = destruct_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._get_ID = get_Wgwpar2gateway_ID;
            WbaseT<Wgwpar2gateway>._save_batch = save_batch_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._delete_batch = delete_batch_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._refresh = refresh_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._reload = reload_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._get_id_from_batch = get_id_from_batch_Wgwpar2gateway;
            WbaseT<Wgwpar2gateway>._reload_from_batch = reload_Wgwpar2gateway_from_batch;
            WbaseT<Wgwpar2gateway>._reload_batch = reload_batch_Wgwpar2gateway;
        }
        
        /// <summary>
        /// A null gateway is queried as ID 0. The lambda adapts the native call to the __get_array
        /// shape, returning the pointer and count, so CreateFromIntPtrArray can wrap each element.
        /// </summary>
        static internal Wgwpar2gateway[] get_by_fkidgateway(Wgateway data)
        {
            return WbaseT<Wgwpar2gateway>.CreateFromIntPtrArray(new WbaseT<Wgwpar2gateway>.__get_array((out int sz) => get_Wgwpar2gateway_by_fkidgateway(((data == null) ? 0 : data.ID), out sz)));
        }
        
        /// <summary>
        /// The getter loads the linked gateway from native only on the first read and then serves
        /// the cached value. The setter only updates the holder; the native record sees the change
        /// when save() runs the saver.
        /// </summary>
        internal Wgateway fkidgateway
        {
            get
            {
                return this._fkidgateway.getValue(_fkidgateway__initor);
            }
            set
            {
                this._fkidgateway.Value = value;
            }
        }
        
        /// <summary>
        /// Same query pattern as get_by_fkidgateway, keyed by the parameter's ID, with null mapped
        /// to 0.
        /// </summary>
        static internal Wgwpar2gateway[] get_by_fkidgwpar(Wgwpar data)
        {
            return WbaseT<Wgwpar2gateway>.CreateFromIntPtrArray(new WbaseT<Wgwpar2gateway>.__get_array((out int sz) => get_Wgwpar2gateway_by_fkidgwpar(((data == null) ? 0 : data.ID), out sz)));
        }
        
        internal Wgwpar fkidgwpar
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
        
        /// <summary>
        /// Deferred like the other links: reads load through _fkidgwparvalue__initor, and writes
        /// reach native only in save().
        /// </summary>
        internal Wgwparvalue fkidgwparvalue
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
        
        /// <summary>
        /// Same query pattern, keyed by the parameter value's ID, with null mapped to 0.
        /// </summary>
        static internal Wgwpar2gateway[] get_by_fkidgwparvalue(Wgwparvalue data)
        {
            return WbaseT<Wgwpar2gateway>.CreateFromIntPtrArray(new WbaseT<Wgwpar2gateway>.__get_array((out int sz) => get_Wgwpar2gateway_by_fkidgwparvalue(((data == null) ? 0 : data.ID), out sz)));
        }
        
        /// <summary>
        /// Unlike the three links, this text is not cached. Each get decodes a fresh UTF-8 copy
        /// from the pointer and length, and each set is written to the native object at once,
        /// without waiting for save().
        /// </summary>
        internal string customvalue
        {
            get
            {
                Int32 sz;
                IntPtr ptr = get_Wgwpar2gateway_customvalue(this.Ptr, out sz);
                return StringTOUTFExtention.fromUTF8(ptr, sz);
            }
            set
            {
                set_Wgwpar2gateway_customvalue(this.Ptr, value);
            }
        }
        
        /// <summary>
        /// Builds a native record for the given text. An invalid handle means no record, so
        /// remove_active is called and null is returned instead of a wrapper around a dead handle.
        /// </summary>
        static internal Wgwpar2gateway create_by_customvalue(string data)
        {
            Wgwpar2gatewaySafeHandle sh = construct_Wgwpar2gateway_by_customvalue(data);
            if (sh.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
                return null;
            }
            return new Wgwpar2gateway(sh);
        }
        
        /// <summary>
        /// Text is passed to the native search as UTF-8; the matches come back as a wrapped array.
        /// </summary>
        static internal Wgwpar2gateway[] get_by_customvalue(string data)
        {
            return WbaseT<Wgwpar2gateway>.CreateFromIntPtrArray(new WbaseT<Wgwpar2gateway>.__get_array((out int sz) => get_Wgwpar2gateway_by_customvalue(data, out sz)));
        }
        
        /// <summary>
        /// Plain integer field read and written directly on the native object on every access, with
        /// no lazy caching.
        /// </summary>
        internal int paramtype
        {
            get
            {
                return get_Wgwpar2gateway_paramtype(this.Ptr);
            }
            set
            {
                set_Wgwpar2gateway_paramtype(this.Ptr, value);
            }
        }
        
        /// <summary>
        /// Same invalid-handle rule as create_by_customvalue: on failure, remove_active is called
        /// and null is returned.
        /// </summary>
        static internal Wgwpar2gateway create_by_paramtype(int data)
        {
            Wgwpar2gatewaySafeHandle sh = construct_Wgwpar2gateway_by_paramtype(data);
            if (sh.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
                return null;
            }
            return new Wgwpar2gateway(sh);
        }
        
        /// <summary>
        /// Returns every record whose type equals the given integer.
        /// </summary>
        static internal Wgwpar2gateway[] get_by_paramtype(int data)
        {
            return WbaseT<Wgwpar2gateway>.CreateFromIntPtrArray(new WbaseT<Wgwpar2gateway>.__get_array((out int sz) => get_Wgwpar2gateway_by_paramtype(data, out sz)));
        }
        
        /// <summary>
        /// Runs on the first read of fkidgateway. An invalid handle from native means no gateway is
        /// linked, so the property reads as null rather than as a wrapper.
        /// </summary>
        private Wgateway _fkidgateway__initor()
        {
            Wgateway.WgatewaySafeHandle sh = get_Wgwpar2gateway_fkidgateway(this.Ptr);
            if (sh.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
                return null;
            }
            return new Wgateway(sh);
        }
        
        /// <summary>
        /// Same as the gateway initor, for the parameter link.
        /// </summary>
        private Wgwpar _fkidgwpar__initor()
        {
            Wgwpar.WgwparSafeHandle sh = get_Wgwpar2gateway_fkidgwpar(this.Ptr);
            if (sh.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
                return null;
            }
            return new Wgwpar(sh);
        }
        
        /// <summary>
        /// A null parameter is sent as WbaseT's InvalidHandleValue instead of a handle, so clearing
        /// the link in managed code is passed on to native as an invalid handle.
        /// </summary>
        private void _fkidgwpar__saver(Wgwpar value)
        {
            set_Wgwpar2gateway_fkidgwpar(this.Ptr, ((value == null) ? WbaseT<Wgwpar2gateway>.InvalidHandleValue : value.Ptr));
        }
        
        /// <summary>
        /// Same as the gateway initor, for the parameter-value link.
        /// </summary>
        private Wgwparvalue _fkidgwparvalue__initor()
        {
            Wgwparvalue.WgwparvalueSafeHandle sh = get_Wgwpar2gateway_fkidgwparvalue(this.Ptr);
            if (sh.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
                return null;
            }
            return new Wgwparvalue(sh);
        }
        
        /// <summary>
        /// Null is sent as InvalidHandleValue, as in the parameter saver.
        /// </summary>
        private void _fkidgwparvalue__saver(Wgwparvalue value)
        {
            set_Wgwpar2gateway_fkidgwparvalue(this.Ptr, ((value == null) ? WbaseT<Wgwpar2gateway>.InvalidHandleValue : value.Ptr));
        }
        
        /// <summary>
        /// Has no body here, but both constructors that take a handle or none still call it after
        /// the base constructor.
        /// </summary>
        private void InitLazyReaders()
        {
        }
        
        public Wgwpar2gateway() : 
                base()
        {
            InitLazyReaders();
        }
        
        /// <summary>
        /// Wraps a handle already obtained from native, as the create_by_ methods and lookups do.
        /// </summary>
        internal Wgwpar2gateway(Wgwpar2gatewaySafeHandle nativeObjPtr) : 
                base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        
        /// <summary>
        /// Asks native to construct a record from the given parameter list; CreateNew passes null
        /// here to get a fresh record.
        /// </summary>
        internal Wgwpar2gateway(ParamListHolder original_data) : 
                this(construct_Wgwpar2gateway(original_data))
        {
        }
        
        /// <summary>
        /// Writes the cached links to native in a fixed order: value, then parameter, then gateway.
        /// SaveNoReset hands each saver the cached value, and from its name keeps the cache filled.
        /// The flag makes a re-entrant save on this object while links are being written do
        /// nothing. Restoring the earlier flag value in finally, rather than false, keeps an outer
        /// save's guard in place, and also clears the guard if a saver throws.
        /// </summary>
        internal override void save()
        {
            bool wasRecursive = this.update_recursion_protect;
            try
            {
                if (false == this.update_recursion_protect)
                {
                    this.update_recursion_protect = true;
                    this._fkidgwparvalue.SaveNoReset(_fkidgwparvalue__saver);
                    this._fkidgwpar.SaveNoReset(_fkidgwpar__saver);
                    this._fkidgateway.SaveNoReset(_fkidgateway__saver);
                }
            }
            finally
            {
                this.update_recursion_protect = wasRecursive;
            }
        }
        
        /// <summary>
        /// Null is sent as InvalidHandleValue, as in the other savers.
        /// </summary>
        private void _fkidgateway__saver(Wgateway value)
        {
            set_Wgwpar2gateway_fkidgateway(this.Ptr, ((value == null) ? WbaseT<Wgwpar2gateway>.InvalidHandleValue : value.Ptr));
        }
        
        /// <summary>
        /// Clears the three lazy holders in the same order as save(), passing disposeAll through.
        /// The recursion guard works like the one in save(), with its own flag, so a reset nested
        /// in a save, or a save nested in a reset, is not blocked.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool wasRec = this.reset_recursion_protect;
            try
            {
                if (false == this.reset_recursion_protect)
                {
                    this.reset_recursion_protect = true;
                    this._fkidgwparvalue.Reset(disposeAll);
                    this._fkidgwpar.Reset(disposeAll);
                    this._fkidgateway.Reset(disposeAll);
                }
            }
            finally
            {
                this.reset_recursion_protect = wasRec;
            }
        }
        
        /// <summary>
        /// Starts a new record with only the gateway link set. That link stays in the lazy holder
        /// until save() writes it to native.
        /// </summary>
        static internal Wgwpar2gateway CreateNew(Wgateway owner)
        {
            Wgwpar2gateway ret = new Wgwpar2gateway((ParamListHolder)null);
            ret.fkidgateway = owner;
            return ret;
        }
        
        /// <summary>
        /// All three links are set in both branches, and the custom text is written only when it is
        /// not null. With a null custom, the record keeps whatever text the fresh native object
        /// holds. Because customvalue writes immediately while the links wait for save(), the text
        /// can reach native before the links do.
        /// </summary>
        static internal Wgwpar2gateway CreateNew(Wgateway owner, Wgwpar param, Wgwparvalue parametervalue, string custom)
        {
            if ((custom != null))
            {
                Wgwpar2gateway ret = new Wgwpar2gateway((ParamListHolder)null);
                ret.fkidgateway = owner;
                ret.fkidgwpar = param;
                ret.fkidgwparvalue = parametervalue;
                ret.customvalue = custom;
                return ret;
            }
            else
            {
                Wgwpar2gateway ret = new Wgwpar2gateway((ParamListHolder)null);
                ret.fkidgateway = owner;
                ret.fkidgwpar = param;
                ret.fkidgwparvalue = parametervalue;
                return ret;
            }
        }
        
        /// <summary>
        /// Public form of customvalue, so reads and writes go straight to the native object.
        /// </summary>
        public string Custom
        {
            get
            {
                return this.customvalue;
            }
            set
            {
                this.customvalue = value;
            }
        }
        
        /// <summary>
        /// The getter looks up the value by ID in CoreRoot, using 0 when no value is linked, and
        /// falls back to the lazily loaded Wgwparvalue if the lookup returns null. The setter casts
        /// to Wgwparvalue: null passes through, but a value of any other implementing type throws
        /// InvalidCastException. The assignment reaches native only on save().
        /// </summary>
        public SOLLAVEX.Configuration.GatewayParameterValue Value
        {
            get
            {
                SOLLAVEX.Configuration.GatewayParameterValue dbObj = SOLLAVEX.Configuration.PhoneSystem.CoreRoot.GetGatewayParameterValueById((((this.fkidgwparvalue)
                                != null)
                                ? this.fkidgwparvalue.ID
                                : 0));
                return (dbObj ?? this.fkidgwparvalue);
            }
            set
            {
                this.fkidgwparvalue = ((Wgwparvalue)(value));
            }
        }
        
        /// <summary>
        /// Same lookup-then-fallback as Value: a CoreRoot lookup by the parameter's ID, or 0, and
        /// then the lazily loaded Wgwpar. The setter casts to Wgwpar, so other implementations
        /// throw InvalidCastException.
        /// </summary>
        public SOLLAVEX.Configuration.GatewayParameter Param
        {
            get
            {
                SOLLAVEX.Configuration.GatewayParameter dbObj = SOLLAVEX.Configuration.PhoneSystem.CoreRoot.GetGatewayParameterById((((this.fkidgwpar)
                                != null)
                                ? this.fkidgwpar.ID
                                : 0));
                return (dbObj ?? this.fkidgwpar);
            }
            set
            {
                this.fkidgwpar = ((Wgwpar)(value));
            }
        }
        
        /// <summary>
        /// Handle type returned by the construct functions. The interop marshaller can create a
        /// SafeHandle through its private parameterless constructor when a native call returns one,
        /// so these constructors need no callers in this file.
        /// </summary>
        internal class Wgwpar2gatewaySafeHandle : TWbaseSafeHandle
        {
            private Wgwpar2gatewaySafeHandle() : 
                    base()
            {
            }
            
            private Wgwpar2gatewaySafeHandle(IntPtr ptr) : 
                    base(ptr)
            {
            }

        }
    }
}
