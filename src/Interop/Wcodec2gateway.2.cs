/*
 * Wraps a native record that links a codec to a gateway with an integer priority, and reaches that
 * record only through P/Invoke calls into tcxpscom_native. The static constructor gives the
 * generic base class this type's native entry points for constructing, listing, destroying, batch
 * saving, deleting and reloading. The codec and gateway links are read through LazyEx caches
 * filled by the initor methods, and save() pushes them back through the saver methods. Priority
 * has no cache and reads or writes the native object on every access. The static lookups turn
 * native pointer arrays into wrapper arrays through CreateFromIntPtrArray.
 */
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Runtime.InteropServices;
namespace SOLLAVEX.Configuration.Interop
{
  internal class Wcodec2gateway:WbaseT<Wcodec2gateway>
  {
    /// <summary>
    /// Runs once before any Wcodec2gateway instance is created or a static member of it is used, so
    /// the base hooks are set before a constructor or lookup reaches them.
    /// </summary>
    static Wcodec2gateway()
    {
      _construct = construct_Wcodec2gateway;
      _construct_by_ID = construct_Wcodec2gateway_by_ID;
      _get_all = get_Wcodec2gateway_all;
      _release_ptr_array = ReleaseArray_Wcodec2gateway;
      _destruct = destruct_Wcodec2gateway;
      _get_ID = get_Wcodec2gateway_ID;
      _save_batch = save_batch_Wcodec2gateway;
      _delete_batch = delete_batch_Wcodec2gateway;
      _refresh = refresh_Wcodec2gateway;
      _reload = reload_Wcodec2gateway;
      _get_id_from_batch = get_id_from_batch_Wcodec2gateway;
      _reload_from_batch = reload_Wcodec2gateway_from_batch;
      _reload_batch = reload_batch_Wcodec2gateway;
    }

    public Wcodec2gateway():base()
    {
      InitLazyReaders();
    }
    internal Wcodec2gateway(Wcodec2gatewaySafeHandle nativeObjPtr):base(nativeObjPtr)
    {
      InitLazyReaders();
    }
    /// <summary>
    /// Builds the native object from the parameter list first, then chains to the handle
    /// constructor so the lazy readers are set up the same way as in the other constructors.
    /// </summary>
    internal Wcodec2gateway(ParamListHolder original_data)
      :this(construct_Wcodec2gateway(original_data))
    {
    }
    /// <summary>
    /// SafeHandle type for native return values; the P/Invoke marshaler creates it through the
    /// private parameterless constructor when a native call returns this handle type.
    /// </summary>
    internal class Wcodec2gatewaySafeHandle:WbaseT<Wcodec2gateway>.TWbaseSafeHandle
    {
      private Wcodec2gatewaySafeHandle():base()
      {
      }
      private Wcodec2gatewaySafeHandle(IntPtr ptr):base(ptr)
      {
      }
    }
    /// <summary>
    /// Cache for the codec link: the getter passes _fkidcodec__initor so the native value can be
    /// fetched on demand, and the setter only assigns the cached Value, since this class calls the
    /// native setter only from save().
    /// </summary>
    internal LazyEx<Wcodec> _fkidcodec;
    internal Wcodec fkidcodec
    {
      get
      {
        return _fkidcodec.getValue(_fkidcodec__initor);
      }
      set
      {
        _fkidcodec.Value = value;
      }
    }
    /// <summary>
    /// A null codec is sent to the native query as ID 0, so get_by_fkidcodec(null) asks for the
    /// rows whose codec ID is 0.
    /// </summary>
    internal static Wcodec2gateway[] get_by_fkidcodec(Wcodec data)
    {
      return CreateFromIntPtrArray((out int sz) => {
        return get_Wcodec2gateway_by_fkidcodec(data != null ? data.ID : 0, out sz);
      });
    }

    /// <summary>
    /// Same lazy pattern as _fkidcodec, filled by _fkidgateway__initor and written back by
    /// _fkidgateway__saver during save().
    /// </summary>
    internal LazyEx<Wgateway> _fkidgateway;
    internal Wgateway fkidgateway
    {
      get
      {
        return _fkidgateway.getValue(_fkidgateway__initor);
      }
      set
      {
        _fkidgateway.Value = value;
      }
    }
    internal static Wcodec2gateway[] get_by_fkidgateway(Wgateway data)
    {
      return CreateFromIntPtrArray((out int sz) => {
        return get_Wcodec2gateway_by_fkidgateway(data != null ? data.ID : 0, out sz);
      });
    }

