/*
 * Wraps native rule call type records from the tcxpscom_native library as managed objects. The
 * static constructor hands the native construct, load, destruct, save, delete, refresh and reload
 * entry points to the generic WbaseT<Wrulecalltype> base, which does the shared lifecycle work
 * through them. Each instance holds a safe handle (Ptr) to its native object. The description,
 * extensionrules, inboundrules and priority properties read and write that object directly, with
 * no managed copy kept. Static create_by_ and get_by_ methods look records up by one field value
 * and return a single wrapper or null, or an array.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
  // WrulecalltypeSafeHandles are created by the internal global functions and by methods where they return Wrulecalltype.WrulecalltypeSafeHandle
  // Wrulecalltype objects are created in by methods (nonstatic) where the corresponding arguments are WrulecalltypeSafeHandles

  internal class Wrulecalltype : WbaseT<Wrulecalltype>, RuleCallType
  {
    /// <summary>
    /// All imports use the library's Cdecl convention. Functions taking WbaseSafeHandle receive an
    /// instance's Ptr. For those returning WrulecalltypeSafeHandle, the marshaller wraps the
    /// returned raw pointer in a new handle.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern WrulecalltypeSafeHandle construct_Wrulecalltype(ParamListHolder original_data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_ID(int ID);
    /// <summary>
    /// Returns a native pointer array and its element count through sz; ReleaseArray_Wrulecalltype
    /// is registered beside it as the base's array release delegate.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wrulecalltype_all(out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern void ReleaseArray_Wrulecalltype(IntPtr add);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern void destruct_Wrulecalltype(IntPtr obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern int get_Wrulecalltype_ID(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern bool save_batch_Wrulecalltype(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern bool delete_batch_Wrulecalltype(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern bool refresh_Wrulecalltype(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern bool reload_Wrulecalltype(WbaseSafeHandle obj, int id);
    /// <summary>
    /// These batch functions work on a parameter list handle: one reloads from it, one reads an ID
    /// from it, and one reloads a given object from it.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern bool reload_batch_Wrulecalltype(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern int get_id_from_batch_Wrulecalltype(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern bool reload_Wrulecalltype_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wrulecalltype_description(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wrulecalltype_description(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_description([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wrulecalltype_by_description(
		[MarshalAs(UnmanagedType.LPUTF8Str)]string search_for,
           out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern int get_Wrulecalltype_extensionrules(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wrulecalltype_extensionrules(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_extensionrules(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wrulecalltype_by_extensionrules(int search_for, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern int get_Wrulecalltype_inboundrules(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wrulecalltype_inboundrules(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_inboundrules(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wrulecalltype_by_inboundrules(int search_for, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern int get_Wrulecalltype_priority(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern void set_Wrulecalltype_priority(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_priority(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr get_Wrulecalltype_by_priority(int search_for, out int sz);
    /// <summary>
    /// WbaseT&lt;Wrulecalltype&gt; statics belong to this closed generic type only, so this class
    /// must fill its own delegate set. The runtime runs this constructor before the type's first
    /// use, so the base never sees the fields unset once a Wrulecalltype is touched.
    /// </summary>
    static Wrulecalltype()
    {
      WbaseT<Wrulecalltype>._construct        = construct_Wrulecalltype;
      WbaseT<Wrulecalltype>._construct_by_ID  = construct_Wrulecalltype_by_ID;
      WbaseT<Wrulecalltype>._get_all          = get_Wrulecalltype_all;
      WbaseT<Wrulecalltype>._release_ptr_array= ReleaseArray_Wrulecalltype;
      WbaseT<Wrulecalltype>._destruct         = destruct_Wrulecalltype;
      WbaseT<Wrulecalltype>._get_ID           = get_Wrulecalltype_ID;
      WbaseT<Wrulecalltype>._save_batch       = save_batch_Wrulecalltype;
      WbaseT<Wrulecalltype>._delete_batch     = delete_batch_Wrulecalltype;
      WbaseT<Wrulecalltype>._refresh          = refresh_Wrulecalltype;
      WbaseT<Wrulecalltype>._reload           = reload_Wrulecalltype;
	  WbaseT<Wrulecalltype>._get_id_from_batch= get_id_from_batch_Wrulecalltype;
	  WbaseT<Wrulecalltype>._reload_from_batch= reload_Wrulecalltype_from_batch;
      WbaseT<Wrulecalltype>._reload_batch     = reload_batch_Wrulecalltype;
    }
    /// <summary>
    /// Typed handle for the construct and lookup imports. The marshaller creates it for a return
    /// value through the private parameterless constructor.
    /// </summary>
    internal class WrulecalltypeSafeHandle : WbaseT<Wrulecalltype>.TWbaseSafeHandle
    {
      WrulecalltypeSafeHandle() : base() { }
      WrulecalltypeSafeHandle(IntPtr ptr) : base(ptr) { }
    }
    // Constructor for internal use pointer to managed wrapped C++ object is supplied
    internal Wrulecalltype(WrulecalltypeSafeHandle nativeObjPtr)
   : base(nativeObjPtr)
    { InitLazyReaders();}
    // constructor for internal use only
    internal Wrulecalltype (ParamListHolder original_data) : this(construct_Wrulecalltype(original_data)) { }
    //default constructor method for c#  user. Construct empty wrapped c++ object
    public Wrulecalltype()
    {InitLazyReaders();}
    ////////////////////////////////////////////////////////////
	/// atomic attributes
	///
    internal string description
    {
      get
      {
        int sz;
	    // The pointer and its byte count sz are passed together to fromUTF8 for conversion.
	    IntPtr add = get_Wrulecalltype_description(Ptr, out sz);
	    return add.fromUTF8(sz);
      }
      set
      {
	    // Writes straight to the native object, so the next get reads the new value back from
	    // native memory.
	    set_Wrulecalltype_description(Ptr, value);
      }
    }
    internal static Wrulecalltype create_by_description(string data)
    {
      // A lookup that finds no record yields an invalid handle. In that case remove_active is
      // called for it and null is returned; otherwise the valid handle is wrapped in a new
      // instance. For example, a description with no match gives null rather than an empty
      // wrapper.
      var objref = construct_Wrulecalltype_by_description(data); 
      if (objref.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
      return objref.IsInvalid ? null : new Wrulecalltype(objref);
    }
    internal static Wrulecalltype[] get_by_description(string data)
    {
      // The anonymous delegate fits CreateFromIntPtrArray's out-int shape and captures data, so
      // the helper can call the native search and receive the pointer and count.
      return CreateFromIntPtrArray(delegate(out int sz)
        { return get_Wrulecalltype_by_description(data, out sz); });
    }
    internal int extensionrules
    {
      get
      {
	    int res = get_Wrulecalltype_extensionrules(Ptr); return res;
      }
      set
      {
	    set_Wrulecalltype_extensionrules(Ptr, value);
      }
    }
    internal static Wrulecalltype create_by_extensionrules(int data)
    {
        // Same rule as create_by_description: an invalid handle triggers remove_active and a null
        // result.
        var objref = construct_Wrulecalltype_by_extensionrules(data); 
        if (objref.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
        return objref.IsInvalid ? null : new Wrulecalltype(objref);
    }
    internal static Wrulecalltype[] get_by_extensionrules(int data)
    {
      // Same pattern as get_by_description, searching on the integer field instead of text.
      return CreateFromIntPtrArray(delegate(out int sz)
        { return get_Wrulecalltype_by_extensionrules(data, out sz); });
    }
    internal int inboundrules
    {
      get
      {
	    int res = get_Wrulecalltype_inboundrules(Ptr); return res;
      }
      set
      {
	    set_Wrulecalltype_inboundrules(Ptr, value);
      }
    }
    internal static Wrulecalltype create_by_inboundrules(int data)
    {
        // Null on no match, after remove_active, as in the other create_by_ methods.
        var objref = construct_Wrulecalltype_by_inboundrules(data); 
        if (objref.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
        return objref.IsInvalid ? null : new Wrulecalltype(objref);
    }
    internal static Wrulecalltype[] get_by_inboundrules(int data)
    {
      return CreateFromIntPtrArray(delegate(out int sz)
        { return get_Wrulecalltype_by_inboundrules(data, out sz); });
    }
    internal int priority
    {
      get
      {
	    int res = get_Wrulecalltype_priority(Ptr); return res;
      }
      set
      {
	    set_Wrulecalltype_priority(Ptr, value);
      }
    }
    internal static Wrulecalltype create_by_priority(int data)
    {
        // Null on no match, after remove_active, as in the other create_by_ methods.
        var objref = construct_Wrulecalltype_by_priority(data); 
        if (objref.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
        return objref.IsInvalid ? null : new Wrulecalltype(objref);
    }
    internal static Wrulecalltype[] get_by_priority(int data)
    {
      return CreateFromIntPtrArray(delegate(out int sz)
        { return get_Wrulecalltype_by_priority(data, out sz); });
    }
    private void InitLazyReaders()
    {
    }

    /// <summary>
    /// Combines the base text, the enum type and both flags. For example, extensionrules 1 and
    /// inboundrules 0 give "Extension/Line=True/False"; each property read here calls into native
    /// code.
    /// </summary>
    public override string ToString()
        => $"{base.ToString()}: {Type} - Extension/Line={AppliesToExtensions}/{AppliesToInboundRules} - {Description}";
    /// <summary>
    /// Any nonzero native value counts as true, so inboundrules 2 gives true and 0 gives false.
    /// </summary>
    public bool AppliesToInboundRules { get => inboundrules != 0; }
    public bool AppliesToExtensions { get => extensionrules != 0;  }
    /// <summary>
    /// Passes through the internal description getter, so every read converts the current native
    /// string again.
    /// </summary>
    public string Description { get => description; }
    /// <summary>
    /// Casts the record ID straight to the enum; an ID with no named member still casts and becomes
    /// an unnamed enum value.
    /// </summary>
    public RuleCallTypeType Type { get => (RuleCallTypeType) ID; }

  }   // class Wrulecalltype
} // namespace SOLLAVEX.Configuration.Interop
