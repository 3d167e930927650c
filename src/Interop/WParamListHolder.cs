/*
 * Generic base for record types held in native parameter lists: the closed type's static ClassName
 * names the native class, and IdField names the integer field used as its ID. The static
 * constructor points the shared construct, destruct, list-all and ID delegates at ParamListHolder
 * calls that read ClassName and IdField only when invoked, so a concrete type must set both before
 * using them. SelectBy queries records by a field's string or integer value, and the Get/Set
 * helpers read and write single fields of this record by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

#pragma warning disable CS8632

namespace SOLLAVEX.Configuration.Interop
{
  internal abstract class WParamListHolder<T> : WbaseT<T> where T : WParamListHolder<T>, new() 
  {
    /// <summary>
    /// Static members of a generic class are separate for each T, so each concrete record type
    /// keeps its own ClassName and IdField.
    /// </summary>
    internal static string ClassName { get; set; }
    internal static string IdField { get; set; }
    private static Wbase.WbaseSafeHandle construct_WParamListHolder_by_ID(Int32 id) => ParamListHolder.construct_WParamListHolder_by_ID(ClassName, id);
    private static Int32 get_WParamListHolder_ID(Wbase.WbaseSafeHandle obj) => (int)ParamListHolder.get_paramlist_int32(obj, IdField);
    private static nint get_WParamListHolder_all(out Int32 sz) => ParamListHolder.get_WParamListHolder_all(ClassName, out sz);
    private static nint retresh_WParamListHolder_all (out Int32 sz) => ParamListHolder.get_WParamListHolder_all(ClassName, out sz);
    static WParamListHolder()
    {
      _construct = ParamListHolder.construct_WParamListHolder;
      _construct_by_ID = construct_WParamListHolder_by_ID;
      _destruct = ParamListHolder.destruct_WParamListHolder;
      _get_all = get_WParamListHolder_all;
      _release_ptr_array = ParamListHolder.ReleaseArray_WParamListHolder_all;
      _get_ID = get_WParamListHolder_ID;
      _concrete_safe_handle = (nint x) => new ParamListHolder.TParamListSafeHandle(x);
      // ClassName and IdField are set by T's static constructor, which a call through this base
      // (WParamListHolder<T>.SelectBy) would not run.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
    }

    /// <summary>
    /// Appending "\0" makes the buffer NUL-terminated, so "abc" becomes 4 bytes, and a null value
    /// concatenates to just the terminator. The buffer only has to outlive the native query, so it
    /// is freed in finally once CreateFromIntPtrArray returns or throws.
    /// </summary>
    internal static T[] SelectBy(string field ,string value)
    {
      // copy the utf-8 bytes up front so that we don't e.g. have a UTF-16 encoded string
      var valueUTF = Encoding.UTF8.GetBytes(value + "\0");
      IntPtr valueptr = Marshal.AllocCoTaskMem(valueUTF.Length);
      try
      {
        Marshal.Copy(valueUTF, 0, valueptr, valueUTF.Length);

        return CreateFromIntPtrArray((out int sz) => ParamListHolder.get_WParamListHolder_by_string_value(ClassName, field, valueptr, out sz));
      }
      finally
      {
        Marshal.FreeCoTaskMem(valueptr);
      }
    }

    internal static T[] SelectBy(string field, int value)
    {
      return CreateFromIntPtrArray((out int sz) => ParamListHolder.get_WParamListHolder_by_int_value(ClassName, field, value, out sz));
    }

    internal abstract override void save();
    internal abstract override void delete();
    public WParamListHolder() : base()
    {
    }
    
    internal WParamListHolder(ParamListHolder.TParamListSafeHandle nativeObj) : base((Wbase.WbaseSafeHandle) nativeObj)
    {

    }

    internal WParamListHolder(ParamListHolder original_data) : this(ParamListHolder.construct_WParamListHolder(original_data))
    {
    }

    internal string GetString(String name)
    {
      return ParamListHolder.get_paramlist_string(Ptr, name).fromUTF8();
    }

    internal void SetString(String name, String value)
    {
      ParamListHolder.set_paramlist_string(Ptr, name, value);
    }

    internal Int32 GetInt32(string name)
    {
      return (int) ParamListHolder.get_paramlist_int32(Ptr, name);
    }

    /// <summary>
    /// The field is stored as unsigned 32-bit. SetInt32(-1) stores 0xFFFFFFFF, and the cast back to
    /// int in GetInt32 returns -1, so signed values round-trip.
    /// </summary>
    internal void SetInt32(string name, int data)
    {
      ParamListHolder.set_paramlist_int32(Ptr, name, unchecked((uint) data));
    }

    internal Int64 GetInt64(string name)
    {
      return (Int64)ParamListHolder.get_paramlist_int64(Ptr, name);
    }

    internal void SetInt64(string name, Int64 data)
    {
      ParamListHolder.set_paramlist_int64(Ptr, name, (UInt64)data);
    }

    /// <summary>
    /// The native call returns a pointer to sz string pointers. Each slot is read at offset i times
    /// the pointer size and decoded, then the whole array goes back through
    /// Release_paramlist_stringarray. A null pointer yields an empty array without a release call.
    /// </summary>
    internal string[] GetStringArray(string name)
    {
      var ptr = ParamListHolder.get_paramlist_stringarray(Ptr, name, out var sz);

      if (ptr == IntPtr.Zero)
      {
        return [];
      }

      var retvalue = new string[sz];
      int offset = 0, ptrsize = Marshal.SizeOf<nint>();
      for (int i=0; i<sz; i++)
      {
        retvalue[i] = Marshal.ReadIntPtr(ptr, offset).fromUTF8();
        offset += ptrsize;
      }

      ParamListHolder.Release_paramlist_stringarray(ptr);
      return retvalue;
    }

    /// <summary>
    /// Each string gets its own NUL-terminated UTF-8 CoTaskMem buffer. The pointer array and its
    /// count go to the native setter, and the buffers are freed after that call returns.
    /// </summary>
    internal void SetStringArray(string name, string[] data)
    {
      var rawdata = (from x in data select ((Func<IntPtr>) (() =>
        {
          // copy the utf-8 bytes up front so that we don't e.g. have a UTF-16 encoded string
          var encoded = Encoding.UTF8.GetBytes(x + "\0");
          var rv = Marshal.AllocCoTaskMem(encoded.Length);
          Marshal.Copy(encoded, 0, rv, encoded.Length);
          return rv;
        }
        ))()).ToArray();

      ParamListHolder.set_paramlist_stringarray(Ptr, name, rawdata, rawdata.Length);
      foreach (var ptr in rawdata) Marshal.FreeCoTaskMem(ptr);
    }

    /// <summary>
    /// Copies sz bytes into a managed array; a null native pointer gives an empty array.
    /// </summary>
    internal byte[] GetBinary(string name)
    {
      var ptr = ParamListHolder.get_paramlist_binary(Ptr, name, out var sz);

      if (ptr == IntPtr.Zero)
      {
        return [];
      }

      var retvalue = new byte[sz];
      Marshal.Copy(ptr, retvalue, 0, sz);

      return retvalue;
    }
    
    /// <summary>
    /// data must not be null, since data.Length is read for the byte count.
    /// </summary>
    internal void SetBinary(string name, byte[] data)
    {
      ParamListHolder.set_paramlist_binary(Ptr, name, data, data.Length);
    }

    internal override Dictionary<String, String> GetAllStringValues()
    {
      return ParamListHolder.GetAllStringValues(Ptr);
    }
  }
}
