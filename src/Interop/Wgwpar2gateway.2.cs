/*
 * Wraps a native record that binds a gateway to a gateway parameter and a parameter value, and
 * adds a free-text custom value and an integer parameter type. All data access goes through
 * functions imported from tcxpscom_native. The static constructor passes the generic lifecycle
 * functions (construct, lookup, destruct, batch save/delete, refresh, reload) to the WbaseT base.
 * The three links are cached in LazyEx fields: a getter fills its cache through an initor that
 * reads the native handle, and save() writes each cached link back through a saver. The custom
 * value and parameter type skip any cache and read or write native memory on every access, and the
 * public Custom, Value and Param properties expose the binding through GatewayParameterBinding.
 */
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop;

internal class Wgwpar2gateway : WbaseT<Wgwpar2gateway>, GatewayParameterBinding, IOMSnapshot, System.IEquatable<object>
{
    /// <summary>
    /// Cache for the linked gateway: the getter fills it with _fkidgateway__initor, the setter
    /// replaces the cached value, and save() gives it to _fkidgateway__saver; reset() resets it.
    /// </summary>
    internal LazyEx<Wgateway> _fkidgateway;
    /// <summary>
    /// Cache for the linked parameter, with the same fill, save and reset path as _fkidgateway
    /// through the fkidgwpar initor and saver.
    /// </summary>
    internal LazyEx<Wgwpar> _fkidgwpar;
    /// <summary>
    /// Cache for the linked parameter value, filled, saved and reset the same way through the
    /// fkidgwparvalue initor and saver.
    /// </summary>
    internal LazyEx<Wgwparvalue> _fkidgwparvalue;

