/*
 * Wraps one native prompt record behind a safe handle and forwards each read and write to
 * functions exported by tcxpscom_native. The static constructor hands the generic base the entry
 * points it uses for construction, lookup, listing, batch save and delete, refresh and reload. The
 * string fields go straight to native code on every get and set. The linked Wpromptlang is instead
 * kept in a lazy holder, read through _fkidpromptlang__initor and written back through
 * _fkidpromptlang__saver when save() runs. The public Filename, Transcription and ID properties
 * map onto file, transcription and promptcode.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using VStaRTCSchema;

namespace SOLLAVEX.Configuration.Interop
{
  internal class Wprompt : WbaseT<Wprompt>, Prompt
    {
    /// <summary>
    /// Holds the linked Wpromptlang. The getter passes _fkidpromptlang__initor to getValue, and the
    /// setter only assigns to the holder. The native link is written only from save(), through
    /// SaveNoReset with _fkidpromptlang__saver.
    /// </summary>
    internal LazyEx<Wpromptlang> _fkidpromptlang;

    /// <summary>
    /// All imports use Cdecl. String arguments are marshalled as UTF-8, and string getters return a
    /// raw pointer together with a size in sz.
    /// </summary>
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static WpromptSafeHandle construct_Wprompt(ParamListHolder original_data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static WpromptSafeHandle construct_Wprompt_by_ID(int ID);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static IntPtr get_Wprompt_all(out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static void ReleaseArray_Wprompt(IntPtr add);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static void destruct_Wprompt(IntPtr obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static int get_Wprompt_ID(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static bool save_batch_Wprompt(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static bool delete_batch_Wprompt(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static bool refresh_Wprompt(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static bool reload_Wprompt(WbaseSafeHandle obj, int id);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static bool reload_batch_Wprompt(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static int get_id_from_batch_Wprompt(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private extern static bool reload_Wprompt_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wpromptlang.WpromptlangSafeHandle get_Wprompt_fkidpromptlang(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wprompt_fkidpromptlang(WbaseSafeHandle obj, WbaseSafeHandle data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wprompt_by_fkidpromptlang(int ID, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wprompt_file(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wprompt_file(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WpromptSafeHandle construct_Wprompt_by_file([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wprompt_by_file([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wprompt_promptcode(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wprompt_promptcode(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WpromptSafeHandle construct_Wprompt_by_promptcode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wprompt_by_promptcode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wprompt_transcription(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wprompt_transcription(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern WpromptSafeHandle construct_Wprompt_by_transcription([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
    [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wprompt_by_transcription([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

    /// <summary>
    /// Each base delegate is pointed at its Wprompt-specific export here. The static constructor
    /// runs before any Wprompt instance is created or any Wprompt static member is used, so these
    /// are set by the time that code reaches the base.
    /// </summary>
    static Wprompt()
      {
      _construct = construct_Wprompt;
      _construct_by_ID = construct_Wprompt_by_ID;
      _get_all = get_Wprompt_all;
      _release_ptr_array = ReleaseArray_Wprompt;
      _destruct = destruct_Wprompt;
      _get_ID = get_Wprompt_ID;
      _save_batch = save_batch_Wprompt;
      _delete_batch = delete_batch_Wprompt;
      _refresh = refresh_Wprompt;
      _reload = reload_Wprompt;
      _get_id_from_batch = get_id_from_batch_Wprompt;
      _reload_from_batch = reload_Wprompt_from_batch;
      _reload_batch = reload_batch_Wprompt;
      }
      public Wprompt() : base() => InitLazyReaders();
      internal Wprompt(WpromptSafeHandle nativeObjPtr) : base(nativeObjPtr) => InitLazyReaders();
    /// <summary>
    /// Builds a new native object from a parameter list, which CreateNew passes as null. The
    /// (ParamListHolder) cast there is needed because a bare null would be ambiguous between this
    /// constructor and the WpromptSafeHandle one.
    /// </summary>
    internal Wprompt(ParamListHolder original_data) : this(construct_Wprompt(original_data)) {}

    internal Wpromptlang fkidpromptlang
      {
      get => _fkidpromptlang.getValue(_fkidpromptlang__initor);
      set => _fkidpromptlang.Value = value;
      }
    
    /// <summary>
    /// A null Wpromptlang is sent as ID 0. The native call reports the element count through sz,
    /// which CreateFromIntPtrArray uses to build the result array.
    /// </summary>
    internal static Wprompt[] get_by_fkidpromptlang(Wpromptlang data) => CreateFromIntPtrArray((out int sz) => get_Wprompt_by_fkidpromptlang(data?.ID ?? 0, out sz));

    /// <summary>
    /// Nothing is cached: every get re-reads the native string and decodes it using the size the
    /// native call reports, and every set writes through at once.
    /// </summary>
    internal string file {
      get {
        int sz;
        return get_Wprompt_file(Ptr, out sz).fromUTF8(sz);
      }
      set {
        set_Wprompt_file(Ptr, value);
      }
    }

    /// <summary>
    /// An invalid handle means no record matched. In that case WbaseSafeHandle.remove_active is
    /// called and null is returned; otherwise the handle is wrapped in a new Wprompt.
    /// </summary>
    internal static Wprompt create_by_file(string data) {
      WpromptSafeHandle ans = construct_Wprompt_by_file(data);
      if (ans.IsInvalid) WbaseSafeHandle.remove_active();
      return ans.IsInvalid ? null : new Wprompt(ans);
    }
        
    /// <summary>
    /// Returns every record whose file equals data, where create_by_file returns only a single
    /// object.
    /// </summary>
    internal static Wprompt[] get_by_file(string data) => CreateFromIntPtrArray((out int sz) => get_Wprompt_by_file(data, out sz));
    internal string promptcode {
      get {
        int sz;
        return get_Wprompt_promptcode(Ptr, out sz).fromUTF8(sz);
      }
      set {
        set_Wprompt_promptcode(Ptr, value);
      }
    }

    /// <summary>
    /// Same pattern as create_by_file: an invalid handle calls remove_active and yields null.
    /// </summary>
    internal static Wprompt create_by_promptcode(string data) {
      WpromptSafeHandle ans = construct_Wprompt_by_promptcode(data);
      if (ans.IsInvalid) WbaseSafeHandle.remove_active();
      return ans.IsInvalid ? null : new Wprompt(ans);
    }
        
    internal static Wprompt[] get_by_promptcode(string data) => CreateFromIntPtrArray((out int sz) => get_Wprompt_by_promptcode(data, out sz));
    internal string transcription {
      get {
        int sz;
        return get_Wprompt_transcription(Ptr, out sz).fromUTF8(sz);
      }
      set {
        set_Wprompt_transcription(Ptr, value);
      }
    }

    /// <summary>
    /// Same pattern as create_by_file: an invalid handle calls remove_active and yields null.
    /// </summary>
    internal static Wprompt create_by_transcription(string data) {
      WpromptSafeHandle ans = construct_Wprompt_by_transcription(data);
      if (ans.IsInvalid) WbaseSafeHandle.remove_active();
      return ans.IsInvalid ? null : new Wprompt(ans);
    }
        
    internal static Wprompt[] get_by_transcription(string data) => CreateFromIntPtrArray((out int sz) => get_Wprompt_by_transcription(data, out sz));

    /// <summary>
    /// Called on the first read of fkidpromptlang. It asks native code for the linked record and
    /// maps an invalid handle to null after calling remove_active, matching the create_by_*
    /// methods.
    /// </summary>
    private Wpromptlang _fkidpromptlang__initor() {
      Wpromptlang.WpromptlangSafeHandle tr = get_Wprompt_fkidpromptlang(Ptr);
      if (tr.IsInvalid) WbaseSafeHandle.remove_active();
      return tr.IsInvalid ? null : new Wpromptlang(tr);
    }
    /// <summary>
    /// A null value sends InvalidHandleValue, so assigning null and then saving clears the native
    /// link instead of skipping it.
    /// </summary>
    private void _fkidpromptlang__saver(Wpromptlang value) => set_Wprompt_fkidpromptlang(Ptr, value == null ? InvalidHandleValue : value.Ptr);

      private void InitLazyReaders() {
      }

    /// <summary>
    /// The guard's previous value is captured and restored in finally, so it is restored even when
    /// the save throws. A nested save() that arrives while the flag is set does nothing, which
    /// stops a cycle through linked objects from recursing.
    /// </summary>
    internal override void save() {
      bool _reclocker_ = update_recursion_protect;
      try {
        if (!update_recursion_protect) {
          update_recursion_protect = true;
          _fkidpromptlang.SaveNoReset(_fkidpromptlang__saver);
          }
        }
      finally {
        update_recursion_protect = _reclocker_;
        }
      }
    /// <summary>
    /// Uses the same capture-and-restore guard as save(), on its own flag. disposeAll is passed
    /// unchanged to the holder's Reset.
    /// </summary>
    internal override void reset(bool disposeAll = false) {
      bool _reclocker_ = reset_recursion_protect;
      try {
        if (!reset_recursion_protect) {
          reset_recursion_protect = true;
          _fkidpromptlang.Reset(disposeAll);
          }
        }
      finally {
        reset_recursion_protect = _reclocker_;
        }
      }
    /// <summary>
    /// The private parameterless constructor is the one interop marshalling uses when a native
    /// function returns this handle type.
    /// </summary>
    internal class WpromptSafeHandle : TWbaseSafeHandle {
      private WpromptSafeHandle() : base() { }
      private WpromptSafeHandle(IntPtr ptr) : base(ptr) { }
      }
    /// <summary>
    /// The object initializer runs after the native object exists. The owner therefore sits only in
    /// the lazy holder until save() is called, while the empty transcription is written to native
    /// at once.
    /// </summary>
    internal static Wprompt CreateNew(Wpromptlang owner) => new Wprompt((ParamListHolder)null) { fkidpromptlang = owner, transcription = "" };

    /// <summary>
    /// A null transcription is stored as an empty string. The id and filename are passed through as
    /// given.
    /// </summary>
    internal static Wprompt CreateNew(Wpromptlang owner, string id, string filename, string transcription) => new Wprompt((ParamListHolder)null) {
        fkidpromptlang = owner,
        promptcode = id,
        file = filename,
        transcription = transcription ?? ""
        };

    /// <summary>
    /// The @ prefix only lets the name file be used as an identifier; it reads and writes the same
    /// native-backed property.
    /// </summary>
    public string Filename {
      get => @file;
      set => @file = value;
      }

    public string Transcription {
      get => transcription;
      set => transcription = value;
      }

    public string ID {
      get => promptcode;
      set => promptcode = value;
      }
    }
  }