    /// <summary>
    /// Not cached: each get and each set is a separate native call on Ptr, so a set takes effect
    /// without save().
    /// </summary>
    internal Int32 priority
    {
      get => get_Wcodec2gateway_priority(Ptr);
      set => set_Wcodec2gateway_priority(Ptr, value);
    }
    /// <summary>
    /// Returns null when the native constructor yields an invalid handle, calling remove_active
    /// first; callers must check for null.
    /// </summary>
    internal static Wcodec2gateway create_by_priority( Int32 data)
    {
      var nativeObjPtr = construct_Wcodec2gateway_by_priority(data);
      if(nativeObjPtr.IsInvalid)
      {
        SOLLAVEX.Configuration.Wbase.WbaseSafeHandle.remove_active();
        return null;
      }
      return new Wcodec2gateway(nativeObjPtr);
    }
    internal static Wcodec2gateway[] get_by_priority( Int32 data)
    {
      return CreateFromIntPtrArray((out int sz) => {
        return get_Wcodec2gateway_by_priority(data, out sz);
      });
    }
    /// <summary>
    /// An invalid handle from the native getter is treated as no linked codec: remove_active is
    /// called and null is cached.
    /// </summary>
    private Wcodec _fkidcodec__initor()
    {
      var ptr = get_Wcodec2gateway_fkidcodec(Ptr);
      if(ptr.IsInvalid) {
        SOLLAVEX.Configuration.Wbase.WbaseSafeHandle.remove_active();
        return null;
      }
      return new Wcodec(ptr);
    }
    /// <summary>
    /// A null codec is passed to the native setter as Wbase.InvalidHandleValue instead of a codec
    /// pointer.
    /// </summary>
    private void _fkidcodec__saver(Wcodec value)
    {
      set_Wcodec2gateway_fkidcodec(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
    }
    private Wgateway _fkidgateway__initor()
    {
      var ptr = get_Wcodec2gateway_fkidgateway(Ptr);
      if(ptr.IsInvalid) {
        SOLLAVEX.Configuration.Wbase.WbaseSafeHandle.remove_active();
        return null;
      }
      return new Wgateway(ptr);
    }
    private void _fkidgateway__saver(Wgateway value)
    {
      set_Wcodec2gateway_fkidgateway(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
    }
    private void InitLazyReaders()
    {
    }

    /// <summary>
    /// The flag guards against re-entry, so a save() reached again while one is running does
    /// nothing; the finally block restores the earlier value, so an exception cannot leave saving
    /// switched off. The gateway link is written before the codec link.
    /// </summary>
    internal override void save()
    {
      var update_recursion_protect_old = update_recursion_protect;
      try {
        if (!update_recursion_protect) {
          update_recursion_protect = true;
          _fkidgateway.SaveNoReset(_fkidgateway__saver);
          _fkidcodec.SaveNoReset(_fkidcodec__saver);
        }
      } finally {
        update_recursion_protect = update_recursion_protect_old;
      }
    }

    /// <summary>
    /// Uses the same re-entry guard as save(), with its own flag, and passes disposeAll on to both
    /// link caches.
    /// </summary>
    internal override void reset(bool disposeAll = false)
    {
      var reset_recursion_protect_old = reset_recursion_protect;
      try {
        if (!reset_recursion_protect) {
          reset_recursion_protect = true;
          _fkidgateway.Reset(disposeAll);
          _fkidcodec.Reset(disposeAll);
        }
      } finally {
        reset_recursion_protect = reset_recursion_protect_old;
      }
    }
    /// <summary>
    /// Every native function uses Cdecl. The functions that return a SafeHandle type have the
    /// marshaler wrap the returned pointer, so the caller checks IsInvalid instead of comparing a
    /// raw IntPtr.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern Wcodec2gatewaySafeHandle construct_Wcodec2gateway(ParamListHolder original_data);

    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern Wcodec2gatewaySafeHandle construct_Wcodec2gateway_by_ID(int ID);

    /// <summary>
    /// Returns a native array of object pointers and its length in sz; the static constructor
    /// registers ReleaseArray_Wcodec2gateway as _release_ptr_array for freeing such arrays.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec2gateway_all(out int sz);

    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wcodec2gateway(IntPtr add);

    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern void destruct_Wcodec2gateway(IntPtr obj);

    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern Int32 get_Wcodec2gateway_ID(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern bool save_batch_Wcodec2gateway(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Wbase.WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wcodec2gateway(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Wbase.WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern bool refresh_Wcodec2gateway(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern bool reload_Wcodec2gateway(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj, int id);
    /// <summary>
    /// The three functions taking a TParamListSafeHandle read one batch update result: its record
    /// ID, a reload into an existing object, or a reload of the whole batch.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wcodec2gateway(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wcodec2gateway(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern bool reload_Wcodec2gateway_from_batch(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern Wcodec.WcodecSafeHandle get_Wcodec2gateway_fkidcodec(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern void set_Wcodec2gateway_fkidcodec(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Wbase.WbaseSafeHandle data);
    /// <summary>
    /// Like the other get_..._by_... functions, this returns a pointer array and its count in sz,
    /// and is called only through CreateFromIntPtrArray.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec2gateway_by_fkidcodec(int ID, out int sz);

    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern Wgateway.WgatewaySafeHandle get_Wcodec2gateway_fkidgateway(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern void set_Wcodec2gateway_fkidgateway(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj, SOLLAVEX.Configuration.Wbase.WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec2gateway_by_fkidgateway(int ID, out int sz);

    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern Int32 get_Wcodec2gateway_priority(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern void set_Wcodec2gateway_priority(SOLLAVEX.Configuration.Wbase.WbaseSafeHandle obj, Int32 data);
    /// <summary>
    /// Called only by create_by_priority, which turns an invalid result into null.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern Wcodec2gatewaySafeHandle construct_Wcodec2gateway_by_priority(Int32 search_for);
    [DllImport("tcxpscom_native", CallingConvention=CallingConvention.Cdecl)]
    private static extern IntPtr get_Wcodec2gateway_by_priority(Int32 search_for, out int sz);
  }
}
