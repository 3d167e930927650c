/*
 * Wraps an announcement record held by the tcxpscom_native library as a managed object that
 * implements Announcement. The static constructor hands the base class the native entry points it
 * needs for construction, lookup, batch save, delete and reload. Each field (file, name, type) has
 * an internal property that calls a native getter or setter on the handle Ptr, and public
 * Announcement members map onto those properties. Save and Delete go through
 * PhoneSystem.WBatchUpdater as one-item batches. Static create_by_* and get_by_* methods look
 * records up by field value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SOLLAVEX.Configuration.Interop
{
  /// <summary>
  /// Public members satisfy Announcement; internal lowercase members are the raw native-backed
  /// accessors they forward to.
  /// </summary>
  internal class Wannouncement : WbaseT<Wannouncement>, Announcement
  {
    /// <summary>
    /// Every import uses Cdecl. String arguments are marshaled as UTF-8, and string results come
    /// back as an IntPtr plus a byte count in an out parameter.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WannouncementSafeHandle construct_Wannouncement(ParamListHolder original_data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WannouncementSafeHandle construct_Wannouncement_by_ID(int ID);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wannouncement_all(out int sz);
    
    /// <summary>
    /// Registered below as _release_ptr_array.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wannouncement(IntPtr add);
    
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Wannouncement(IntPtr obj);
    
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wannouncement_ID(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean save_batch_Wannouncement(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean delete_batch_Wannouncement(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean refresh_Wannouncement(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean reload_Wannouncement(WbaseSafeHandle obj, int id);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean reload_batch_Wannouncement(ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wannouncement(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean reload_Wannouncement_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wannouncement_thefile(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wannouncement_thefile(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WannouncementSafeHandle construct_Wannouncement_by_thefile([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wannouncement_by_thefile([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wannouncement_thename(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wannouncement_thename(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WannouncementSafeHandle construct_Wannouncement_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wannouncement_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wannouncement_thetype(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wannouncement_thetype(WbaseSafeHandle obj, int data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WannouncementSafeHandle construct_Wannouncement_by_thetype(int search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wannouncement_by_thetype(int search_for, out int sz);

    /// <summary>
    /// Typed safe handle so that native constructors can return a WannouncementSafeHandle directly;
    /// the parameterless constructor is what the marshaler uses to build a returned SafeHandle.
    /// </summary>
    internal class WannouncementSafeHandle : TWbaseSafeHandle
    {
      private WannouncementSafeHandle() : base() { }
      private WannouncementSafeHandle(IntPtr ptr) : base(ptr) {}
    }
    /// <summary>
    /// Fills the base class's _ fields with this type's native functions, so the shared code in the
    /// base calls the Wannouncement variants.
    /// </summary>
    static Wannouncement()
    {
      _construct = construct_Wannouncement;
      _construct_by_ID = construct_Wannouncement_by_ID;
      _get_all = get_Wannouncement_all;
      _release_ptr_array = ReleaseArray_Wannouncement;
      _destruct = destruct_Wannouncement;
      _get_ID = get_Wannouncement_ID;
      _save_batch = save_batch_Wannouncement;
      _delete_batch = delete_batch_Wannouncement;
      _refresh = refresh_Wannouncement;
      _reload = reload_Wannouncement;
      _get_id_from_batch = get_id_from_batch_Wannouncement;
      _reload_from_batch = reload_Wannouncement_from_batch;
      _reload_batch = reload_batch_Wannouncement;
      
    }

    /// <summary>
    /// InitLazyReaders is empty, so this only runs the base constructor.
    /// </summary>
    public Wannouncement() : base()
    {
      InitLazyReaders();
    }

    internal Wannouncement(WannouncementSafeHandle nativeObjPtr) : base(nativeObjPtr)
    {
      InitLazyReaders();
    }

    /// <summary>
    /// Builds the native object from a parameter list first, then wraps the returned handle through
    /// the handle constructor.
    /// </summary>
    internal Wannouncement(ParamListHolder original_data) : this(construct_Wannouncement(original_data))
    {
    }
    
    internal string thefile
    {
      get
      {
        int sz;
        // The returned pointer is not null-terminated by contract here; it is decoded using the
        // length reported in sz.
        return get_Wannouncement_thefile(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Wannouncement_thefile(Ptr, value);
      }
    }
    internal static Wannouncement create_by_thefile(string data)
    {
      var obj = construct_Wannouncement_by_thefile(data);
      // An invalid handle means the native lookup found no match. WbaseSafeHandle.remove_active is
      // called and null is returned, so callers must check for null.
      if (obj.IsInvalid) WbaseSafeHandle.remove_active();
      return obj.IsInvalid ? null : new Wannouncement(obj);
    }

    internal static Wannouncement[] get_by_thefile(string data)
    {
      // The lambda adapts the native call, with its out count, to the shape CreateFromIntPtrArray
      // takes, capturing data for the search.
      return CreateFromIntPtrArray((out int get_Wannouncement_by_thefile_s)=>get_Wannouncement_by_thefile(data, out get_Wannouncement_by_thefile_s));
    }
    internal string thename
    {
      get
      {
        int sz;
        return get_Wannouncement_thename(Ptr, out sz).fromUTF8(sz);
      }
      set
      {
        set_Wannouncement_thename(Ptr, value);
      }
    }
    /// <summary>
    /// Same null-on-no-match pattern as create_by_thefile, searching by name.
    /// </summary>
    internal static Wannouncement create_by_thename(string data)
    {
      var obj = construct_Wannouncement_by_thename(data);
      if (obj.IsInvalid) WbaseSafeHandle.remove_active();
      return obj.IsInvalid ? null : new Wannouncement(obj);
    }

    internal static Wannouncement[] get_by_thename(string data)
    {
      return CreateFromIntPtrArray((out int get_Wannouncement_by_thename_s)=>get_Wannouncement_by_thename(data, out get_Wannouncement_by_thename_s));
    }
    /// <summary>
    /// The type is stored natively as a plain int; Type converts it to and from AnnouncementType.
    /// </summary>
    internal int thetype
    {
      get
      {
        return get_Wannouncement_thetype(Ptr);
      }
      set
      {
        set_Wannouncement_thetype(Ptr, value);
      }
    }
    /// <summary>
    /// Returns null when no record has this type value; get_by_thetype returns every match instead.
    /// </summary>
    internal static Wannouncement create_by_thetype(int data)
    {
      var obj = construct_Wannouncement_by_thetype(data);
      if (obj.IsInvalid) WbaseSafeHandle.remove_active();
      return obj.IsInvalid ? null : new Wannouncement(obj);
    }

    internal static Wannouncement[] get_by_thetype(int data)
    {
      return CreateFromIntPtrArray((out int get_Wannouncement_by_thetype_s)=>get_Wannouncement_by_thetype(data, out get_Wannouncement_by_thetype_s));
    }

    private void InitLazyReaders()
    {
    }
    /// <summary>
    /// Produces the base text followed by the three fields, for example "&lt;base&gt;: Welcome -
    /// &lt;type&gt; - welcome.wav".
    /// </summary>
    public override string ToString()
    {
      return $"{base.ToString()}: {Name} - {Type} - {Source}";
    }

    /// <summary>
    /// Returns the base refresh result unchanged.
    /// </summary>
    public bool Refresh()
    {
      return refresh();
    }

    public void Save()
    {
      // A batch of one, with this object as both the updater context and the only member.
      // ReloadFromBatch copies the saved state back into this object before the result is
      // disposed.
      using (var result = PhoneSystem.WBatchUpdater.SaveBatch(this, new Wbase[] { this }))
        result.ReloadFromBatch(this);
    }

    public void Delete()
    {
      // The batch result is disposed at once; nothing is read from it, so Delete reports nothing
      // to the caller.
      using (PhoneSystem.WBatchUpdater.DeleteBatch(this, new Wbase[] { this }))
      { }
    }

    public AnnouncementType Type
    {
      // The cast does not validate, so an int with no matching AnnouncementType member passes
      // through as an unnamed enum value.
      get { return (AnnouncementType)thetype; }
      set { thetype = (int)value; }
    }

    public string Source
    {
      // Source is the native thefile field under another name.
      get { return thefile; }
      set { thefile = value; }
    }

    public string Name
    {
      // Name is the native thename field under another name.
      get { return thename; }
      set { thename = value; }
    }
  }
}
