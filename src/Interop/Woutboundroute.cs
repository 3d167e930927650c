/*
 * Wraps one outbound-route record held by a native configuration library and exposes its gateway,
 * owning outbound rule, strip count, prepend, append and caller-ID override. String and strip
 * settings go straight to native getters and setters on every access, while the gateway and rule
 * links sit in lazy holders that fetch through the initor methods and reach native code through
 * the saver methods when save runs. The static constructor hands the native entry points to
 * delegate fields the base type uses for construction, loading, batch save and delete, and
 * release. Static create_by_ and get_by_ methods find routes by a single setting, and public
 * properties adapt the internal ones to OutboundRoute.
 */
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Holds a native handle through the base type; each internal property here reads or writes the
    /// native record through that handle, Ptr.
    /// </summary>
    internal class Woutboundroute : WbaseT<Woutboundroute>, OutboundRoute
    {
        /// <summary>
        /// A read asks the holder, which is given _fkidgateway__initor to fetch the link; a set
        /// only stores into the holder, so native code sees the new gateway once save passes
        /// _fkidgateway__saver to it.
        /// </summary>
        internal Wgateway fkidgateway { get => _fkidgateway.getValue(_fkidgateway__initor); set => _fkidgateway.Value = value; }
        /// <summary>
        /// Shared by the property above, save and reset, so pending changes and cached values live
        /// here, not in native code.
        /// </summary>
        internal LazyEx<Wgateway> _fkidgateway;

        /// <summary>
        /// Typed handle so native constructors can return it directly; the marshaller creates it
        /// through the private parameterless constructor.
        /// </summary>
        internal class WoutboundrouteSafeHandle : WbaseT<Woutboundroute>.TWbaseSafeHandle
        {
            private WoutboundrouteSafeHandle() : base() {}
            private WoutboundrouteSafeHandle(nint ptr): base(ptr) {}
        }
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute(ParamListHolder original_data);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_ID(int ID);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_all(out int sz);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Woutboundroute(nint add);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Woutboundroute(nint obj);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Woutboundroute_ID(WbaseSafeHandle obj);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Woutboundroute(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Woutboundroute(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Woutboundroute(WbaseSafeHandle obj);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Woutboundroute(WbaseSafeHandle obj, int id);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Woutboundroute(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Woutboundroute(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Woutboundroute_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgateway.WgatewaySafeHandle get_Woutboundroute_fkidgateway(WbaseSafeHandle obj);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_fkidgateway(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_by_fkidgateway(int ID, out int sz);
        internal Woutboundrule fkidoutboundrule { get => _fkidoutboundrule.getValue(_fkidoutboundrule__initor); set => _fkidoutboundrule.Value = value; }
        internal LazyEx<Woutboundrule> _fkidoutboundrule;

        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern Woutboundrule.WoutboundruleSafeHandle get_Woutboundroute_fkidoutboundrule(WbaseSafeHandle obj);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_fkidoutboundrule(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_by_fkidoutboundrule(int ID, out int sz);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_append(WbaseSafeHandle obj, out int sz);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_append(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_append([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_by_append([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_overridecallerid(WbaseSafeHandle obj, out int sz);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_overridecallerid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_overridecallerid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_by_overridecallerid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_prepend(WbaseSafeHandle obj, out int sz);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_prepend(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_prepend([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_by_prepend([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        /// <summary>
        /// Bounds for the strip count; strip and StripDigits pass values on without checking them.
        /// </summary>
        public const ushort MinStripDigits = 0;
        public const ushort MaxStripDigits = 9;

        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Woutboundroute_strip(WbaseSafeHandle obj);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_strip(WbaseSafeHandle obj, int data);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_strip(int search_for);
        [DllImport(StaticData.ComLibName, CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Woutboundroute_by_strip(int search_for, out int sz);
        
        /// <summary>
        /// Runs once per type before first use, binding this record's native functions into the
        /// base delegates so shared base logic calls the right entry points.
        /// </summary>
        static Woutboundroute()
        {
            _construct = new __construct(construct_Woutboundroute);
            _construct_by_ID = new __construct_by_ID(construct_Woutboundroute_by_ID);
            _get_all = new __get_array(get_Woutboundroute_all);
            _release_ptr_array = new __release_ptr_array(ReleaseArray_Woutboundroute);
            _destruct = new __destruct(destruct_Woutboundroute);
            _get_ID = new __get_ID(get_Woutboundroute_ID);
            _save_batch = new __save_batch(save_batch_Woutboundroute);
            _delete_batch = new __delete_batch(delete_batch_Woutboundroute);
            _refresh = new __refresh(refresh_Woutboundroute);
            _reload = new __reload(reload_Woutboundroute);
            _get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Woutboundroute);
            _reload_from_batch = new __reload_from_batch(reload_Woutboundroute_from_batch);
            _reload_batch = new __reload_batch(reload_batch_Woutboundroute);
        }

        /// <summary>
        /// Creates a wrapper through the base default constructor; the native record it refers to
        /// is decided there.
        /// </summary>
        public Woutboundroute() : base()
        {
            InitLazyReaders();
        }

        internal Woutboundroute(WoutboundrouteSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds a native record from a parameter list; CreateNew passes null here.
        /// </summary>
        internal Woutboundroute(ParamListHolder original_data) : this(construct_Woutboundroute(original_data))
        {
		}

        /// <summary>
        /// Returns null, after calling remove_active, when native code gives an invalid handle, so
        /// an unset link reads as null and not as a wrapper around a dead handle.
        /// </summary>
        private Wgateway _fkidgateway__initor()
	    {
		    Wgateway.WgatewaySafeHandle res = get_Woutboundroute_fkidgateway(Ptr);
		    if ( res.IsInvalid ) WbaseSafeHandle.remove_active();
		    if ( res.IsInvalid ) return null;
		    return new Wgateway(res);
	    }

	    private void _fkidgateway__saver(Wgateway value)
	    {	
		// A null gateway is sent as InvalidHandleValue, which clears the link in the native
		// record.
		set_Woutboundroute_fkidgateway(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
	    }
	    private Woutboundrule _fkidoutboundrule__initor()
	    {
		    // Same pattern as the gateway initor: an invalid handle yields remove_active and then
		    // null.
		    Woutboundrule.WoutboundruleSafeHandle res = get_Woutboundroute_fkidoutboundrule(Ptr);
		    if ( res.IsInvalid ) WbaseSafeHandle.remove_active();
		    if ( res.IsInvalid ) return null;
		    return new Woutboundrule(res);
	    }

	    private void _fkidoutboundrule__saver(Woutboundrule value)
	    {	
		// Null maps to InvalidHandleValue, so assigning null and saving unlinks the route from its
		// rule.
		set_Woutboundroute_fkidoutboundrule(Ptr, (value == null) ? InvalidHandleValue : value.Ptr);
	    }

        internal static Woutboundroute[] get_by_fkidgateway(Wgateway data)
        {
           // A null gateway searches with ID 0; CreateFromIntPtrArray supplies sz to the lambda
           // and turns the returned pointer array into wrappers.
           return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_fkidgateway(data?.ID ?? 0, out sz) );
        }

        internal static Woutboundroute[] get_by_fkidoutboundrule(Woutboundrule data)
        {
           // Null rule likewise searches with ID 0.
           return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_fkidoutboundrule(data?.ID ?? 0, out sz) );
        }

        /// <summary>
        /// Not cached: every get decodes a fresh native string and every set writes through at
        /// once, unlike the two links.
        /// </summary>
        internal string append
        {
            get
            {
                int size;
                return StringTOUTFExtention.fromUTF8(get_Woutboundroute_append(Ptr, out size), size); 
            }
            set
            {
                set_Woutboundroute_append(Ptr, value);
            }
        }

        /// <summary>
        /// Returns null when native code gives back an invalid handle, calling remove_active first;
        /// otherwise wraps the handle it got.
        /// </summary>
        internal static Woutboundroute create_by_append(string data)
        {
            var createdObj = construct_Woutboundroute_by_append(data);
            if( createdObj.IsInvalid ) WbaseSafeHandle.remove_active();
            if ( createdObj.IsInvalid ) return null;
            return new Woutboundroute(createdObj);
        }

        internal static Woutboundroute[] get_by_append(string data)
        {
           // Returns every route whose append value equals data, built from the native pointer
           // array.
           return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_append(data, out sz) );
        }

        /// <summary>
        /// Caller ID sent on calls using this route; read and written directly like append.
        /// </summary>
        internal string overridecallerid
        {
            get
            {
                int size;
                return StringTOUTFExtention.fromUTF8(get_Woutboundroute_overridecallerid(Ptr, out size), size); 
            }
            set
            {
                set_Woutboundroute_overridecallerid(Ptr, value);
            }
        }

        /// <summary>
        /// Same null-on-invalid-handle rule as create_by_append.
        /// </summary>
        internal static Woutboundroute create_by_overridecallerid(string data)
        {
            var createdObj = construct_Woutboundroute_by_overridecallerid(data);
            if( createdObj.IsInvalid ) WbaseSafeHandle.remove_active();
            if ( createdObj.IsInvalid ) return null;
            return new Woutboundroute(createdObj);
        }

        internal static Woutboundroute[] get_by_overridecallerid(string data)
        {
           return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_overridecallerid(data, out sz) );
        }

        /// <summary>
        /// Digits put in front of the dialled number; read and written directly.
        /// </summary>
        internal string prepend
        {
            get
            {
                int size;
                return StringTOUTFExtention.fromUTF8(get_Woutboundroute_prepend(Ptr, out size), size); 
            }
            set
            {
                set_Woutboundroute_prepend(Ptr, value);
            }
        }

        /// <summary>
        /// Same null-on-invalid-handle rule as create_by_append.
        /// </summary>
        internal static Woutboundroute create_by_prepend(string data)
        {
            var createdObj = construct_Woutboundroute_by_prepend(data);
            if( createdObj.IsInvalid ) WbaseSafeHandle.remove_active();
            if ( createdObj.IsInvalid ) return null;
            return new Woutboundroute(createdObj);
        }

        internal static Woutboundroute[] get_by_prepend(string data)
        {
           return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_prepend(data, out sz) );
        }

        /// <summary>
        /// Number of leading digits removed; an int here, narrowed by StripDigits for the public
        /// interface.
        /// </summary>
        internal int strip
        {
            get
            {
                return get_Woutboundroute_strip(Ptr); 
            }
            set
            {
                set_Woutboundroute_strip(Ptr, value);
            }
        }

        /// <summary>
        /// Same null-on-invalid-handle rule as create_by_append.
        /// </summary>
        internal static Woutboundroute create_by_strip(int data)
        {
            var createdObj = construct_Woutboundroute_by_strip(data);
            if( createdObj.IsInvalid ) WbaseSafeHandle.remove_active();
            if ( createdObj.IsInvalid ) return null;
            return new Woutboundroute(createdObj);
        }

        internal static Woutboundroute[] get_by_strip(int data)
        {
           return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_strip(data, out sz) );
        }
        /// <summary>
        /// Called by both wrapping constructors.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Pushes pending link changes to native code, the rule first and then the gateway. While
        /// update_recursion_protect is set a re-entrant call returns at once, and finally restores
        /// the earlier value even if a saver throws, so a failed save does not leave later saves
        /// blocked.
        /// </summary>
        internal override void save()
        {
            bool previous = update_recursion_protect;
            try
            {
                if ( update_recursion_protect ) return;
                update_recursion_protect = true;
                // SaveNoReset receives the saver, so holding a value does not touch native code
                // until this point.
                _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
	        _fkidgateway.SaveNoReset(_fkidgateway__saver);
            }
            finally
            {
                update_recursion_protect = previous;
            }
        }

        /// <summary>
        /// Clears both link holders with the same guard pattern as save; disposeAll is passed
        /// through unchanged to each holder.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool previous = reset_recursion_protect;
            try
            {
                if ( reset_recursion_protect ) return;
                reset_recursion_protect = true;
                _fkidoutboundrule.Reset(disposeAll);
	        _fkidgateway.Reset(disposeAll);
            }
            finally
            {
                reset_recursion_protect = previous;
            }
        }

        /// <summary>
        /// Creates a native record from a null parameter list and links it to owner; the link stays
        /// in the holder until save writes it through _fkidoutboundrule__saver.
        /// </summary>
        internal static Woutboundroute CreateNew(Woutboundrule owner)
        {
            return new Woutboundroute(original_data: null) { fkidoutboundrule = owner };
        }

        /// <summary>
        /// For example, strip 2, prepend "9" and no gateway yields the base text followed by ": -
        /// - Strip=2 - Prepend=9 - Append= - OverrideCID=", with blanks for null values.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: - {Gateway?.Name} - Strip={StripDigits} - Prepend={Prepend} - Append={Append} - OverrideCID={CallerID}";
        }

        /// <summary>
        /// These three forward to the internal native-backed properties, so each access is a native
        /// call.
        /// </summary>
        public string CallerID { get => overridecallerid; set => overridecallerid = value; }
        public string Append { get => append; set => append = value; }
        public string Prepend { get => prepend; set => prepend = value; }

        /// <summary>
        /// The getter casts the native int to byte, so strip 3 reads as 3; the setter widens the
        /// byte back to int.
        /// </summary>
        public byte StripDigits { get => (byte)strip; set => strip = value; }

        /// <summary>
        /// The getter builds the public entity from the cached link through Wgateway.BuildEntity;
        /// the setter casts to INativeGateway, so a gateway of any other type throws
        /// InvalidCastException, while null stores a null link that save turns into
        /// InvalidHandleValue.
        /// </summary>
        public Gateway Gateway { get => Wgateway.BuildEntity(fkidgateway); set => fkidgateway = ((INativeGateway)value)?.fkidgateway; }
    }
}
