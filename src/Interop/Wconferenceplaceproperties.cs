/*
 * Wraps native configuration records that pair a setting name and value with a conference-place
 * extension, and exposes them as managed objects that hold native handles. The static constructor
 * plugs this type's native entry points into the generic base class, so shared construction,
 * listing, loading, batch save and delete work for this record type. Name and value are read and
 * written straight through native calls. The extension link is cached lazily and written back only
 * when save runs. Lookups by name or value return a single object or an array, and save and reset
 * use flags restored in finally blocks to stop re-entry.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
#pragma warning disable CC0091 // Use static method
#pragma warning disable S1118  // Utility classes should not have public constructors
#pragma warning disable S3218  // Inner class members should not shadow outer class "static" or type members
#pragma warning disable CA1724 // Type Wbase conflicts with namespace interop

namespace SOLLAVEX.Configuration.Interop {
  internal class Wconferenceplaceproperties : WbaseT<Wconferenceplaceproperties> {  
    /// <summary>
    /// The private constructors leave creation to the interop marshaller, which builds these
    /// handles when a native call is declared to return this type.
    /// </summary>
    internal class WconferenceplacepropertiesSafeHandle : TWbaseSafeHandle {
      private WconferenceplacepropertiesSafeHandle():base() { }
      private WconferenceplacepropertiesSafeHandle(nint ptr):base(ptr) { }
    }
    /// <summary>
    /// Caches the linked extension. It is loaded on first read through the initor, and save writes
    /// it back through the saver.
    /// </summary>
    internal LazyEx<Wconferenceplaceextension> _fkidconferenceplaceextension;
    
    /// <summary>
    /// All imports use the Cdecl convention. String arguments are marshalled as UTF-8, and
    /// functions that return several records hand back a pointer plus a count through sz.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties(ParamListHolder original_data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties_by_ID(int ID);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern nint get_Wconferenceplaceproperties_all(out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void ReleaseArray_Wconferenceplaceproperties(nint add);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void destruct_Wconferenceplaceproperties(nint obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_Wconferenceplaceproperties_ID(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool save_batch_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool delete_batch_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool refresh_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wconferenceplaceproperties(Wbase.WbaseSafeHandle obj, int id);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_batch_Wconferenceplaceproperties(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_id_from_batch_Wconferenceplaceproperties(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wconferenceplaceproperties_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Wconferenceplaceextension.WconferenceplaceextensionSafeHandle get_Wconferenceplaceproperties_fkidconferenceplaceextension(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wconferenceplaceproperties_fkidconferenceplaceextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern nint get_Wconferenceplaceproperties_by_fkidconferenceplaceextension(int ID, out int sz);
    /// <summary>
    /// String getters return a raw pointer and a byte length through sz. The property getters below
    /// decode that pair with fromUTF8.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern nint get_Wconferenceplaceproperties_propname(Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)] private static extern void set_Wconferenceplaceproperties_propname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)] private static extern WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties_by_propname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)] private static extern nint get_Wconferenceplaceproperties_by_propname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)] private static extern nint get_Wconferenceplaceproperties_propvalue(Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)] private static extern void set_Wconferenceplaceproperties_propvalue(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)] private static extern WconferenceplacepropertiesSafeHandle construct_Wconferenceplaceproperties_by_propvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)] private static extern nint get_Wconferenceplaceproperties_by_propvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    
    /// <summary>
    /// Base-class operations such as construction by ID, listing all records and batch saving call
    /// through these fields. Each field is therefore set to the matching native function for this
    /// record type.
    /// </summary>
    static Wconferenceplaceproperties() {
      _construct = construct_Wconferenceplaceproperties;
      _construct_by_ID = construct_Wconferenceplaceproperties_by_ID;
      _get_all = get_Wconferenceplaceproperties_all;
      _release_ptr_array = ReleaseArray_Wconferenceplaceproperties;
      _destruct = destruct_Wconferenceplaceproperties;
      _get_ID = get_Wconferenceplaceproperties_ID;
      _save_batch = save_batch_Wconferenceplaceproperties;
      _delete_batch = delete_batch_Wconferenceplaceproperties;
      _refresh = refresh_Wconferenceplaceproperties;
      _reload = reload_Wconferenceplaceproperties;
      _get_id_from_batch = get_id_from_batch_Wconferenceplaceproperties;
      _reload_from_batch = reload_Wconferenceplaceproperties_from_batch;
      _reload_batch = reload_batch_Wconferenceplaceproperties;
    }
    
    /// <summary>
    /// Both handle-less and handle-based construction call InitLazyReaders, which has an empty body
    /// in this class.
    /// </summary>
    public Wconferenceplaceproperties() { InitLazyReaders(); }
    internal Wconferenceplaceproperties(WconferenceplacepropertiesSafeHandle nativeObjPtr):base(nativeObjPtr) { InitLazyReaders(); }
    /// <summary>
    /// Creates the native object from the parameter list first, then wraps the returned handle
    /// through the handle-based constructor.
    /// </summary>
    internal Wconferenceplaceproperties(ParamListHolder original_data) : this(construct_Wconferenceplaceproperties(original_data)) { }
    /// <summary>
    /// The getter hands the initor to the lazy cache so it can load the link from native code. The
    /// setter changes only the cached value, and the native record is updated when save runs.
    /// </summary>
    internal Wconferenceplaceextension fkidconferenceplaceextension { get { return _fkidconferenceplaceextension.getValue(_fkidconferenceplaceextension__initor); } set { _fkidconferenceplaceextension.Value = value; } }
    /// <summary>
    /// A null extension is sent as ID 0, so get_by_fkidconferenceplaceextension(null) queries ID 0.
    /// The lambda lets CreateFromIntPtrArray receive the count the native call writes into sz.
    /// </summary>
    internal static Wconferenceplaceproperties[]? get_by_fkidconferenceplaceextension(Wconferenceplaceextension data) { return CreateFromIntPtrArray((out sz) => get_Wconferenceplaceproperties_by_fkidconferenceplaceextension(data?.ID ?? 0, out sz)); }
    internal string propname 
    { 
      get 
      { 
        int len; 
        // The length comes from the same native call as the pointer and is used to decode exactly
        // that many bytes.
        return StringTOUTFExtention.fromUTF8(get_Wconferenceplaceproperties_propname(Ptr, out len), len); 
      }  
      set 
      { 
        // Unlike the extension link, this write goes straight to the native object instead of
        // waiting for save.
        set_Wconferenceplaceproperties_propname(Ptr, value); 
      } 
    }
    /// <summary>
    /// If the native lookup returns an invalid handle, remove_active is called and null is
    /// returned, so no wrapper is ever built around an invalid handle.
    /// </summary>
    internal static Wconferenceplaceproperties? create_by_propname(string data)
    {
      var result = construct_Wconferenceplaceproperties_by_propname(data);
      if (result.IsInvalid) TWbaseSafeHandle.remove_active();
      if (result.IsInvalid) return null;
      return new Wconferenceplaceproperties(result); 
    }
    /// <summary>
    /// Returns every match as an array built by CreateFromIntPtrArray, whereas create_by_propname
    /// yields one object.
    /// </summary>
    internal static Wconferenceplaceproperties[]? get_by_propname(string data) { return CreateFromIntPtrArray((out sz) => get_Wconferenceplaceproperties_by_propname(data, out sz)); }
    internal string propvalue 
    { 
      get 
      { 
        int len; 
        return StringTOUTFExtention.fromUTF8(get_Wconferenceplaceproperties_propvalue(Ptr, out len), len); 
      }  
      set 
      { 
        set_Wconferenceplaceproperties_propvalue(Ptr, value); 
      } 
    }
    /// <summary>
    /// Follows the same invalid-handle pattern as create_by_propname, but searches on the value
    /// text instead of the name.
    /// </summary>
    internal static Wconferenceplaceproperties? create_by_propvalue(string data)
    {
      var result = construct_Wconferenceplaceproperties_by_propvalue(data);
      if (result.IsInvalid) TWbaseSafeHandle.remove_active();
      if (result.IsInvalid) return null;
      return new Wconferenceplaceproperties(result); 
    }
    /// <summary>
    /// Array counterpart of create_by_propvalue, built from the native pointer and count.
    /// </summary>
    internal static Wconferenceplaceproperties[]? get_by_propvalue(string data) { return CreateFromIntPtrArray((out sz) => get_Wconferenceplaceproperties_by_propvalue(data, out sz)); }

    /// <summary>
    /// Fetches the link from native code. An invalid handle is passed to remove_active and becomes
    /// null, so the cache holds either a wrapped extension or null.
    /// </summary>
    private Wconferenceplaceextension? _fkidconferenceplaceextension__initor() { var result = get_Wconferenceplaceproperties_fkidconferenceplaceextension(Ptr); if (result.IsInvalid) TWbaseSafeHandle.remove_active(); if (result.IsInvalid) return null; return new Wconferenceplaceextension(result); }
    /// <summary>
    /// A null value is written as InvalidHandleValue, which clears the link on the native record.
    /// </summary>
    private void _fkidconferenceplaceextension__saver(Wconferenceplaceextension? value) { set_Wconferenceplaceproperties_fkidconferenceplaceextension(Ptr, (value == null? InvalidHandleValue : value.Ptr)); }
      
    
    private void InitLazyReaders() {
    }
      
    internal override void save() { 
      // The flag's prior value is saved so the finally block can restore it, even if the
      // write-back throws.
      var local_recursion_protect = update_recursion_protect;
      try { 
        // If a save triggered from inside this save reaches this object again, the flag is already
        // true and the nested call does nothing. For example, a first call sets the flag, a nested
        // call sees true and skips, and the flag returns to false afterwards.
        if(!update_recursion_protect) { 
          update_recursion_protect = true;  
          // SaveNoReset writes the cached link through the saver and keeps the cached value for
          // later reads.
          _fkidconferenceplaceextension.SaveNoReset(_fkidconferenceplaceextension__saver);
        } 
      } finally { update_recursion_protect = local_recursion_protect; } 
    }
    
    /// <summary>
    /// Uses the same snapshot-and-restore guard as save, with its own flag, so a reset can run
    /// while a save is in progress.
    /// </summary>
    internal override void reset(bool disposeAll = false) { 
      var local_recursion_protect = reset_recursion_protect;
      try { 
        if(!reset_recursion_protect) { 
          reset_recursion_protect = true; 
          // Drops the cached link so the next read reloads it through the initor. disposeAll is
          // passed through unchanged.
          _fkidconferenceplaceextension.Reset(disposeAll);
        } 
      } finally { reset_recursion_protect = local_recursion_protect; } 
    }
  }
}
