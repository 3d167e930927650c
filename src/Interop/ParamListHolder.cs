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
}
