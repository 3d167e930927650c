/*
 * Wraps a native gateway-template-value record so that the shared load, save, delete and reload
 * code in WbaseT can run against it. The static constructor hands each native entry point to the
 * base-class delegates. The name and value fields read and write straight through native calls.
 * The gateway link lives in a lazy holder and only reaches the native side through the saver when
 * save() runs. Static lookups return one wrapper or an array found by gateway, name or value.
 * save() and reset() guard against re-entry with flags that are restored on exit.
 */
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop;
using System.Linq;
using System;

class Wgatewaytplvalue : WbaseT<Wgatewaytplvalue> {
  /// <summary>
  /// Native handle type returned by the construct calls. The marshaler creates instances through
  /// the private constructors when a native function returns this type.
  /// </summary>
  internal class WgatewaytplvalueSafeHandle : TWbaseSafeHandle
  {
    private WgatewaytplvalueSafeHandle() { }
    private WgatewaytplvalueSafeHandle(IntPtr ptr) : base(ptr) { }
  }

  /// <summary>
  /// Builds a native record from a parameter list. The Wgatewaytplvalue(ParamListHolder)
  /// constructor wraps the returned handle.
  /// </summary>
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue(ParamListHolder original_data);

  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue_by_ID(System.Int32 ID);

  /// <summary>
  /// Returns a native array of records and writes its element count to sz. The array is freed
  /// through ReleaseArray_Wgatewaytplvalue once the base class has wrapped the elements.
  /// </summary>
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern IntPtr get_Wgatewaytplvalue_all(out int sz);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern void ReleaseArray_Wgatewaytplvalue(IntPtr add);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern void destruct_Wgatewaytplvalue(IntPtr obj);

  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern System.Int32 get_Wgatewaytplvalue_ID(Wbase.WbaseSafeHandle obj);

  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern bool save_batch_Wgatewaytplvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern bool delete_batch_Wgatewaytplvalue(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern bool refresh_Wgatewaytplvalue(Wbase.WbaseSafeHandle obj);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern bool reload_Wgatewaytplvalue(Wbase.WbaseSafeHandle obj, Int32 id);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern bool reload_batch_Wgatewaytplvalue(ParamListHolder.TParamListSafeHandle updateResult);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern int get_id_from_batch_Wgatewaytplvalue(ParamListHolder.TParamListSafeHandle updateResult);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern bool reload_Wgatewaytplvalue_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

  // sub-object
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern Wgateway.WgatewaySafeHandle get_Wgatewaytplvalue_fkidgateway(Wbase.WbaseSafeHandle obj);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern void set_Wgatewaytplvalue_fkidgateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
  /// <summary>
  /// Looks up records by the numeric ID of a gateway, not by a handle.
  /// </summary>
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern IntPtr get_Wgatewaytplvalue_by_fkidgateway(Int32 ID, out int sz);

  /// <summary>
  /// Returns a pointer and a byte length rather than a string. The varname getter decodes it with
  /// fromUTF8(sz).
  /// </summary>
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern IntPtr get_Wgatewaytplvalue_varname(Wbase.WbaseSafeHandle obj, out int sz);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern void set_Wgatewaytplvalue_varname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue_by_varname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern IntPtr get_Wgatewaytplvalue_by_varname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern IntPtr get_Wgatewaytplvalue_varvalue(Wbase.WbaseSafeHandle obj, out int sz);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern void set_Wgatewaytplvalue_varvalue(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern WgatewaytplvalueSafeHandle construct_Wgatewaytplvalue_by_varvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
  [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
  private static extern IntPtr get_Wgatewaytplvalue_by_varvalue([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

  /// <summary>
  /// Fills the base-class delegate slots so the generic WbaseT code can call these native functions
  /// for this record type.
  /// </summary>
  static Wgatewaytplvalue()
  {
    _construct = construct_Wgatewaytplvalue;
    _construct_by_ID = construct_Wgatewaytplvalue_by_ID;
    _get_all = get_Wgatewaytplvalue_all;
    _release_ptr_array = ReleaseArray_Wgatewaytplvalue;
    _destruct = destruct_Wgatewaytplvalue;
    _get_ID = get_Wgatewaytplvalue_ID;
    _save_batch = save_batch_Wgatewaytplvalue;
    _delete_batch = delete_batch_Wgatewaytplvalue;
    _refresh = refresh_Wgatewaytplvalue;
    _reload = reload_Wgatewaytplvalue;
    _get_id_from_batch = get_id_from_batch_Wgatewaytplvalue;
    _reload_from_batch = reload_Wgatewaytplvalue_from_batch;
    _reload_batch = reload_batch_Wgatewaytplvalue;
  }

  public Wgatewaytplvalue()
  {
    InitLazyReaders();
  }

  internal Wgatewaytplvalue(WgatewaytplvalueSafeHandle nativeObjPtr) : base(nativeObjPtr)
  {
    InitLazyReaders();
  }

  /// <summary>
  /// Calls the native constructor first, then wraps the resulting handle through the handle
  /// constructor.
  /// </summary>
  internal Wgatewaytplvalue(ParamListHolder original_data) : this(construct_Wgatewaytplvalue(original_data)) {}

  // load from DB operation
  internal LazyEx<Wgateway> _fkidgateway;
  /// <summary>
  /// The getter passes the initializer so the holder can load the linked gateway on demand. The
  /// setter only changes the holder's Value, and the native link changes later when save() runs the
  /// saver.
  /// </summary>
  internal Wgateway fkidgateway { get { return _fkidgateway.getValue(_fkidgateway__initor); } set { _fkidgateway.Value = value; } }
  /// <summary>
  /// A null gateway is sent as ID 0, so the native lookup runs with that ID instead of throwing.
  /// </summary>
  internal static Wgatewaytplvalue[] get_by_fkidgateway(Wgateway data) { return CreateFromIntPtrArray((out int sz) => { return get_Wgatewaytplvalue_by_fkidgateway(data != null ? data.ID : 0, out sz); }); }

  /// <summary>
  /// Each get and set goes straight to the native record, and nothing is cached on the managed
  /// side.
  /// </summary>
  internal string varname { get { Int32 sz; return get_Wgatewaytplvalue_varname(Ptr, out sz).fromUTF8(sz); } set { set_Wgatewaytplvalue_varname(Ptr, value); } }
  /// <summary>
  /// An invalid handle means no match: remove_active is called and null is returned, so callers
  /// must check for null.
  /// </summary>
  internal static Wgatewaytplvalue create_by_varname(string data) { var res = construct_Wgatewaytplvalue_by_varname(data); if (res.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return res.IsInvalid ? null : new Wgatewaytplvalue(res); }
  internal static Wgatewaytplvalue[] get_by_varname(string data) { return CreateFromIntPtrArray((out int sz) => { return get_Wgatewaytplvalue_by_varname(data, out sz); }); }
  internal string varvalue { get { Int32 sz; return get_Wgatewaytplvalue_varvalue(Ptr, out sz).fromUTF8(sz); } set { set_Wgatewaytplvalue_varvalue(Ptr, value); } }
  /// <summary>
  /// Same lookup pattern as create_by_varname, but matching on the value field.
  /// </summary>
  internal static Wgatewaytplvalue create_by_varvalue(string data) { var res = construct_Wgatewaytplvalue_by_varvalue(data); if (res.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return res.IsInvalid ? null : new Wgatewaytplvalue(res); }
  internal static Wgatewaytplvalue[] get_by_varvalue(string data) { return CreateFromIntPtrArray((out int sz) => { return get_Wgatewaytplvalue_by_varvalue(data, out sz); }); }

  /// <summary>
  /// Reads the linked gateway from the native record. An invalid handle yields null, so a record
  /// with no gateway reads back as null.
  /// </summary>
  private Wgateway _fkidgateway__initor() { var res = get_Wgatewaytplvalue_fkidgateway(Ptr); if (res.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return res.IsInvalid ? null : new Wgateway(res); }
  /// <summary>
  /// A null gateway is written as InvalidHandleValue, so assigning null and saving sends that
  /// handle to the native setter.
  /// </summary>
  private void _fkidgateway__saver(Wgateway value) { set_Wgatewaytplvalue_fkidgateway(Ptr, value != null ? value.Ptr : Wbase.InvalidHandleValue); }

  private void InitLazyReaders() {
  }


  /// <summary>
  /// The previous flag value is restored in finally rather than cleared. If save() is entered again
  /// while the flag is set, for example from a linked object saving back, the inner call skips the
  /// work and the outer call's state stays intact.
  /// </summary>
  internal override void save()
  {
    bool res_recursion_protect = update_recursion_protect;
    try
    {
      if (!update_recursion_protect)
      {
        update_recursion_protect = true;
        // Writes the held gateway through the saver. Judging by the method name, it does this
        // without resetting the holder.
        _fkidgateway.SaveNoReset(_fkidgateway__saver);
      }
    }
    finally
    {
      update_recursion_protect = res_recursion_protect;
    }
  }

  /// <summary>
  /// Uses the same guard pattern as save(), with its own flag. disposeAll is passed unchanged to
  /// the gateway holder's Reset.
  /// </summary>
  internal override void reset(bool disposeAll = false)
  {
    bool res_recursion_protect = reset_recursion_protect;
    try
    {
      if (!reset_recursion_protect)
      {
        reset_recursion_protect = true;
        _fkidgateway.Reset(disposeAll);
      }
    }
    finally
    {
      reset_recursion_protect = res_recursion_protect;
    }
  }
}
