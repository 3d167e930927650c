/*
 * Wivr exposes one native record of tcxpscom_native through a safe handle held in Ptr. Its scalar
 * fields, such as name, prompt, timeout and usemsexch, are read and written by direct P/Invoke
 * calls on each access. Its three links (the menu item list, the forward-to Wdn and its own Wdn)
 * live in LazyEx fields. Each link has an __initor that reads it from native and a __saver that
 * save() uses to push it back. The static constructor gives the native lifecycle exports to the
 * WbaseT<Wivr> base, and Save, Delete and Refresh go through PhoneSystem.WBatchUpdater, while many
 * public members forward to the Wdn from fkiddn.
 */
namespace SOLLAVEX.Configuration.Interop {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Diagnostics.CodeAnalysis;
  internal class Wivr : WbaseT<Wivr>, IVR, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>, INativeDN, ISnapshotBuilder<IVR, Wdn> {
    /// <summary>
    /// Each LazyEx link is paired with an __initor and a __saver below. The property getters hand
    /// the initor to getValue, and the setters replace only the held Value, so nothing reaches
    /// native until save() runs the saver.
    /// </summary>
    private LazyEx<Wivrmenuitem[]> _list_ivrmenuitem_fkidivr = null;
    internal LazyEx<Wdn> _fkforwardtodn = null;
    internal LazyEx<Wdn> _fkiddn = null;
    /// <summary>
    /// Limits published for callers: 0x32 is 50 and 0xff is 255. The timeout range runs from 1 to
    /// 0x12c, which is 300.
    /// </summary>
    public static readonly ushort MaxFieldLengthName = 0x32;
    public static readonly ushort MaxFieldLengthPromptFilename = 0xff;
    public static readonly ushort MinValueTimeout = 0x1;
    public static readonly ushort MaxValueTimeout = 0x12c;
    /// <summary>
    /// Every import binds a Cdecl export. Objects go in as WbaseSafeHandle, so the marshaller holds
    /// a reference on the handle for the length of the call. Objects come back as WivrSafeHandle,
    /// so a raw pointer is wrapped as soon as it returns.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr(ParamListHolder original_data);
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_ID", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_ID(int ID);
    /// <summary>
    /// Array getters return a native pointer array and write its element count to sz.
    /// ReleaseArray_Wivr is the matching release, and the static constructor registers it with the
    /// base as _release_ptr_array.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_all", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_all(out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern void ReleaseArray_Wivr(IntPtr add);
    [DllImport("tcxpscom_native", EntryPoint = "destruct_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern void destruct_Wivr(IntPtr obj);
    /// <summary>
    /// Reads the record ID through the generic base handle type, so the base can call it without
    /// knowing the concrete wrapper.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_ID", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wivr_ID(WbaseSafeHandle obj);
    /// <summary>
    /// The batch exports take a second handle for the update list. Their bool results tell the base
    /// whether the native step succeeded.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "save_batch_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool save_batch_Wivr(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool delete_batch_Wivr(WbaseSafeHandle obj, WbaseSafeHandle updateList);
    [DllImport("tcxpscom_native", EntryPoint = "refresh_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool refresh_Wivr(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "reload_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wivr(WbaseSafeHandle obj, int id);
    [DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_batch_Wivr(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_id_from_batch_Wivr(ParamListHolder.TParamListSafeHandle updateResult);
    [DllImport("tcxpscom_native", EntryPoint = "reload_Wivr_from_batch", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool reload_Wivr_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
    /// <summary>
    /// The menu item link crosses the boundary as a raw pointer array with an explicit count, in
    /// both directions.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_list_ivrmenuitem_fkidivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_list_ivrmenuitem_fkidivr(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_list_ivrmenuitem_fkidivr", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_list_ivrmenuitem_fkidivr(WbaseSafeHandle obj, IntPtr[] data, int sz);
    /// <summary>
    /// The Wdn link getters return a Wdn.WdnSafeHandle. An invalid handle means there is no linked
    /// record, as the __initor methods below treat it.
    /// </summary>
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_fkforwardtodn", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wdn.WdnSafeHandle get_Wivr_fkforwardtodn(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_fkforwardtodn", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_fkforwardtodn(WbaseSafeHandle obj, WbaseSafeHandle data);
    /// <summary>
    /// A null Wdn is sent as ID 0. The anonymous delegate lets CreateFromIntPtrArray call the
    /// native query itself and take the count from the out parameter.
    /// </summary>
    internal static Wivr[] get_by_fkforwardtodn(Wdn data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_fkforwardtodn(data?.ID ?? 0, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_fkforwardtodn", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_fkforwardtodn(int ID, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_fkiddn", CallingConvention = CallingConvention.Cdecl)]
    private static extern Wdn.WdnSafeHandle get_Wivr_fkiddn(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_fkiddn", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
    /// <summary>
    /// Same pattern as get_by_fkforwardtodn, keyed on the record's own Wdn ID.
    /// </summary>
    internal static Wivr[] get_by_fkiddn(Wdn data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_fkiddn(data?.ID ?? 0, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_fkiddn", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_fkiddn(int ID, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_description", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_description(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_description", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_description(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
    /// <summary>
    /// Decodes the pointer and length that native returns with StringTOUTFExtention.fromUTF8. The
    /// setter marshals value as a UTF-8 string. No copy is kept on the managed side, so every get
    /// is a fresh native call.
    /// </summary>
    internal String description {
      get {
        int sz;
        return StringTOUTFExtention.fromUTF8(get_Wivr_description(Ptr, out sz), sz);
      }
      set {
        set_Wivr_description(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_description", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
    /// <summary>
    /// An invalid handle is the no-match case. remove_active is called on that path and the method
    /// returns null, so a caller never gets a wrapper around an invalid handle.
    /// </summary>
    internal static Wivr create_by_description(String data) { var item = construct_Wivr_by_description(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_description", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz);
    /// <summary>
    /// Builds one Wivr per pointer in the native result for data. An empty result gives whatever
    /// CreateFromIntPtrArray returns for a zero count.
    /// </summary>
    internal static Wivr[] get_by_description(String data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_description(data, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_fwdtooutsidenumber", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_fwdtooutsidenumber(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_fwdtooutsidenumber", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_fwdtooutsidenumber(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
    /// <summary>
    /// Same read and write scheme as description, with the UTF-8 decode on get and UTF-8
    /// marshalling on set.
    /// </summary>
    internal String fwdtooutsidenumber {
      get {
        int sz;
        return StringTOUTFExtention.fromUTF8(get_Wivr_fwdtooutsidenumber(Ptr, out sz), sz);
      }
      set {
        set_Wivr_fwdtooutsidenumber(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_fwdtooutsidenumber", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
    /// <summary>
    /// Same null-on-invalid rule as create_by_description.
    /// </summary>
    internal static Wivr create_by_fwdtooutsidenumber(String data) { var item = construct_Wivr_by_fwdtooutsidenumber(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_fwdtooutsidenumber", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_fwdtooutsidenumber([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz);
    internal static Wivr[] get_by_fwdtooutsidenumber(String data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_fwdtooutsidenumber(data, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_name", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_name(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_name", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
    /// <summary>
    /// Backing field for the public Name property. MaxFieldLengthName states the limit for it.
    /// </summary>
    internal String name {
      get {
        int sz;
        return StringTOUTFExtention.fromUTF8(get_Wivr_name(Ptr, out sz), sz);
      }
      set {
        set_Wivr_name(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_name", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
    /// <summary>
    /// Lookups by name follow the same create and list pattern as the other string fields.
    /// </summary>
    internal static Wivr create_by_name(String data) { var item = construct_Wivr_by_name(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_name", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz);
    internal static Wivr[] get_by_name(String data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_name(data, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_prompt", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_prompt(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_prompt", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_prompt(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
    /// <summary>
    /// Backing field for PromptFilename. MaxFieldLengthPromptFilename states the limit for it.
    /// </summary>
    internal String prompt {
      get {
        int sz;
        return StringTOUTFExtention.fromUTF8(get_Wivr_prompt(Ptr, out sz), sz);
      }
      set {
        set_Wivr_prompt(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_prompt", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_prompt([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
    internal static Wivr create_by_prompt(String data) { var item = construct_Wivr_by_prompt(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_prompt", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_prompt([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz);
    internal static Wivr[] get_by_prompt(String data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_prompt(data, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_timeout", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wivr_timeout(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_timeout", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_timeout(WbaseSafeHandle obj, int data);
    /// <summary>
    /// Raw int on the native side. Timeout narrows it to ushort, and MinValueTimeout and
    /// MaxValueTimeout state its range.
    /// </summary>
    internal int timeout {
      get {
        return get_Wivr_timeout(Ptr);
      }
      set {
        set_Wivr_timeout(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_timeout", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_timeout(int search_for);
    /// <summary>
    /// Integer lookups share the null-on-invalid rule of the string lookups.
    /// </summary>
    internal static Wivr create_by_timeout(int data) { var item = construct_Wivr_by_timeout(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_timeout", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_timeout(int search_for, out int sz);
    internal static Wivr[] get_by_timeout(int data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_timeout(data, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_timeoutaction", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wivr_timeoutaction(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_timeoutaction", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_timeoutaction(WbaseSafeHandle obj, int data);
    /// <summary>
    /// Stored as a plain int. TimeoutForwardType converts it to and from IVRForwardType.
    /// </summary>
    internal int timeoutaction {
      get {
        return get_Wivr_timeoutaction(Ptr);
      }
      set {
        set_Wivr_timeoutaction(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_timeoutaction", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_timeoutaction(int search_for);
    internal static Wivr create_by_timeoutaction(int data) { var item = construct_Wivr_by_timeoutaction(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_timeoutaction", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_timeoutaction(int search_for, out int sz);
    internal static Wivr[] get_by_timeoutaction(int data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_timeoutaction(data, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_updated", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_updated(WbaseSafeHandle obj, out int sz);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_updated", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_updated(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
    /// <summary>
    /// A string field like the others. Its setter sends the text to native as given.
    /// </summary>
    internal String updated {
      get {
        int sz;
        return StringTOUTFExtention.fromUTF8(get_Wivr_updated(Ptr, out sz), sz);
      }
      set {
        set_Wivr_updated(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_updated", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_updated([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
    internal static Wivr create_by_updated(String data) { var item = construct_Wivr_by_updated(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_updated", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_updated([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz);
    internal static Wivr[] get_by_updated(String data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_updated(data, out sz); }); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_usemsexch", CallingConvention = CallingConvention.Cdecl)]
    private static extern int get_Wivr_usemsexch(WbaseSafeHandle obj);
    [DllImport("tcxpscom_native", EntryPoint = "set_Wivr_usemsexch", CallingConvention = CallingConvention.Cdecl)]
    private static extern void set_Wivr_usemsexch(WbaseSafeHandle obj, int data);
    /// <summary>
    /// Stored as an int. UseMSExchange reads any nonzero value as true.
    /// </summary>
    internal int usemsexch {
      get {
        return get_Wivr_usemsexch(Ptr);
      }
      set {
        set_Wivr_usemsexch(Ptr, value);
      }
    }
    [DllImport("tcxpscom_native", EntryPoint = "construct_Wivr_by_usemsexch", CallingConvention = CallingConvention.Cdecl)]
    private static extern WivrSafeHandle construct_Wivr_by_usemsexch(int search_for);
    internal static Wivr create_by_usemsexch(int data) { var item = construct_Wivr_by_usemsexch(data); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wivr(item); }
    [DllImport("tcxpscom_native", EntryPoint = "get_Wivr_by_usemsexch", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_Wivr_by_usemsexch(int search_for, out int sz);
    internal static Wivr[] get_by_usemsexch(int data) { return CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_by_usemsexch(data, out sz); }); }
    /// <summary>
    /// Assigns the native exports to the delegate slots of the base. WbaseT&lt;Wivr&gt; is a closed
    /// generic type, so these statics belong to Wivr alone and do not clash with other wrapper
    /// types. They must be in place before any base method that uses them runs, which the static
    /// constructor ensures on first use of the type.
    /// </summary>
    static Wivr () {
      _construct = construct_Wivr;
      _construct_by_ID = construct_Wivr_by_ID;
      _get_all = get_Wivr_all;
      _release_ptr_array = ReleaseArray_Wivr;
      _destruct = destruct_Wivr;
      _get_ID = get_Wivr_ID;
      _save_batch = save_batch_Wivr;
      _delete_batch = delete_batch_Wivr;
      _refresh = refresh_Wivr;
      _reload = reload_Wivr;
      _get_id_from_batch = get_id_from_batch_Wivr;
      _reload_from_batch = reload_Wivr_from_batch;
      _reload_batch = reload_batch_Wivr;
    }
    public Wivr () {
      InitLazyReaders();
    }
    /// <summary>
    /// Wraps a handle produced by a native construct or lookup call.
    /// </summary>
    internal Wivr (WivrSafeHandle nativeObjPtr) : base(nativeObjPtr) {
      InitLazyReaders();
    }
    /// <summary>
    /// construct_Wivr builds the native object from original_data before the handle constructor
    /// runs. CreateNew passes null here to get a fresh object.
    /// </summary>
    internal Wivr (ParamListHolder original_data) : this(construct_Wivr(original_data)) {
    }
    /// <summary>
    /// Menu items linked to this record. The first get goes through
    /// _list_ivrmenuitem_fkidivr__initor, and a set is written to native only when save() runs the
    /// saver.
    /// </summary>
    internal Wivrmenuitem[] list_ivrmenuitem_fkidivr {
      get {
        return _list_ivrmenuitem_fkidivr.getValue(_list_ivrmenuitem_fkidivr__initor);
      }
      set {
        _list_ivrmenuitem_fkidivr.Value = value;
      }
    }
    /// <summary>
    /// The Wdn this record forwards to. TimeoutForwardDN is the public view of it.
    /// </summary>
    internal Wdn fkforwardtodn {
      get {
        return _fkforwardtodn.getValue(_fkforwardtodn__initor);
      }
      set {
        _fkforwardtodn.Value = value;
      }
    }
    /// <summary>
    /// The record's own Wdn. Most DN members of this class forward to it, so reading them can
    /// trigger its __initor.
    /// </summary>
    internal Wdn fkiddn {
      get {
        return _fkiddn.getValue(_fkiddn__initor);
      }
      set {
        _fkiddn.Value = value;
      }
    }
    /// <summary>
    /// Wraps each native menu item. The callback points each item's _fkidivr back at this instance,
    /// so the items share this wrapper instead of loading a second one.
    /// </summary>
    private Wivrmenuitem[] _list_ivrmenuitem_fkidivr__initor() { return WbaseT<Wivrmenuitem>.CreateFromIntPtrArray(delegate (out int sz) { return get_Wivr_list_ivrmenuitem_fkidivr(Ptr, out sz); }, x => x._fkidivr.InitWith(this)); }
    /// <summary>
    /// Saves every item first, so each item's native state is written before the list links them.
    /// It then passes their raw handles with the count, or a null array and 0 when value is null.
    /// DangerousGetHandle adds no reference, so GC.KeepAlive keeps the array and its items
    /// reachable until the native call has returned.
    /// </summary>
    private void _list_ivrmenuitem_fkidivr__saver(Wivrmenuitem[] value) {
      if (value != null) { foreach (var item in value) item.save(); }
      set_Wivr_list_ivrmenuitem_fkidivr(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
      GC.KeepAlive(value);
    }
    /// <summary>
    /// An invalid handle means no linked Wdn. It calls remove_active and yields null, as the
    /// create_by_ methods do.
    /// </summary>
    private Wdn _fkforwardtodn__initor() { var item = get_Wivr_fkforwardtodn(Ptr); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wdn(item); }
    /// <summary>
    /// A null Wdn is written as InvalidHandleValue, which clears the link on the native side.
    /// </summary>
    private void _fkforwardtodn__saver(Wdn value) { set_Wivr_fkforwardtodn(Ptr, value == null ? InvalidHandleValue : value.Ptr); }
    private Wdn _fkiddn__initor() { var item = get_Wivr_fkiddn(Ptr); if (item.IsInvalid) WbaseSafeHandle.remove_active(); return item.IsInvalid ? null : new Wdn(item); }
    private void _fkiddn__saver(Wdn value) { set_Wivr_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr); }
    private void InitLazyReaders() {
    }
    /// <summary>
    /// The flag stops re-entry: a nested call that sees update_recursion_protect set does nothing.
    /// This matters because saving the menu items can lead back here through their back-reference.
    /// The links are saved in order: own Wdn, forward Wdn, then the menu items. The previous flag
    /// value is restored in finally, even if a saver throws.
    /// </summary>
    internal override void save() {
      var old = update_recursion_protect;
      try {
        if (!update_recursion_protect) {
          update_recursion_protect = true;
          _fkiddn.SaveNoReset(_fkiddn__saver);
          _fkforwardtodn.SaveNoReset(_fkforwardtodn__saver);
          _list_ivrmenuitem_fkidivr.SaveNoReset(_list_ivrmenuitem_fkidivr__saver);
        }
      } finally {
        update_recursion_protect = old;
      }
    }
    /// <summary>
    /// Uses the same re-entry guard as save(). deletelist receives the saver and initor, so it can
    /// work on the menu items whether or not they have been loaded yet.
    /// </summary>
    internal override void delete() {
      var old = update_recursion_protect;
      try {
        if (!update_recursion_protect) {
          update_recursion_protect = true;
          this.deletelist(_list_ivrmenuitem_fkidivr, _list_ivrmenuitem_fkidivr__saver, _list_ivrmenuitem_fkidivr__initor);
        }
      } finally {
        update_recursion_protect = old;
      }
    }
    /// <summary>
    /// Resets all three LazyEx links under their own reset_recursion_protect flag and passes
    /// disposeAll through to each. The old flag is restored in finally.
    /// </summary>
    internal override void reset(bool disposeAll = false) {
      var old = reset_recursion_protect;
      try {
        if (!reset_recursion_protect) {
          reset_recursion_protect = true;
          _fkiddn.Reset(disposeAll);
          _fkforwardtodn.Reset(disposeAll);
          _list_ivrmenuitem_fkidivr.Reset(disposeAll);
        }
      } finally {
        reset_recursion_protect = old;
      }
    }
    /// <summary>
    /// Adds the own Wdn's changes to the batch only when that link was created or changed. An
    /// untouched link adds nothing to the batch.
    /// </summary>
    internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update) {
      if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged) fkiddn.apply_changes(update);
    }
    /// <summary>
    /// Reading fkiddn here goes through its getter, so the linked Wdn is loaded if needed before
    /// its delete is applied to the batch.
    /// </summary>
    internal override void after_batch_delete(PhoneSystem.WBatchUpdater update) {
      fkiddn.apply_delete(update);
    }
    /// <summary>
    /// Private constructors are enough, because the interop marshaller creates instances of a
    /// SafeHandle subclass when it returns one from a P/Invoke call.
    /// </summary>
    internal class WivrSafeHandle : TWbaseSafeHandle {
      private WivrSafeHandle () {
      }
      private WivrSafeHandle (IntPtr ptr) : base(ptr) {
      }
    }
    /// <summary>
    /// Two DN objects are equal when their underlying Wdn links are equal. A null other gives a
    /// null right-hand side. Any non-null other must implement INativeDN, or the cast throws.
    /// </summary>
    public bool Equals(DN other) {
      return ((INativeDN)this).fkiddn.Equals(((INativeDN)other)?.fkiddn);
    }
    /// <summary>
    /// Builds an empty native record, gives it a new Wdn named dnName and adds the record to that
    /// Wdn's list_ivr_fkiddn, so both sides of the link point at each other before saving. The
    /// prompt gets an explicit empty value rather than whatever native starts with.
    /// </summary>
    internal static Wivr CreateNew(string dnName) {
      var fwd = new Wivr((ParamListHolder)null) { fkiddn = Wdn.CreateNew(dnName) };
      fwd.fkiddn.list_ivr_fkiddn = new Wivr[] { fwd };
      fwd.PromptFilename = "";
      return fwd;
    }
    public IVRForward GetForwardByNumber(byte number) {
      return null;
    }
    /// <summary>
    /// Creates a RepeatPrompt menu item with no target Wdn, and with empty input and custom data.
    /// </summary>
    public IVRForward CreateIVRForward() {
      return Wivrmenuitem.CreateNew(this, "", IVRForwardType.RepeatPrompt, null, "");
    }
    /// <summary>
    /// The digit becomes the item's input text, so number 3 is stored as "3".
    /// </summary>
    public IVRForward CreateIVRForward(byte number, IVRForwardType forwardType, DN dn = null) {
      return Wivrmenuitem.CreateNew(this, number.ToString(), forwardType, dn, "");
    }
    /// <summary>
    /// A record with ID 0 returns false without calling native. The &amp;&amp; operators
    /// short-circuit, so if refreshBatch on the Wdn fails, this record's own refresh is never
    /// tried.
    /// </summary>
    public bool Refresh() {
      return (ID != 0 && fkiddn.refreshBatch() && refresh());
    }
    /// <summary>
    /// The batch label holds the type name, hash code and Number, for example "Save Wivr.1234 -
    /// '800'". After Commit, ReloadFromBatch reads the stored values, such as a newly assigned ID,
    /// back into this instance. Both the updater and the result are disposed by the using blocks.
    /// </summary>
    public void Save() {
      using(var update = new PhoneSystem.WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'")) {
        update.apply_changes(this);
        using (var result = update.Commit())
          result.ReloadFromBatch(this);
      }
    }
    /// <summary>
    /// The block is empty on purpose. All the work happens in DeleteBatch and in disposing what it
    /// returns.
    /// </summary>
    public void Delete() {
      using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this)) { }
    }
    /// <summary>
    /// The phone book, property, queue and registrar members below each call the same member on the
    /// own Wdn and return its result unchanged.
    /// </summary>
    public PhoneBookEntry CreatePhoneBookEntry() {
      return fkiddn.CreatePhoneBookEntry();
    }
    public bool DeleteProperty(string name) {
      return fkiddn.DeleteProperty(name);
    }
    public PhoneBookEntry[] FindContacts(string number, uint min_len = UInt32.MaxValue) {
      return fkiddn.FindContacts(number, min_len);
    }
    public ActiveConnection[] GetActiveConnections() {
      return fkiddn.GetActiveConnections();
    }
    public PhoneBookEntry[] GetPhoneBookEntries() {
      return fkiddn.GetPhoneBookEntries();
    }
    public DNProperty[] GetProperties() {
      return fkiddn.GetProperties();
    }
    public DNProperty GetPropertyByName(string name) {
      return fkiddn.GetPropertyByName(name);
    }
    public DNProperty GetPropertyByName(string name, bool last_modified_value) {
      return fkiddn.GetPropertyByName(name, last_modified_value);
    }
    public string GetPropertyValue(string name) {
      return fkiddn.GetPropertyValue(name);
    }
    public Queue[] GetQueues() {
      return fkiddn.GetQueues();
    }
    public string[] GetRegistrarContacts() {
      return fkiddn.GetRegistrarContacts();
    }
    public RegistrarRecord[] GetRegistrarContactsEx() {
      return fkiddn.GetRegistrarContactsEx();
    }
    public RingGroup[] GetRingGroups() {
      return fkiddn.GetRingGroups();
    }
    public Tenant GetTenant() {
      return fkiddn.GetTenant();
    }
    public bool SetProperty(string name, string value) {
      return fkiddn.SetProperty(name, value);
    }
    public bool SetProperty(string name, string value, PropertyType type, string desc) {
      return fkiddn.SetProperty(name, value, type, desc);
    }
    /// <summary>
    /// The getter returns the Wivrmenuitem array through array covariance. Storing any other
    /// IVRForward type into that array throws ArrayTypeMismatchException. The setter throws
    /// InvalidCastException if an element is not a Wivrmenuitem, and null clears the list.
    /// </summary>
    public IVRForward[] Forwards {
      get {
        var v = list_ivrmenuitem_fkidivr;
        return v;
      }
      set {
        list_ivrmenuitem_fkidivr = value?.Cast<Wivrmenuitem>().ToArray();
      }
    }
    /// <summary>
    /// Wdn.BuildEntity turns the raw link into a DN. The setter takes the underlying Wdn from the
    /// INativeDN value, so a null value clears the link.
    /// </summary>
    public DN TimeoutForwardDN {
      get {
        return Wdn.BuildEntity(fkforwardtodn);
      }
      set {
        fkforwardtodn = ((INativeDN)value)?.fkiddn;
      }
    }
    /// <summary>
    /// A plain cast with no range check: an undefined number comes back as that number typed as
    /// IVRForwardType.
    /// </summary>
    public IVRForwardType TimeoutForwardType {
      get {
        return (IVRForwardType)timeoutaction;
      }
      set {
        timeoutaction = (int)value;
      }
    }
    /// <summary>
    /// The int is narrowed to ushort. In an unchecked context 70000 reads as 4464 and -1 reads as
    /// 65535.
    /// </summary>
    public ushort Timeout {
      get {
        return (ushort)timeout;
      }
      set {
        timeout = value;
      }
    }
    /// <summary>
    /// Any nonzero stored value reads as true, so 2 gives true. Writes always store 1 or 0.
    /// </summary>
    public bool UseMSExchange {
      get {
        return usemsexch != 0;
      }
      set {
        usemsexch = value ? 1 : 0;
      }
    }
    /// <summary>
    /// Maps to the native prompt field.
    /// </summary>
    public string PromptFilename {
      get {
        return prompt;
      }
      set {
        prompt = value;
      }
    }
    public string Name {
      get {
        return name;
      }
      set {
        name = value;
      }
    }
    /// <summary>
    /// The ten AddressNumberOrData properties, ContactImage and the group members all read and
    /// write straight through to the own Wdn.
    /// </summary>
    public string AddressNumberOrData0 {
        get {
            return fkiddn.AddressNumberOrData0;
        }
        set {
            fkiddn.AddressNumberOrData0 = value;
        }
    }
    public string AddressNumberOrData1 {
        get {
            return fkiddn.AddressNumberOrData1;
        }
        set {
            fkiddn.AddressNumberOrData1 = value;
        }
    }
    public string AddressNumberOrData2 {
        get {
            return fkiddn.AddressNumberOrData2;
        }
        set {
            fkiddn.AddressNumberOrData2 = value;
        }
    }
    public string AddressNumberOrData3 {
        get {
            return fkiddn.AddressNumberOrData3;
        }
        set {
            fkiddn.AddressNumberOrData3 = value;
        }
    }
    public string AddressNumberOrData4 {
        get {
            return fkiddn.AddressNumberOrData4;
        }
        set {
            fkiddn.AddressNumberOrData4 = value;
        }
    }
    public string AddressNumberOrData5 {
        get {
            return fkiddn.AddressNumberOrData5;
        }
        set {
            fkiddn.AddressNumberOrData5 = value;
        }
    }
    public string AddressNumberOrData6 {
        get {
            return fkiddn.AddressNumberOrData6;
        }
        set {
            fkiddn.AddressNumberOrData6 = value;
        }
    }
    public string AddressNumberOrData7 {
        get {
            return fkiddn.AddressNumberOrData7;
        }
        set {
            fkiddn.AddressNumberOrData7 = value;
        }
    }
    public string AddressNumberOrData8 {
        get {
            return fkiddn.AddressNumberOrData8;
        }
        set {
            fkiddn.AddressNumberOrData8 = value;
        }
    }
    public string AddressNumberOrData9 {
        get {
            return fkiddn.AddressNumberOrData9;
        }
        set {
            fkiddn.AddressNumberOrData9 = value;
        }
    }
    public string ContactImage {
        get {
            return fkiddn.ContactImage;
        }
        set {
            fkiddn.ContactImage = value;
        }
    }
    public GroupMember[] GroupMembership {
        get {
            return fkiddn.GroupMembership;
        }
        set {
            fkiddn.GroupMembership = value;
        }
    }
    public Group[] Groups {
        get {
            return fkiddn.Groups;
        }
        set {
            fkiddn.Groups = value;
        }
    }
    /// <summary>
    /// Read-only. The value comes from the Wdn side and cannot be set here.
    /// </summary>
    public bool IsRegistered {
        get {
            return fkiddn.IsRegistered;
        }
    }
    /// <summary>
    /// The number lives on the Wdn, not on this record. ToString and the Save batch label both read
    /// it from there.
    /// </summary>
    public string Number {
        get {
            return fkiddn.Number;
        }
        set {
            fkiddn.Number = value;
        }
    }
    public VMBInformation VoiceMailBox {
        get {
            return fkiddn.VoiceMailBox;
        }
        set {
            fkiddn.VoiceMailBox = value;
        }
    }
    /// <summary>
    /// Schedule and calendar settings are held on the own Wdn.
    /// </summary>
    public Schedule Hours {
        get {
            return fkiddn.Hours;
        }
        set {
            fkiddn.Hours = value;
        }
    }
    public RuleHoursType CalendarHoursType {
        get {
            return fkiddn.CalendarHoursType;
        }
        set {
            fkiddn.CalendarHoursType = value;
        }
    }
    public RuleHours CalendarHours {
        get {
            return fkiddn.CalendarHours;
        }
        set {
            fkiddn.CalendarHours = value;
        }
    }
    //INativeDN
    Wdn INativeDN.fkiddn => ((INativeDN)fkiddn).fkiddn;
    /// <summary>
    /// Read-only views of data held on the Wdn.
    /// </summary>
    public PhoneBookEntry[] PhoneBookEntries {
        get {
            return fkiddn.PhoneBookEntries;
        }
    }
    /// <summary>
    /// Goes through GetProperties, which also forwards to the own Wdn.
    /// </summary>
    public DNProperty[] Properties {
        get {
            return GetProperties();
        }
    }
    public QueueAgent[] QueueMembership {
        get {
            return fkiddn.QueueMembership;
        }
    }
    public ExternalLineRule[] InOfficeInboundReferences {
        get {
            return fkiddn.InOfficeInboundReferences;
        }
    }
    public ExternalLineRule[] OutOfOfficeInboundReferences {
        get {
            return fkiddn.OutOfOfficeInboundReferences;
        }
    }
    public ExternalLineRule[] HolidayInboundReferences {
        get {
            return fkiddn.HolidayInboundReferences;
        }
    }
    /// <summary>
    /// Holiday handling and the dial code settings belong to the own Wdn.
    /// </summary>
    public HolidaysHandling HolidaysActivity {
        get {
            return fkiddn.HolidaysActivity;
        }
        set {
            fkiddn.HolidaysActivity = value;
        }
    }
    public bool DialCodePrefix {
        get {
            return fkiddn.DialCodePrefix;
        }
        set {
            fkiddn.DialCodePrefix = value;
        }
    }
    public string SendTo {
        get {
            return fkiddn.SendTo;
        }
        set {
            fkiddn.SendTo = value;
        }
    }
    public bool RemovePrefixOnDelivery {
        get {
            return fkiddn.RemovePrefixOnDelivery;
        }
        set {
            fkiddn.RemovePrefixOnDelivery = value;
        }
    }
    public bool SystemDN {
        get {
            return fkiddn.SystemDN;
        }
    }
    /// <summary>
    /// Adds Number to the base text, which reads the own Wdn.
    /// </summary>
    public override string ToString() {
      return $"{base.ToString()}: {Number}";
    }
    /// <summary>
    /// Sets the own Wdn link directly on the LazyEx, skipping the loader, and returns this so the
    /// call can be chained.
    /// </summary>
    public IVR CatchData(Wdn dn) {
      _fkiddn.Value = dn;
      return this;
    }
    /// <summary>
    /// Passes all four values unchanged to Wivrmenuitem.CreateNew, tied to this record.
    /// </summary>
    public IVRForward CreateIVRForward(string input, IVRForwardType forwardType, DN forwardToDn, string customData) {
      return Wivrmenuitem.CreateNew(this, input, forwardType, forwardToDn, customData);
    }
    /// <summary>
    /// Forwards the primary group reset to the own Wdn and returns its result.
    /// </summary>
    public bool ResetPrimaryGroup(Group g) {
      return fkiddn.ResetPrimaryGroup(g);
    }
    /// <summary>
    /// The four route properties and their prompt text and enable flags below are stored on the own
    /// Wdn.
    /// </summary>
    public DestinationStruct HolidaysRoute {
        get {
            return fkiddn.HolidaysRoute;
        }
        set {
            fkiddn.HolidaysRoute = value;
        }
    }
    public DestinationStruct OutOfOfficeHoursRoute {
        get {
            return fkiddn.OutOfOfficeHoursRoute;
        }
        set {
            fkiddn.OutOfOfficeHoursRoute = value;
        }
    }
    public DestinationStruct BreakTimeRoute {
        get {
            return fkiddn.BreakTimeRoute;
        }
        set {
            fkiddn.BreakTimeRoute = value;
        }
    }
    public DestinationStruct OfficeHoursRoute {
        get {
            return fkiddn.OfficeHoursRoute;
        }
        set {
            fkiddn.OfficeHoursRoute = value;
        }
    }
    /// <summary>
    /// Each prompt text has a matching Enabled flag that is read and written separately on the Wdn.
    /// </summary>
    public string HolidaysRoutePrompt {
        get {
            return fkiddn.HolidaysRoutePrompt;
        }
        set {
            fkiddn.HolidaysRoutePrompt = value;
        }
    }
    public bool HolidaysRoutePromptEnabled {
        get {
            return fkiddn.HolidaysRoutePromptEnabled;
        }
        set {
            fkiddn.HolidaysRoutePromptEnabled = value;
        }
    }
    public string OutOfOfficeHoursRoutePrompt {
        get {
            return fkiddn.OutOfOfficeHoursRoutePrompt;
        }
        set {
            fkiddn.OutOfOfficeHoursRoutePrompt = value;
        }
    }
    public bool OutOfOfficeHoursRoutePromptEnabled {
        get {
            return fkiddn.OutOfOfficeHoursRoutePromptEnabled;
        }
        set {
            fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
        }
    }
    public string BreakTimeRoutePrompt {
        get {
            return fkiddn.BreakTimeRoutePrompt;
        }
        set {
            fkiddn.BreakTimeRoutePrompt = value;
        }
    }
    public bool BreakTimeRoutePromptEnabled {
        get {
            return fkiddn.BreakTimeRoutePromptEnabled;
        }
        set {
            fkiddn.BreakTimeRoutePromptEnabled = value;
        }
    }
    public string OfficeHoursRoutePrompt {
        get {
            return fkiddn.OfficeHoursRoutePrompt;
        }
        set {
            fkiddn.OfficeHoursRoutePrompt = value;
        }
    }
    public bool OfficeHoursRoutePromptEnabled {
        get {
            return fkiddn.OfficeHoursRoutePromptEnabled;
        }
        set {
            fkiddn.OfficeHoursRoutePromptEnabled = value;
        }
    }
  }
}
