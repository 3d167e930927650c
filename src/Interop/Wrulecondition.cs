/*
 * Wraps native rule-condition records so they can be read, edited, looked up and shown as text.
 * The static constructor gives the generic base this type's native entry points for building,
 * fetching, saving, deleting and reloading records. Each instance holds a native handle, and its
 * properties pass `this.Ptr` straight to the matching native getter or setter. The `create_by_*`
 * and `get_by_*` methods look records up by a field value, returning one wrapper (or null) or an
 * array. The `RuleCondition` members turn the raw integers into flags, a type and text.
 */
namespace SOLLAVEX.Configuration.Interop;

internal class Wrulecondition : WbaseT<Wrulecondition>, RuleCondition
{
    #region Interfaces
    /// <summary>
    /// All imports use Cdecl against the same native library. Calls on an existing record take
    /// `WbaseSafeHandle`, while constructor calls return `WruleconditionSafeHandle`, so the
    /// marshaler creates the typed handle directly.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WruleconditionSafeHandle construct_Wrulecondition(ParamListHolder original_data);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WruleconditionSafeHandle construct_Wrulecondition_by_ID(int ID);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrulecondition_all(out int sz);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wrulecondition(System.IntPtr add);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void destruct_Wrulecondition(System.IntPtr obj);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wrulecondition_ID(WbaseSafeHandle obj);
    /// <summary>
    /// Uses default `bool` marshaling, which reads a 4-byte Win32 BOOL, so any non-zero native
    /// result counts as true.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool save_batch_Wrulecondition(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wrulecondition(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool refresh_Wrulecondition(WbaseSafeHandle obj);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool reload_Wrulecondition(WbaseSafeHandle obj, int id);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wrulecondition(ParamListHolder.TParamListSafeHandle updateResult);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wrulecondition(ParamListHolder.TParamListSafeHandle updateResult);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool reload_Wrulecondition_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrulecondition_description(WbaseSafeHandle obj, out int sz);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wrulecondition_description(WbaseSafeHandle obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WruleconditionSafeHandle construct_Wrulecondition_by_description([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrulecondition_by_description([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wrulecondition_extensionrules(WbaseSafeHandle obj);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wrulecondition_extensionrules(WbaseSafeHandle obj, int data);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WruleconditionSafeHandle construct_Wrulecondition_by_extensionrules(int search_for);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrulecondition_by_extensionrules(int search_for, out int sz);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wrulecondition_inboundrules(WbaseSafeHandle obj);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wrulecondition_inboundrules(WbaseSafeHandle obj, int data);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WruleconditionSafeHandle construct_Wrulecondition_by_inboundrules(int search_for);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrulecondition_by_inboundrules(int search_for, out int sz);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int get_Wrulecondition_priority(WbaseSafeHandle obj);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void set_Wrulecondition_priority(WbaseSafeHandle obj, int data);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern WruleconditionSafeHandle construct_Wrulecondition_by_priority(int search_for);
    [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr get_Wrulecondition_by_priority(int search_for, out int sz);
    #endregion
    /// <summary>
    /// Runs once, before first use of the type, and stores the P/Invoke methods in static hooks
    /// declared by `WbaseT&lt;Wrulecondition&gt;`. Because the base is generic over this class,
    /// each entity type gets its own set of hooks and does not overwrite another's.
    /// </summary>
    static Wrulecondition()
    {
        _construct = construct_Wrulecondition;
        _construct_by_ID = construct_Wrulecondition_by_ID;
        _get_all = get_Wrulecondition_all;
        _release_ptr_array = ReleaseArray_Wrulecondition;
        _destruct = destruct_Wrulecondition;
        _get_ID = get_Wrulecondition_ID;
        _save_batch = save_batch_Wrulecondition;
        _delete_batch = delete_batch_Wrulecondition;
        _refresh = refresh_Wrulecondition;
        _reload = reload_Wrulecondition;
        _get_id_from_batch = get_id_from_batch_Wrulecondition;
        _reload_from_batch = reload_Wrulecondition_from_batch;
        _reload_batch = reload_batch_Wrulecondition;
    }

    /// <summary>
    /// Typed handle so constructor imports return a distinct handle type. Release behaviour comes
    /// from `TWbaseSafeHandle`.
    /// </summary>
    internal class WruleconditionSafeHandle : TWbaseSafeHandle
    {
        #region Constructors
        /// <summary>
        /// A parameterless constructor, even a private one, is required for the P/Invoke marshaler
        /// to create this handle when it is a return type.
        /// </summary>
        private WruleconditionSafeHandle() : base() { }
        private WruleconditionSafeHandle(System.IntPtr ptr) : base(ptr) { }
        #endregion
    }

    public Wrulecondition() : base() { InitLazyReaders(); }
    /// <summary>
    /// Both constructors run `InitLazyReaders` after the base has taken the handle.
    /// </summary>
    internal Wrulecondition(WruleconditionSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
    /// <summary>
    /// Builds a native record from a parameter list, then wraps the returned handle through the
    /// handle constructor.
    /// </summary>
    internal Wrulecondition(ParamListHolder original_data) : this(construct_Wrulecondition(original_data)) { }

    internal string description
    {
        get
        {
            int sz;
            // The getter copies the native bytes into a new managed string on every read. Repeated
            // reads therefore call into native code each time.
            return get_Wrulecondition_description(this.Ptr, out sz).fromUTF8(sz);
        }
        set
        {
            set_Wrulecondition_description(this.Ptr, value);
        }
    }

    /// <summary>
    /// Asks native code for a record whose description matches `data`. If the handle is invalid,
    /// the method calls `WbaseSafeHandle.remove_active()` and returns null instead of wrapping a
    /// bad handle. Callers must check for null.
    /// </summary>
    internal static Wrulecondition create_by_description(string data)
    {
        WruleconditionSafeHandle ptr = construct_Wrulecondition_by_description(data);
        if (ptr.IsInvalid) { WbaseSafeHandle.remove_active(); }
        return ptr.IsInvalid ? null : new Wrulecondition(ptr);
    }

    internal static Wrulecondition[] get_by_description(string data)
    {
        // The anonymous delegate defers the native call to `CreateFromIntPtrArray`, which receives
        // both the pointer array and the count written to `sz`. `data` is captured by the closure.
        return CreateFromIntPtrArray(delegate(out int sz) { sz = 0; return get_Wrulecondition_by_description(data, out sz); });
    }

    /// <summary>
    /// Raw integer from native code. `AppliesToExtensions` treats any non-zero value as true, so 1
    /// and 5 both mean it applies.
    /// </summary>
    internal int extensionrules
    {
        get
        {
            return get_Wrulecondition_extensionrules(this.Ptr);
        }
        set
        {
            set_Wrulecondition_extensionrules(this.Ptr, value);
        }
    }

    /// <summary>
    /// Same pattern as `create_by_description`: on an invalid handle it calls `remove_active` and
    /// returns null, otherwise it returns a new wrapper.
    /// </summary>
    internal static Wrulecondition create_by_extensionrules(int data)
    {
        WruleconditionSafeHandle ptr = construct_Wrulecondition_by_extensionrules(data);
        if (ptr.IsInvalid) { WbaseSafeHandle.remove_active(); }
        return ptr.IsInvalid ? null : new Wrulecondition(ptr);
    }

    /// <summary>
    /// Returns every record whose extension-rules value equals `data`. This is an exact integer
    /// match, so passing 1 will not match records stored as 2.
    /// </summary>
    internal static Wrulecondition[] get_by_extensionrules(int data)
    {
        return CreateFromIntPtrArray(delegate(out int sz) { sz = 0; return get_Wrulecondition_by_extensionrules(data, out sz); });
    }

    /// <summary>
    /// Raw integer behind `AppliesToInboundRules`. Writing 0 clears the flag, and any other value
    /// sets it.
    /// </summary>
    internal int inboundrules
    {
        get
        {
            return get_Wrulecondition_inboundrules(this.Ptr);
        }
        set
        {
            set_Wrulecondition_inboundrules(this.Ptr, value);
        }
    }

    /// <summary>
    /// Returns null when no single record is produced for `data`, after calling `remove_active` on
    /// the invalid-handle path.
    /// </summary>
    internal static Wrulecondition create_by_inboundrules(int data)
    {
        WruleconditionSafeHandle ptr = construct_Wrulecondition_by_inboundrules(data);
        if (ptr.IsInvalid) { WbaseSafeHandle.remove_active(); }
        return ptr.IsInvalid ? null : new Wrulecondition(ptr);
    }

    internal static Wrulecondition[] get_by_inboundrules(int data)
    {
        return CreateFromIntPtrArray(delegate(out int sz) { sz = 0; return get_Wrulecondition_by_inboundrules(data, out sz); });
    }

    /// <summary>
    /// Priority is passed through unchanged. No range is checked on this side, so validation, if
    /// any, is left to native code.
    /// </summary>
    internal int priority
    {
        get
        {
            return get_Wrulecondition_priority(this.Ptr);
        }
        set
        {
            set_Wrulecondition_priority(this.Ptr, value);
        }
    }

    /// <summary>
    /// Same null-on-invalid-handle pattern as the other `create_by_*` methods, keyed on priority.
    /// </summary>
    internal static Wrulecondition create_by_priority(int data)
    {
        WruleconditionSafeHandle ptr = construct_Wrulecondition_by_priority(data);
        if (ptr.IsInvalid) { WbaseSafeHandle.remove_active(); }
        return ptr.IsInvalid ? null : new Wrulecondition(ptr);
    }

    internal static Wrulecondition[] get_by_priority(int data)
    {
        // Lists records with exactly this priority through the same pointer-array path as the
        // other lookups.
        return CreateFromIntPtrArray(delegate(out int sz) { sz = 0; return get_Wrulecondition_by_priority(data, out sz); });
    }
    /// <summary>
    /// Has no body, so the constructors' call to it changes no state.
    /// </summary>
    private void InitLazyReaders()
    {}
    public override string ToString()
    {
#pragma warning disable CA1305 // Specify IFormatProvider
        // Interpolation uses the current culture, hence the CA1305 suppression around it. Example:
        // ID 3, extension value 1, inbound value 0 and description "x" give "<base text>: <type 3>
        // - Extension/Line=True/False - x".
        return $"{base.ToString()}: {Type} - Extension/Line={AppliesToExtensions}/{AppliesToInboundRules} - {Description}";
#pragma warning restore CA1305 // Specify IFormatProvider
    }
    #region interface RuleCondition

    /// <summary>
    /// Derived on each access from the native integer: 0 gives false, and any other value gives
    /// true.
    /// </summary>
    public bool AppliesToInboundRules => inboundrules != 0;

    public bool AppliesToExtensions => extensionrules != 0;

    public string Description => description;

    /// <summary>
    /// The record's ID is reused as the condition type by a direct cast. ID 3 becomes enum value 3
    /// even if no enum member is defined for it.
    /// </summary>
    public SOLLAVEX.Configuration.RuleConditionType Type => (SOLLAVEX.Configuration.RuleConditionType)ID;

    #endregion
}