    /// <summary>
    /// Each import uses the Cdecl calling convention, and instance functions take the object as a
    /// Wbase.WbaseSafeHandle. Imports with an out int sz parameter return a native pointer array
    /// plus its element count, which CreateFromIntPtrArray turns into wrapper objects.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway(ParamListHolder original_data);
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway_by_ID", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway_by_ID(int ID);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_all", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Wgwpar2gateway_all(out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wgwpar2gateway(nint @add);
    [DllImport("tcxpscom_native", EntryPoint = "destruct_Wgwpar2gateway", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Wgwpar2gateway(nint obj);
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
    /// <summary>
    /// The link getters return typed safe handles; an invalid handle means the native record has no
    /// such link.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_fkidgateway", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgateway.WgatewaySafeHandle get_Wgwpar2gateway_fkidgateway(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_fkidgateway", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wgwpar2gateway_fkidgateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_fkidgateway", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Wgwpar2gateway_by_fkidgateway(int ID, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_fkidgwpar", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgwpar.WgwparSafeHandle get_Wgwpar2gateway_fkidgwpar(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_fkidgwpar", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wgwpar2gateway_fkidgwpar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_fkidgwpar", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Wgwpar2gateway_by_fkidgwpar(int ID, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgwparvalue.WgwparvalueSafeHandle get_Wgwpar2gateway_fkidgwparvalue(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wgwpar2gateway_fkidgwparvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_fkidgwparvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Wgwpar2gateway_by_fkidgwparvalue(int ID, out int sz);
    /// <summary>
    /// Returns a pointer to UTF-8 bytes and their length in sz rather than a managed string, so the
    /// caller decodes it with the given length.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_customvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Wgwpar2gateway_customvalue(Wbase.WbaseSafeHandle obj, out int sz);
    /// <summary>
    /// The managed string is marshalled as a UTF-8 C string for both the setter and the
    /// custom-value searches.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_customvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wgwpar2gateway_customvalue(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway_by_customvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway_by_customvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_customvalue", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Wgwpar2gateway_by_customvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_paramtype", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wgwpar2gateway_paramtype(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wgwpar2gateway_paramtype", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wgwpar2gateway_paramtype(Wbase.WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wgwpar2gateway_by_paramtype", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wgwpar2gatewaySafeHandle construct_Wgwpar2gateway_by_paramtype(int search_for);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wgwpar2gateway_by_paramtype", CallingConvention = CallingConvention.Cdecl)]
    private static extern nint get_Wgwpar2gateway_by_paramtype(int search_for, out int sz);

    /// <summary>
    /// The base class invokes these delegates for creation, listing, releasing arrays, destruction,
    /// ID reads, batch operations and reloads, so every slot is filled before any instance exists.
    /// </summary>
    static Wgwpar2gateway()
    {
        _construct = construct_Wgwpar2gateway;
        _construct_by_ID = construct_Wgwpar2gateway_by_ID;
        _get_all = get_Wgwpar2gateway_all;
        _release_ptr_array = ReleaseArray_Wgwpar2gateway;
        _destruct = destruct_Wgwpar2gateway;
        _get_ID = get_Wgwpar2gateway_ID;
        _save_batch = save_batch_Wgwpar2gateway;
        _delete_batch = delete_batch_Wgwpar2gateway;
        _refresh = refresh_Wgwpar2gateway;
        _reload = reload_Wgwpar2gateway;
        _get_id_from_batch = get_id_from_batch_Wgwpar2gateway;
        _reload_from_batch = reload_Wgwpar2gateway_from_batch;
        _reload_batch = reload_batch_Wgwpar2gateway;
    }

    public Wgwpar2gateway()
    {
        InitLazyReaders();
    }

    /// <summary>
    /// Takes over an existing native handle, cast to the base handle type the imports expect.
    /// </summary>
    internal Wgwpar2gateway(Wgwpar2gatewaySafeHandle nativeObjPtr) : base((Wbase.WbaseSafeHandle)nativeObjPtr)
    {
        InitLazyReaders();
    }

    /// <summary>
    /// Creates a fresh native object from original_data and then wraps the returned handle through
    /// the handle constructor.
    /// </summary>
    internal Wgwpar2gateway(ParamListHolder original_data) : this(construct_Wgwpar2gateway(original_data))
    {
    }

    internal Wgateway fkidgateway
    {
        // The first read pulls the gateway from native code through the initor; later reads return
        // the cached wrapper.
        get { return _fkidgateway.getValue(_fkidgateway__initor); }
        set { _fkidgateway.Value = value; }
    }

    /// <summary>
    /// Lists bindings for a gateway by its ID; a null gateway sends ID 0 to the native lookup. The
    /// lambda lets CreateFromIntPtrArray receive both the pointer array and its count.
    /// </summary>
    internal static Wgwpar2gateway[] get_by_fkidgateway(Wgateway data)
    {
        return CreateFromIntPtrArray((out int sz) => get_Wgwpar2gateway_by_fkidgateway(data?.ID ?? 0, out sz));
    }

    internal Wgwpar fkidgwpar
    {
        get { return _fkidgwpar.getValue(_fkidgwpar__initor); }
        set { _fkidgwpar.Value = value; }
    }

    /// <summary>
    /// Lists bindings for a parameter; a null parameter is sent as ID 0.
    /// </summary>
    internal static Wgwpar2gateway[] get_by_fkidgwpar(Wgwpar data)
    {
        return CreateFromIntPtrArray((out int sz) => get_Wgwpar2gateway_by_fkidgwpar(data?.ID ?? 0, out sz));
    }

    internal Wgwparvalue fkidgwparvalue
    {
        get { return _fkidgwparvalue.getValue(_fkidgwparvalue__initor); }
        set { _fkidgwparvalue.Value = value; }
    }

    /// <summary>
    /// Lists bindings for a parameter value; a null value is sent as ID 0.
    /// </summary>
    internal static Wgwpar2gateway[] get_by_fkidgwparvalue(Wgwparvalue data)
    {
        return CreateFromIntPtrArray((out int sz) => get_Wgwpar2gateway_by_fkidgwparvalue(data?.ID ?? 0, out sz));
    }

    internal string customvalue
    {
        // C# evaluates arguments left to right, so the out variable size is already set by the
        // native call when fromUTF8 receives it.
        get { return StringTOUTFExtention.fromUTF8(get_Wgwpar2gateway_customvalue(Ptr, out int size), size); }
        // Writes straight into the native object; save() does not handle this field.
        set { set_Wgwpar2gateway_customvalue(Ptr, value); }
    }

    /// <summary>
    /// Builds a wrapper around the native object found by custom value. An invalid handle leads to
    /// remove_active and a null result, so callers must check for null.
    /// </summary>
    internal static Wgwpar2gateway create_by_customvalue(string data)
    {
        var handle = construct_Wgwpar2gateway_by_customvalue(data);
        if (handle.IsInvalid)
            Wbase.WbaseSafeHandle.remove_active();
        if (handle.IsInvalid)
            return null;
        return new Wgwpar2gateway(handle);
    }

    /// <summary>
    /// Returns every binding whose custom value matches data, converted through
    /// CreateFromIntPtrArray.
    /// </summary>
    internal static Wgwpar2gateway[] get_by_customvalue(string data)
    {
        return CreateFromIntPtrArray((out int sz) => get_Wgwpar2gateway_by_customvalue(data, out sz));
    }

    internal int paramtype
    {
        // Both accessors call native code on every use, with no managed cache.
        get { return get_Wgwpar2gateway_paramtype(Ptr); }
        set { set_Wgwpar2gateway_paramtype(Ptr, value); }
    }

    /// <summary>
    /// Same null-on-invalid-handle pattern as create_by_customvalue, searching by parameter type.
    /// </summary>
    internal static Wgwpar2gateway create_by_paramtype(int data)
    {
        var handle = construct_Wgwpar2gateway_by_paramtype(data);
        if (handle.IsInvalid)
            Wbase.WbaseSafeHandle.remove_active();
        if (handle.IsInvalid)
            return null;
        return new Wgwpar2gateway(handle);
    }

    internal static Wgwpar2gateway[] get_by_paramtype(int data)
    {
        return CreateFromIntPtrArray((out int sz) => get_Wgwpar2gateway_by_paramtype(data, out sz));
    }

    /// <summary>
    /// On an invalid handle it calls remove_active and returns null, so a record with no gateway
    /// reads as a null fkidgateway.
    /// </summary>
    private Wgateway _fkidgateway__initor()
    {
        var handle = get_Wgwpar2gateway_fkidgateway(Ptr);
        if (handle.IsInvalid)
            Wbase.WbaseSafeHandle.remove_active();
        if (handle.IsInvalid)
            return null;
        return new Wgateway(handle);
    }

    private void _fkidgateway__saver(Wgateway value)
    {
        // A null gateway is sent as Wbase.InvalidHandleValue, which clears the link on the native
        // side instead of passing a null handle.
        set_Wgwpar2gateway_fkidgateway(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
    }

    /// <summary>
    /// Reads the native parameter link. An invalid handle gives null after remove_active.
    /// </summary>
    private Wgwpar _fkidgwpar__initor()
    {
        var handle = get_Wgwpar2gateway_fkidgwpar(Ptr);
        if (handle.IsInvalid)
            Wbase.WbaseSafeHandle.remove_active();
        if (handle.IsInvalid)
            return null;
        return new Wgwpar(handle);
    }

    private void _fkidgwpar__saver(Wgwpar value)
    {
        // A null parameter is written as Wbase.InvalidHandleValue.
        set_Wgwpar2gateway_fkidgwpar(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
    }

    /// <summary>
    /// Reads the native parameter-value link. An invalid handle gives null after remove_active.
    /// </summary>
    private Wgwparvalue _fkidgwparvalue__initor()
    {
        var handle = get_Wgwpar2gateway_fkidgwparvalue(Ptr);
        if (handle.IsInvalid)
            Wbase.WbaseSafeHandle.remove_active();
        if (handle.IsInvalid)
            return null;
        return new Wgwparvalue(handle);
    }

    private void _fkidgwparvalue__saver(Wgwparvalue value)
    {
        // A null parameter value is written as Wbase.InvalidHandleValue.
        set_Wgwpar2gateway_fkidgwparvalue(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
    }

    private void InitLazyReaders()
    {
    }

    /// <summary>
    /// Writes only the three cached links back to native code. The custom value and parameter type
    /// were already written by their setters.
    /// </summary>
    internal override void save()
    {
        // The earlier flag is saved so that a nested save() on this object during the writes finds
        // the flag set and returns at once. The finally block restores the flag even if a saver
        // throws.
        bool wasProtected = update_recursion_protect;
        try
        {
            if (!update_recursion_protect)
            {
                update_recursion_protect = true;
                // SaveNoReset suggests the cached wrappers stay in place after they are written.
                // The order is parameter value, then parameter, then gateway.
                _fkidgwparvalue.SaveNoReset(_fkidgwparvalue__saver);
                _fkidgwpar.SaveNoReset(_fkidgwpar__saver);
                _fkidgateway.SaveNoReset(_fkidgateway__saver);
            }
        }
        finally
        {
            update_recursion_protect = wasProtected;
        }
    }

    internal override void reset(bool disposeAll = false)
    {
        // Uses the same re-entry guard as save(), with a separate flag, so a save and a reset can
        // nest without blocking each other.
        bool wasProtected = reset_recursion_protect;
        try
        {
            if (!reset_recursion_protect)
            {
                reset_recursion_protect = true;
                // disposeAll is passed unchanged to each of the three caches.
                _fkidgwparvalue.Reset(disposeAll);
                _fkidgwpar.Reset(disposeAll);
                _fkidgateway.Reset(disposeAll);
            }
        }
        finally
        {
            reset_recursion_protect = wasProtected;
        }
    }

    internal static Wgwpar2gateway CreateNew(Wgateway owner)
    {
        // The cast to ParamListHolder selects the constructor that creates a native object,
        // because a bare null would also fit the safe-handle overload. The object initializer sets
        // the gateway after construction, so it sits in the cache until save().
        return new Wgwpar2gateway((ParamListHolder)null) { fkidgateway = owner };
    }

    internal static Wgwpar2gateway CreateNew(Wgateway owner, Wgwpar param, Wgwparvalue parametervalue, string custom)
    {
        // When custom is null the customvalue setter is never called, so the native custom value
        // is left as the constructor made it instead of receiving a null string.
        if (custom != null)
            return new Wgwpar2gateway((ParamListHolder)null) { fkidgateway = owner, fkidgwpar = param, fkidgwparvalue = parametervalue, customvalue = custom };
        return new Wgwpar2gateway((ParamListHolder)null) { fkidgateway = owner, fkidgwpar = param, fkidgwparvalue = parametervalue };
    }

    public string Custom
    {
        get { return customvalue; }
        set { customvalue = value; }
    }

    public GatewayParameterValue Value
    {
        // Looks up the shared instance by the linked value's ID, using 0 when there is no link,
        // and falls back to the wrapper itself (possibly null) when the lookup returns null.
        get { return PhoneSystem.CoreRoot.GetGatewayParameterValueById(fkidgwparvalue?.ID ?? 0) ?? fkidgwparvalue; }
        // A direct cast, so a non-null GatewayParameterValue that is not a Wgwparvalue throws
        // InvalidCastException; null is stored as is.
        set { fkidgwparvalue = (Wgwparvalue)value; }
    }

    public GatewayParameter Param
    {
        // Same lookup as Value: the shared instance by ID, otherwise the cached wrapper.
        get { return PhoneSystem.CoreRoot.GetGatewayParameterById(fkidgwpar?.ID ?? 0) ?? fkidgwpar; }
        // A direct cast, so a non-null GatewayParameter that is not a Wgwpar throws
        // InvalidCastException.
        set { fkidgwpar = (Wgwpar)value; }
    }

    /// <summary>
    /// Typed handle returned by the construct imports, so the marshaller can create it from a raw
    /// pointer.
    /// </summary>
    internal class Wgwpar2gatewaySafeHandle : TWbaseSafeHandle
    {
        /// <summary>
        /// The marshaller creates return-value safe handles through a parameterless constructor,
        /// which may be private.
        /// </summary>
        private Wgwpar2gatewaySafeHandle()
        {
        }

        private Wgwpar2gatewaySafeHandle(nint ptr) : base(ptr)
        {
        }
    }
}
