/*
 * Wraps one native configuration record, a named setting attached to a number or extension, behind
 * the DNProperty members. Reads and writes of name, value, description and type go straight into
 * tcxpscom_native through the object's handle. The owning number is held in _fkiddn and written to
 * native code by save. Single-result finders return a wrapper, or null when the native handle is
 * invalid. Array finders pass a native pointer and count to CreateFromIntPtrArray. The static
 * constructor hands the generic create, load, batch save, delete and release functions to the base
 * class, so shared base logic reaches this record type.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration.Interop
{
  internal class Wdnprop : WbaseT<Wdnprop>, DNProperty
  {
    /// <summary>
    /// Holds the owning number outside native storage: the fkiddn getter obtains it through
    /// _fkiddn__initor, the setter only stores into this holder, and save writes it to native code
    /// with _fkiddn__saver.
    /// </summary>
    internal LazyEx<Wdn> _fkiddn;

    /// <summary>
    /// Looks up one property by owner ID and name; an invalid returned handle means no match.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WdnpropSafeHandle lookup_dnprop(int ownerid, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

    /// <summary>
    /// Returns a native array of all properties belonging to one owner, with the element count in
    /// sz.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr lookup_all_dnprop(int ownerid, out int sz);

    /// <summary>
    /// Searches the given number's properties by name and returns null when none matches; dn is
    /// dereferenced for its ID, so it must not be null.
    /// </summary>
    internal static Wdnprop FindDNProperty(DN dn, string name)
    {
      WdnpropSafeHandle handle = lookup_dnprop(dn.ID, name);
      // An invalid handle leads to a remove_active call before null is returned; every create_by_
      // finder and _fkiddn__initor repeat this pattern.
      if (handle.IsInvalid)
        WbaseSafeHandle.remove_active();
      return handle.IsInvalid ? null : new Wdnprop(handle);
    }

    internal static Wdnprop[] GetDNProperties(DN dn)
    {
      // The lambda reads dn.ID each time CreateFromIntPtrArray invokes it, not when the lambda is
      // built.
      return CreateFromIntPtrArray((__get_array) ((out int sz) => lookup_all_dnprop(dn.ID, out sz)));
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WdnpropSafeHandle construct_Wdnprop(ParamListHolder original_data);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WdnpropSafeHandle construct_Wdnprop_by_ID(int ID);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_all(out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wdnprop(IntPtr add);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Wdnprop(IntPtr obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wdnprop_ID(WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool save_batch_Wdnprop(WbaseSafeHandle obj, WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wdnprop(WbaseSafeHandle obj, WbaseSafeHandle updateList);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool refresh_Wdnprop(WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wdnprop(WbaseSafeHandle obj, int id);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wdnprop(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wdnprop(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wdnprop_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wdn.WdnSafeHandle get_Wdnprop_fkiddn(WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wdnprop_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

    /// <summary>
    /// Owning number of this property, obtained through _fkiddn rather than a plain field.
    /// </summary>
    internal Wdn fkiddn
    {
      get => _fkiddn.getValue(_fkiddn__initor);
      set => _fkiddn.Value = value;
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_by_fkiddn(int ID, out int sz);

    internal static Wdnprop[] get_by_fkiddn(Wdn data)
    {
      // A null number is searched as ID 0.
      return CreateFromIntPtrArray((__get_array) ((out int sz) => get_Wdnprop_by_fkiddn(data?.ID ?? 0, out sz)));
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_description(WbaseSafeHandle obj, out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wdnprop_description(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

    internal string description
    {
      get
      {
        // Native code returns a pointer plus a byte length in sz, and both go to fromUTF8; name
        // and value read their text the same way.
        IntPtr handle = get_Wdnprop_description(this.Ptr, out int sz);
        return StringTOUTFExtention.fromUTF8(handle, sz);
      }
      // Writes straight to the native record; nothing is kept on the managed side.
      set => set_Wdnprop_description(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WdnpropSafeHandle construct_Wdnprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

    /// <summary>
    /// Each create_by_ finder returns one matching record or null, while the matching get_by_
    /// finder returns every match as an array; name, property type and value follow the same
    /// pattern.
    /// </summary>
    internal static Wdnprop create_by_description(string data)
    {
      WdnpropSafeHandle handle = construct_Wdnprop_by_description(data);
      if (handle.IsInvalid)
        WbaseSafeHandle.remove_active();
      return handle.IsInvalid ? null : new Wdnprop(handle);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    internal static Wdnprop[] get_by_description(string data)
    {
      return CreateFromIntPtrArray((__get_array) ((out int sz) => get_Wdnprop_by_description(data, out sz)));
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_name(WbaseSafeHandle obj, out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wdnprop_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

    internal string name
    {
      get
      {
        IntPtr handle = get_Wdnprop_name(this.Ptr, out int sz);
        return StringTOUTFExtention.fromUTF8(handle, sz);
      }
      set => set_Wdnprop_name(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WdnpropSafeHandle construct_Wdnprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

    internal static Wdnprop create_by_name(string data)
    {
      WdnpropSafeHandle handle = construct_Wdnprop_by_name(data);
      if (handle.IsInvalid)
        WbaseSafeHandle.remove_active();
      return handle.IsInvalid ? null : new Wdnprop(handle);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    internal static Wdnprop[] get_by_name(string data)
    {
      return CreateFromIntPtrArray((__get_array) ((out int sz) => get_Wdnprop_by_name(data, out sz)));
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wdnprop_propertytype(WbaseSafeHandle obj);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wdnprop_propertytype(WbaseSafeHandle obj, int data);

    /// <summary>
    /// Raw integer behind the public Type property; no range check is made.
    /// </summary>
    internal int propertytype
    {
      get => get_Wdnprop_propertytype(this.Ptr);
      set => set_Wdnprop_propertytype(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WdnpropSafeHandle construct_Wdnprop_by_propertytype(int search_for);

    internal static Wdnprop create_by_propertytype(int data)
    {
      WdnpropSafeHandle handle = construct_Wdnprop_by_propertytype(data);
      if (handle.IsInvalid)
        WbaseSafeHandle.remove_active();
      return handle.IsInvalid ? null : new Wdnprop(handle);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_by_propertytype(int search_for, out int sz);

    internal static Wdnprop[] get_by_propertytype(int data)
    {
      return CreateFromIntPtrArray((__get_array) ((out int sz) => get_Wdnprop_by_propertytype(data, out sz)));
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_value(WbaseSafeHandle obj, out int sz);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wdnprop_value(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

    internal string value
    {
      get
      {
        IntPtr handle = get_Wdnprop_value(this.Ptr, out int sz);
        return StringTOUTFExtention.fromUTF8(handle, sz);
      }
      set => set_Wdnprop_value(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WdnpropSafeHandle construct_Wdnprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

    internal static Wdnprop create_by_value(string data)
    {
      WdnpropSafeHandle handle = construct_Wdnprop_by_value(data);
      if (handle.IsInvalid)
        WbaseSafeHandle.remove_active();
      return handle.IsInvalid ? null : new Wdnprop(handle);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wdnprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    internal static Wdnprop[] get_by_value(string data)
    {
      return CreateFromIntPtrArray((__get_array) ((out int sz) => get_Wdnprop_by_value(data, out sz)));
    }

    /// <summary>
    /// Runs before the first Wdnprop instance or static member of Wdnprop is used, pointing the
    /// base delegate fields at this type's native functions; shared base code that calls those
    /// delegates depends on these assignments.
    /// </summary>
    static Wdnprop()
    {
      _construct = construct_Wdnprop;
      _construct_by_ID = construct_Wdnprop_by_ID;
      _get_all = get_Wdnprop_all;
      _release_ptr_array = ReleaseArray_Wdnprop;
      _destruct = destruct_Wdnprop;
      _get_ID = get_Wdnprop_ID;
      _save_batch = save_batch_Wdnprop;
      _delete_batch = delete_batch_Wdnprop;
      _refresh = refresh_Wdnprop;
      _reload = reload_Wdnprop;
      _get_id_from_batch = get_id_from_batch_Wdnprop;
      _reload_from_batch = reload_Wdnprop_from_batch;
      _reload_batch = reload_batch_Wdnprop;
    }

    /// <summary>
    /// Creates a wrapper without passing a native handle to the base; every constructor ends by
    /// calling InitLazyReaders.
    /// </summary>
    public Wdnprop()
    {
      InitLazyReaders();
    }

    internal Wdnprop(WdnpropSafeHandle nativeObjPtr)
      : base((WbaseSafeHandle) nativeObjPtr)
    {
      InitLazyReaders();
    }

    /// <summary>
    /// Builds a new native record from a parameter list, or from null as CreateNew does, and wraps
    /// the returned handle.
    /// </summary>
    internal Wdnprop(ParamListHolder original_data)
      : this(construct_Wdnprop(original_data))
    {
    }

    /// <summary>
    /// Fetches the owner handle from native code and wraps it in a Wdn, giving null when the handle
    /// is invalid.
    /// </summary>
    private Wdn _fkiddn__initor()
    {
      Wdn.WdnSafeHandle ptr = get_Wdnprop_fkiddn(this.Ptr);
      if (ptr.IsInvalid)
        WbaseSafeHandle.remove_active();
      return ptr.IsInvalid ? null : new Wdn(ptr);
    }

    /// <summary>
    /// A null owner is sent as InvalidHandleValue, so clearing the link still passes a handle value
    /// to native code.
    /// </summary>
    private void _fkiddn__saver(Wdn value) => set_Wdnprop_fkiddn(this.Ptr, value == null ? InvalidHandleValue : value.Ptr);

    private void InitLazyReaders()
    {
    }

    /// <summary>
    /// Writes the owner link through _fkiddn.SaveNoReset with _fkiddn__saver, guarded against
    /// re-entry.
    /// </summary>
    internal override void save()
    {
      bool protectflag = update_recursion_protect;
      try
      {
        // The flag is copied before this check and restored in finally, so a nested save returns
        // at once and the outer call leaves the flag as it found it.
        if (update_recursion_protect)
          return;
        update_recursion_protect = true;
        _fkiddn.SaveNoReset(_fkiddn__saver);
      }
      finally
      {
        update_recursion_protect = protectflag;
      }
    }

    /// <summary>
    /// Uses the same guard pattern as save, with its own flag, so a reset inside save is not
    /// blocked by the save guard; disposeAll is forwarded to _fkiddn.Reset.
    /// </summary>
    internal override void reset(bool disposeAll = false)
    {
      bool protectflag = reset_recursion_protect;
      try
      {
        if (reset_recursion_protect)
          return;
        reset_recursion_protect = true;
        _fkiddn.Reset(disposeAll);
      }
      finally
      {
        reset_recursion_protect = protectflag;
      }
    }

    /// <summary>
    /// Creates a native record from a null parameter list, then the object initializer assigns the
    /// fields in order. name, value, propertytype and description go straight to native code, while
    /// fkiddn only fills _fkiddn and reaches native storage when save runs.
    /// </summary>
    internal static Wdnprop CreateNew(Wdn owner, string name, string value, PropertyType type, string desc)
    {
      return new Wdnprop((ParamListHolder) null)
      {
        fkiddn = owner,
        name = name,
        value = value,
        propertytype = (int) type,
        description = desc
      };
    }

    /// <summary>
    /// Name and Description are each a native read; a record named ring with description Ring time
    /// ends in ": ring - Ring time".
    /// </summary>
    public override string ToString() => $"{base.ToString()}: {Name} - {Description}";

    public PropertyType Type
    {
      // Casts the stored int straight to PropertyType, so an int with no named member passes
      // through unchanged.
      get => (PropertyType) propertytype;
      set => propertytype = (int) value;
    }

    public string Description
    {
      get => description;
      set => description = value;
    }

    public string Value
    {
      // In the getter, value names the internal native-backed property; in the setter it is the
      // implicit parameter, so this.value is needed to reach the property.
      get => value;
      set => this.value = value;
    }

    public string Name
    {
      get => name;
      set => name = value;
    }

    /// <summary>
    /// The interop marshaler creates this type when a native function returns WdnpropSafeHandle,
    /// which is why a parameterless constructor exists even though it is private.
    /// </summary>
    internal class WdnpropSafeHandle : TWbaseSafeHandle
    {
      private WdnpropSafeHandle()
      {
      }

      private WdnpropSafeHandle(IntPtr ptr)
        : base(ptr)
      {
      }
    }
  }
}
