/*
 * Exposes a native codec record through managed properties: each scalar getter and setter calls
 * straight into native code on the object's handle, while the list of codec-to-gateway link
 * records is cached in a lazy field. The static constructor hands the native construct, load,
 * save, delete and reload entry points to the generic base class, so its shared machinery can
 * drive this type. Static lookups by name, RFC name, sampling rate or visibility return either one
 * wrapper or an array of matches. Save and Delete go through a batch updater. The internal save()
 * writes each cached link record before passing the raw link handles to native code.
 */
using System.Runtime.InteropServices;
using System;
using SOLLAVEX.Configuration;
using static SOLLAVEX.Configuration.PhoneSystem;
using System.Linq;
namespace SOLLAVEX.Configuration.Interop
{
  /// <summary>
  /// Scalar fields keep no managed copy: every read and write goes through this.Ptr. The only
  /// managed state is the cached link list and the recursion flags.
  /// </summary>
  internal class Wcodec : WbaseT<Wcodec>, Codec, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>
  {
    /// <summary>
    /// Apart from construct_Wcodec, which the ParamListHolder constructor calls, these entry points
    /// are only stored into base-class delegates by the static constructor.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WcodecSafeHandle construct_Wcodec(ParamListHolder original_data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WcodecSafeHandle construct_Wcodec_by_ID(int ID);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_all(out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wcodec(IntPtr add);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Wcodec(IntPtr obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wcodec_ID(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool save_batch_Wcodec(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wcodec(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool refresh_Wcodec(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wcodec(Wbase.WbaseSafeHandle obj, int id);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wcodec(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wcodec(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wcodec_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_list_codec2gateway_fkidcodec(Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wcodec_list_codec2gateway_fkidcodec(Wbase.WbaseSafeHandle obj, IntPtr[]? data, int sz);
    /// <summary>
    /// Cache for the link records that point at this codec; save writes it, delete works through it
    /// and reset passes disposeAll to it.
    /// </summary>
    LazyEx<Wcodec2gateway[]> _list_codec2gateway_fkidcodec;
    internal Wcodec2gateway[] list_codec2gateway_fkidcodec
    {
      // The initializer is passed in on each read, and the setter replaces the cached array
      // directly without touching native data.
      get => _list_codec2gateway_fkidcodec.getValue(list_codec2gateway_fkidcodec__initor);
      set => _list_codec2gateway_fkidcodec.Value = value;
    }
    /// <summary>
    /// Each wrapped link has its _fkidcodec pointed back at this instance, so the link refers to
    /// this wrapper rather than a separately built codec object.
    /// </summary>
    Wcodec2gateway[] list_codec2gateway_fkidcodec__initor() =>
      WbaseT<Wcodec2gateway>.CreateFromIntPtrArray(list_codec2gateway_fkidcodec__ptrReader, (x) => x._fkidcodec.InitWith(this));
    IntPtr list_codec2gateway_fkidcodec__ptrReader(out int sz) => get_Wcodec_list_codec2gateway_fkidcodec(this.Ptr, out sz);
    /// <summary>
    /// Each link is saved first so its native state is written before its raw handle is handed
    /// over; a null value sends a null array with size 0.
    /// </summary>
    void list_codec2gateway_fkidcodec__ptrSaver(Wcodec2gateway[]? value)
    {
      if (value is not null)
        foreach (var x in value)
          x.save();
      // DangerousGetHandle gives raw pointers with no reference held, so the KeepAlive below keeps
      // the array and its wrappers reachable until the native call has returned.
      set_Wcodec_list_codec2gateway_fkidcodec(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
      GC.KeepAlive(value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_codecname(Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wcodec_codecname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    internal string codecname
    {
      get
      {
        // The native getter returns a pointer plus a byte length, and fromUTF8 decodes that many
        // bytes.
        var iptr = get_Wcodec_codecname(this.Ptr, out var len);
        return iptr.fromUTF8(len);
      }
      set => set_Wcodec_codecname(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WcodecSafeHandle construct_Wcodec_by_codecname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_by_codecname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    /// <summary>
    /// An invalid handle means no record matched: remove_active is called and null is returned; for
    /// a name that matches nothing the caller gets null, not an exception.
    /// </summary>
    internal static Wcodec? create_by_codecname(string data)
    {
      var ptr = construct_Wcodec_by_codecname(data);
      if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active();
      else
        return new Wcodec(ptr);
      return null;
    }
    /// <summary>
    /// Unlike create_by_codecname, this returns every match as an array; the lambda captures the
    /// search value for the native call.
    /// </summary>
    internal static Wcodec[]? get_by_codecname(string data) => CreateFromIntPtrArray((out int sz) => get_Wcodec_by_codecname(data, out sz));

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_codecrfcname(Wbase.WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wcodec_codecrfcname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    internal string codecrfcname
    {
      get
      {
        var iptr = get_Wcodec_codecrfcname(this.Ptr, out var len);
        return iptr.fromUTF8(len);
      }
      set => set_Wcodec_codecrfcname(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WcodecSafeHandle construct_Wcodec_by_codecrfcname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_by_codecrfcname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    /// <summary>
    /// Same pattern as create_by_codecname, keyed on the RFC name.
    /// </summary>
    internal static Wcodec? create_by_codecrfcname(string data)
    {
      var ptr = construct_Wcodec_by_codecrfcname(data);
      if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active();
      else
        return new Wcodec(ptr);
      return null;
    }
    internal static Wcodec[]? get_by_codecrfcname(string data) => CreateFromIntPtrArray((out int sz) => get_Wcodec_by_codecrfcname(data, out sz));

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wcodec_samplingrate(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wcodec_samplingrate(Wbase.WbaseSafeHandle obj, int data);
    internal int samplingrate
    {
      get => get_Wcodec_samplingrate(this.Ptr);
      set => set_Wcodec_samplingrate(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WcodecSafeHandle construct_Wcodec_by_samplingrate(int search_for);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_by_samplingrate(int search_for, out int sz);

    /// <summary>
    /// Same pattern as create_by_codecname, keyed on the sampling rate value.
    /// </summary>
    internal static Wcodec? create_by_samplingrate(int data)
    {
      var ptr = construct_Wcodec_by_samplingrate(data);
      if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active();
      else
        return new Wcodec(ptr);
      return null;
    }
    internal static Wcodec[]? get_by_samplingrate(int data) => CreateFromIntPtrArray((out int sz) => get_Wcodec_by_samplingrate(data, out sz));

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wcodec_visibility(Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wcodec_visibility(Wbase.WbaseSafeHandle obj, int data);
    internal int visibility
    {
      get => get_Wcodec_visibility(this.Ptr);
      set => set_Wcodec_visibility(this.Ptr, value);
    }

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WcodecSafeHandle construct_Wcodec_by_visibility(int search_for);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec_by_visibility(int search_for, out int sz);

    /// <summary>
    /// Same pattern as create_by_codecname, keyed on the visibility value.
    /// </summary>
    internal static Wcodec? create_by_visibility(int data)
    {
      var ptr = construct_Wcodec_by_visibility(data);
      if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active();
      else
        return new Wcodec(ptr);
      return null;
    }
    internal static Wcodec[]? get_by_visibility(int data) => CreateFromIntPtrArray((out int sz) => get_Wcodec_by_visibility(data, out sz));

    /// <summary>
    /// Runs before the first Wcodec instance is created or a Wcodec static member is used, so the
    /// base delegates are set before any construct call through them.
    /// </summary>
    static Wcodec()
    {
      _construct = construct_Wcodec;
			_construct_by_ID = construct_Wcodec_by_ID;
			_get_all = get_Wcodec_all;
			_release_ptr_array = ReleaseArray_Wcodec;
			_destruct = destruct_Wcodec;
      _get_ID = get_Wcodec_ID;
			_save_batch = save_batch_Wcodec;
			_delete_batch = delete_batch_Wcodec;
      _refresh = refresh_Wcodec;
			_reload = reload_Wcodec;
			_get_id_from_batch = get_id_from_batch_Wcodec;
			_reload_from_batch = reload_Wcodec_from_batch;
			_reload_batch = reload_batch_Wcodec;
		}

    public Wcodec() { InitLazyReaders(); }
    /// <summary>
    /// Typed handle returned by the native construct functions; its constructors are private.
    /// </summary>
    internal class WcodecSafeHandle : TWbaseSafeHandle { private WcodecSafeHandle() : base() { } private WcodecSafeHandle(IntPtr ptr) : base(ptr) { } }
    internal Wcodec(WcodecSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
    /// <summary>
    /// Builds a new native object from the parameter list, then wraps the returned handle.
    /// </summary>
    internal Wcodec(ParamListHolder original_data) : this(construct_Wcodec(original_data)) { }

    void InitLazyReaders()
    {
    }
    /// <summary>
    /// Scalar setters already write to native code, so only the cached link list needs writing
    /// here. The flag stops re-entry when saving a link leads back to this codec, and the finally
    /// block restores the value found on entry, so a nested call leaves an outer call's flag
    /// intact.
    /// </summary>
    internal override void save()
    {
      bool rec = update_recursion_protect;
      try
      {
        if (!update_recursion_protect)
        {
          update_recursion_protect = true;
          _list_codec2gateway_fkidcodec.SaveNoReset(list_codec2gateway_fkidcodec__ptrSaver);
        }
      }
      finally
      {
        update_recursion_protect = rec;
      }
    }

    /// <summary>
    /// Same re-entry guard as save; deletelist gets both the saver and the initializer for the link
    /// list.
    /// </summary>
    internal override void delete()
    {
      bool rec = update_recursion_protect;
      try
      {
        if (!update_recursion_protect)
        {
          update_recursion_protect = true;
          deletelist(_list_codec2gateway_fkidcodec, list_codec2gateway_fkidcodec__ptrSaver, list_codec2gateway_fkidcodec__initor);
        }
      }
      finally
      {
        update_recursion_protect = rec;
      }
    }

    /// <summary>
    /// Uses its own flag, separate from the save/delete flag, so a reset started during a save is
    /// not blocked.
    /// </summary>
    internal override void reset(bool disposeAll = false)
    {
      bool rec = reset_recursion_protect;
      try
      {
        if (!reset_recursion_protect)
        {
          reset_recursion_protect = true;
          _list_codec2gateway_fkidcodec.Reset(disposeAll);
        }
      }
      finally
      {
        reset_recursion_protect = rec;
      }
    }

		/// <summary>
		/// Does not call the base Dispose, so disposing through the public interface leaves the
		/// native object alive.
		/// </summary>
		public override void Dispose()
		{
			//prevent to use client code
		}

    public bool Refresh() => refresh();

    /// <summary>
    /// After the batch runs, this wrapper is reloaded from the batch result before the updater is
    /// disposed at the end of the scope.
    /// </summary>
    public void Save()
    {
      using var upd = PhoneSystem.WBatchUpdater.SaveBatch(this, this);
      upd.ReloadFromBatch(this);
    }
		/// <summary>
		/// The updater is disposed at the end of the scope; unlike Save, nothing is reloaded
		/// afterward.
		/// </summary>
		public void Delete()
		{
			using var upd = PhoneSystem.WBatchUpdater.DeleteBatch(this, this);
		}
    /// <summary>
    /// With Name "G711", RFCName "PCMU" and SamplingRate 8000 this yields "&lt;base text&gt;: G711
    /// - PCMU/8000".
    /// </summary>
    public override string ToString() => $"{base.ToString()}: {Name} - {RFCName}/{SamplingRate}";
    /// <summary>
    /// Builds a new array on each read, in link-list order, turning each link's gateway into a
    /// Gateway through BuildEntity.
    /// </summary>
    public Gateway[] Gateways => list_codec2gateway_fkidcodec.Select(x => Wgateway.BuildEntity(x.fkidgateway)).ToArray();
    public int SamplingRate { get => samplingrate; set => samplingrate = value; }
    public string RFCName { get => codecrfcname; set => codecrfcname = value; }
    public string Name { get => codecname; set => codecname = value; }
    public int Visibility { get => visibility; set => visibility = value; }

    /// <summary>
    /// The link is created with a null parameter list, and priority is post-incremented through the
    /// ref. For example, calling this for three gateways starting at 1 gives priorities 1, 2 and 3
    /// and leaves the caller's counter at 4.
    /// </summary>
    internal Wcodec2gateway BuildWcodec2Gateway(Wgateway gw, ref int priority)
    {
      return new Wcodec2gateway((ParamListHolder?)null)
      {
        fkidcodec = this,
        fkidgateway = gw,
        priority = priority++
      };
    }
	}
}
