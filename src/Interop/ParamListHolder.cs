/*
 * Builds and reads a native keyed parameter list used as arguments for remote calls. RPCParameters
 * owns one ParamListHolderPtr and passes its handle to static ParamListHolder functions on every
 * Add and Get, so values live in native memory rather than in a managed collection. Disposing
 * RPCParameters disposes that handle.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration.Interop
{
  /// <summary>
  /// Implements IEnumerable so C# collection initializers, which need it together with Add, can
  /// fill the list, as in new RPCParameters { { "id", 5 } }; enumerating throws
  /// NotSupportedException.
  /// </summary>
  public class RPCParameters : IDisposable, System.Collections.IEnumerable
  {
    /// <summary>
    /// The signed value is reinterpreted as unsigned, so -1 is stored with bit pattern 0xFFFFFFFF.
    /// </summary>
    public void Add(string key, int val) => this.Add(key, (uint) val);

    public void Add(string key, uint val) => ParamListHolder.set_paramlist_int32(this.Ptr, key, val);

    /// <summary>
    /// Same reinterpretation at 64 bits before the int64 setter.
    /// </summary>
    public void Add(string key, long val) => this.Add(key, (ulong) val);

    public void Add(string key, ulong val) => ParamListHolder.set_paramlist_int64(this.Ptr, key, val);

    public void Add(string key, string val) => ParamListHolder.set_paramlist_string(this.Ptr, key, val);

    /// <summary>
    /// params lets bytes be passed one by one, as Add(key, 1, 2, 3); the length sent is
    /// array.Length.
    /// </summary>
    public void Add(string key, params byte[] array) => ParamListHolder.set_paramlist_binary(this.Ptr, key, array, array.Length);

    public void Add(string key, RPCParameters handle) => ParamListHolder.set_paramlist_handle(this.Ptr, key, handle.Ptr);

    internal ParamListHolder.TParamListSafeHandle Ptr => this.paramList.NativePtr;

    public void Dispose() => this.paramList.Dispose();

    public System.Collections.IEnumerator GetEnumerator() => throw new NotSupportedException();

    public bool Get(string name, out string value)
    {
      value = ParamListHolder.get_paramlist_string(this.paramList.NativePtr, name).fromUTF8();
      // True only for non-empty decoded text, so an empty stored string reports false.
      return !string.IsNullOrEmpty(value);
    }

    public bool Get(string name, out int value)
    {
      value = (int) ParamListHolder.get_paramlist_int32(this.paramList.NativePtr, name);
      // A stored 0 makes this return false, so the result alone cannot tell zero from other false
      // cases; the unsigned and 64-bit overloads test the same way.
      return value != 0;
    }

    public bool Get(string name, out uint value)
    {
      value = ParamListHolder.get_paramlist_int32(this.paramList.NativePtr, name);
      return (int) value != 0;
    }

    public bool Get(string name, out long value)
    {
      value = (long) ParamListHolder.get_paramlist_int64(this.paramList.NativePtr, name);
      return value != 0L;
    }

    public bool Get(string name, out ulong value)
    {
      value = ParamListHolder.get_paramlist_int64(this.paramList.NativePtr, name);
      return (long) value != 0L;
    }

    public bool Get(string name, out byte[] value)
    {
      IntPtr array = ParamListHolder.get_paramlist_binary(this.Ptr, name, out int sz);
      // A null pointer gives an empty array and false; otherwise sz bytes are copied into a new
      // managed array.
      if (array == IntPtr.Zero)
      {
        value = Array.Empty<byte>();
        return false;
      }
      value = new byte[sz];
      Marshal.Copy(array, value, 0, sz);
      return true;
    }

    private ParamListHolderPtr paramList = new ParamListHolderPtr();
  }

  internal class ParamListHolderPtr : IDisposable
  {
    private ParamListHolder.TParamListSafeHandle myHolderPtr;

    /// <summary>
    /// With no argument, a null holder is passed to construct_WParamListHolder to create the native
    /// list.
    /// </summary>
    public ParamListHolderPtr(ParamListHolder wholder = null) => this.myHolderPtr = ParamListHolder.construct_WParamListHolder(wholder);

    public ParamListHolderPtr(ParamListHolder.TParamListSafeHandle wholder) => this.myHolderPtr = wholder;

    /// <summary>
    /// Safe to call twice: the first call disposes and clears the handle, and later calls stop at
    /// the null check.
    /// </summary>
    public void Dispose()
    {
      GC.SuppressFinalize(this);
      if (this.myHolderPtr == null || this.myHolderPtr.IsInvalid)
        return;
      this.myHolderPtr.Dispose();
      this.myHolderPtr = (ParamListHolder.TParamListSafeHandle) null;
    }

    public ParamListHolder.TParamListSafeHandle NativePtr => this.myHolderPtr;
  }

  /// <summary>
  /// Native keyed parameter list: the free functions of the native core that build, read and
  /// store lists of named values. An instance passed to a construct call is the data that the new
  /// native object starts from; null starts an empty one.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class ParamListHolder
  {
    private const string Native = "tcxpscom_native";

    /// <summary>
    /// The native list that a callback hands over; valid while the callback runs.
    /// </summary>
    private IntPtr handle_;

    internal IntPtr HandleValue => handle_;

    internal int GetInt32(string name) => (int)get_paramlist_int32(handle_, name);

    internal string GetString(string name) => get_paramlist_string(handle_, name).fromUTF8();

    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint get_paramlist_int32(IntPtr obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_paramlist_string(IntPtr obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

    internal class TParamListSafeHandle : WbaseT<TParamListHolder>.TWbaseSafeHandle
    {
      private TParamListSafeHandle() : base() { }
      internal TParamListSafeHandle(IntPtr ptr) : base(ptr) { }
      protected override bool ReleaseHandle()
      {
        Wbase.WbaseSafeHandle.remove_active();
        destruct_WParamListHolder(handle);
        return true;
      }
    }

    /// <summary>
    /// Closed type that gives the list handle its place among the wrapper handles.
    /// </summary>
    internal class TParamListHolder : WbaseT<TParamListHolder> { }

    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern TParamListSafeHandle construct_WParamListHolder(ParamListHolder original_data);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern TParamListSafeHandle construct_WParamListHolder_by_ID([MarshalAs(UnmanagedType.LPUTF8Str)] string className, int id);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void destruct_WParamListHolder(IntPtr obj);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr get_WParamListHolder_all([MarshalAs(UnmanagedType.LPUTF8Str)] string className, out int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ReleaseArray_WParamListHolder_all(IntPtr arr);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr get_WParamListHolder_by_string_value([MarshalAs(UnmanagedType.LPUTF8Str)] string className, [MarshalAs(UnmanagedType.LPUTF8Str)] string field, IntPtr value, out int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr get_WParamListHolder_by_int_value([MarshalAs(UnmanagedType.LPUTF8Str)] string className, [MarshalAs(UnmanagedType.LPUTF8Str)] string field, int value, out int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr direct_search_object([MarshalAs(UnmanagedType.LPUTF8Str)] string className, [MarshalAs(UnmanagedType.LPUTF8Str)] string table, [MarshalAs(UnmanagedType.LPUTF8Str)] string field, [MarshalAs(UnmanagedType.LPUTF8Str)] string value, out int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool update_object(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string refreshClass, [MarshalAs(UnmanagedType.LPUTF8Str)] string table, [MarshalAs(UnmanagedType.LPUTF8Str)] string idField);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool delete_object(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string table, [MarshalAs(UnmanagedType.LPUTF8Str)] string idField);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool save_batch_WParamListHolder(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string table, [MarshalAs(UnmanagedType.LPUTF8Str)] string idField, Wbase.WbaseSafeHandle list);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern bool delete_batch_WParamListHolder(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string table, [MarshalAs(UnmanagedType.LPUTF8Str)] string idField, Wbase.WbaseSafeHandle list);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void discard_all_data(Wbase.WbaseSafeHandle obj);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void set_paramlist_int32(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, uint value);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern uint get_paramlist_int32(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void set_paramlist_int64(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, ulong value);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern ulong get_paramlist_int64(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void set_paramlist_string(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr get_paramlist_string(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void set_paramlist_binary(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, byte[] data, int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr get_paramlist_binary(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, out int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void set_paramlist_handle(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, Wbase.WbaseSafeHandle value);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void set_paramlist_stringarray(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, IntPtr[] data, int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr get_paramlist_stringarray(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, out int sz);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void Release_paramlist_stringarray(IntPtr arr);
    [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr get_paramlist_names(Wbase.WbaseSafeHandle obj, out int sz);

    /// <summary>
    /// Every string value of the list, by name.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, string> GetAllStringValues(Wbase.WbaseSafeHandle obj)
    {
      var result = new System.Collections.Generic.Dictionary<string, string>();
      IntPtr names = get_paramlist_names(obj, out int sz);
      if (names == IntPtr.Zero)
        return result;
      for (int i = 0; i < sz; i++)
      {
        string name = Marshal.ReadIntPtr(names, i * IntPtr.Size).fromUTF8();
        result[name] = get_paramlist_string(obj, name).fromUTF8();
      }
      Release_paramlist_stringarray(names);
      return result;
    }

    /// <summary>
    /// The same values for an object whose update result is a list too.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, string> GetAllStringValuesUpdateWrapper(Wbase.WbaseSafeHandle obj) => GetAllStringValues(obj);

    /// <summary>
    /// Free strings are named values kept beside an object's columns.
    /// </summary>
    internal static string GetFreeString<T>(T obj, string name) where T : Wbase => get_paramlist_string(obj.Ptr, name).fromUTF8();

    internal static void SetFreeString<T>(T obj, string name, string value) where T : Wbase => set_paramlist_string(obj.Ptr, name, value);
  }
}
