/*
 * Wraps a natively stored property record attached to a DN in a managed object that implements the
 * DNProperty interface, and adds a native key/value parameter list for RPC calls. The record's
 * data lives in native objects reached through P/Invoke into tcxpscom_native. The static
 * constructor hands the generic create, load, save, delete and reload entry points to the WbaseT
 * base, while the class adds field accessors and finders. Scalar fields are read and written on
 * the native object at once, but the owning DN is held in a lazy holder and only pushed to native
 * code by save(). RPCParameters builds its list through ParamListHolder and owns it via
 * ParamListHolderPtr until disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;

namespace SOLLAVEX.Configuration.Interop
{
using wholder_ptr = Wbase;

/// <summary>
/// Managed view of one native DN property whose identity is the handle in Ptr; the internal
/// lower-case members are raw native accessors, and the public PascalCase members at the end wrap
/// them for the DNProperty interface.
/// </summary>
internal class Wdnprop : WbaseT<Wdnprop>, SOLLAVEX.Configuration.DNProperty
{
/// <summary>
/// Typed handle that lets native functions return Wdnprop objects directly; the private
/// parameterless constructor is what the P/Invoke marshaler uses to create the handle instance it
/// fills with the returned pointer.
/// </summary>
internal class WdnpropSafeHandle : WbaseT<Wdnprop>.TWbaseSafeHandle
{
	private WdnpropSafeHandle() 
	{
	}
	private WdnpropSafeHandle(IntPtr ptr) : base(ptr)
	{
	}
}

/// <summary>
/// Finds a property by owner ID and name, with the name marshalled as UTF-8; a not-found result
/// arrives as an invalid handle rather than as null.
/// </summary>
[DllImport("tcxpscom_native",
    EntryPoint = "lookup_dnprop",
	CallingConvention = CallingConvention.Cdecl)]
private static extern WdnpropSafeHandle lookup_dnprop(int ownerid, [MarshalAs(UnmanagedType.LPUTF8Str)]string name);

/// <summary>
/// Returns a native array of object pointers and puts its element count in sz;
/// CreateFromIntPtrArray turns these into managed wrappers.
/// </summary>
[DllImport("tcxpscom_native",
	EntryPoint = "lookup_all_dnprop",
	CallingConvention = CallingConvention.Cdecl)]
private static extern IntPtr lookup_all_dnprop(int ownerid, out int sz);

/// <summary>
/// Returns null when the lookup finds nothing, so callers must null-check the result.
/// </summary>
internal static Wdnprop FindDNProperty(DN dn, string name)
{
	var ptr = lookup_dnprop(dn.ID, name);
    if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active(); // lookup may create an empty prop even if nothing found.
    return ptr.IsInvalid ? null : new Wdnprop(ptr);
}

/// <summary>
/// The lambda forwards the native count through its out parameter, which tells the base helper how
/// many pointers to read.
/// </summary>
internal static Wdnprop[] GetDNProperties(DN dn)
{
	return CreateFromIntPtrArray((out int n) => lookup_all_dnprop(dn.ID, out n));
}

	/// <summary>
	/// Except for construct_Wdnprop, which the ParamListHolder constructor also calls, the entry
	/// points from here to reload_Wdnprop_from_batch are only stored by the static constructor in
	/// base-class delegates.
	/// </summary>
	[DllImport("tcxpscom_native",
        EntryPoint = "construct_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern WdnpropSafeHandle construct_Wdnprop(ParamListHolder original_data);
	[DllImport("tcxpscom_native",
        EntryPoint = "construct_Wdnprop_by_ID",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern WdnpropSafeHandle construct_Wdnprop_by_ID(int ID);
	[DllImport("tcxpscom_native", 
        EntryPoint = "get_Wdnprop_all",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_all(out int sz);
	[DllImport("tcxpscom_native",
        EntryPoint = "ReleaseArray_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern void ReleaseArray_Wdnprop(IntPtr add);
	[DllImport("tcxpscom_native",
        EntryPoint = "destruct_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern void destruct_Wdnprop(IntPtr obj);
	[DllImport("tcxpscom_native",
        EntryPoint = "get_Wdnprop_ID",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern int get_Wdnprop_ID(wholder_ptr.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native",
        EntryPoint = "save_batch_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern bool save_batch_Wdnprop(wholder_ptr.WbaseSafeHandle obj, wholder_ptr.WbaseSafeHandle updateList);
	[DllImport("tcxpscom_native",
        EntryPoint = "delete_batch_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern bool delete_batch_Wdnprop(wholder_ptr.WbaseSafeHandle obj, wholder_ptr.WbaseSafeHandle updateList);
	[DllImport("tcxpscom_native",
        EntryPoint = "refresh_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern bool refresh_Wdnprop(wholder_ptr.WbaseSafeHandle obj);
	[DllImport("tcxpscom_native",
        EntryPoint = "reload_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern bool reload_Wdnprop(wholder_ptr.WbaseSafeHandle obj, int id);
	[DllImport("tcxpscom_native",
        EntryPoint = "reload_batch_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern bool reload_batch_Wdnprop(ParamListHolder.TParamListSafeHandle updateResult);
	[DllImport("tcxpscom_native",
        EntryPoint = "get_id_from_batch_Wdnprop",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern int get_id_from_batch_Wdnprop(ParamListHolder.TParamListSafeHandle updateResult);
	[DllImport("tcxpscom_native", 
        EntryPoint = "reload_Wdnprop_from_batch",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern bool reload_Wdnprop_from_batch(wholder_ptr.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult); 
	
	
	/// <summary>
	/// Cached owner DN; reads go through _fkiddn__initor, and an assigned value is only written to
	/// the native record by save() through _fkiddn__saver.
	/// </summary>
	internal LazyEx<Wdn> _fkiddn;
	
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_fkiddn",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern Wdn.WdnSafeHandle get_Wdnprop_fkiddn(wholder_ptr.WbaseSafeHandle obj);
	[DllImport("tcxpscom_native",
		EntryPoint = "set_Wdnprop_fkiddn",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdnprop_fkiddn(wholder_ptr.WbaseSafeHandle obj, wholder_ptr.WbaseSafeHandle data);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_by_fkiddn",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_by_fkiddn(int ID, out int sz);
	/// <summary>
	/// Field getters return a pointer to UTF-8 text together with a length in sz, and fromUTF8
	/// decodes the two; setters pass managed strings as UTF-8.
	/// </summary>
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_description",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_description(wholder_ptr.WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native",
		EntryPoint = "set_Wdnprop_description",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdnprop_description(wholder_ptr.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
	/// <summary>
	/// Each construct_Wdnprop_by_* returns a single matching object or an invalid handle, while
	/// each get_Wdnprop_by_* returns a pointer array of all matches.
	/// </summary>
	[DllImport("tcxpscom_native",
		EntryPoint = "construct_Wdnprop_by_description",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern WdnpropSafeHandle construct_Wdnprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_by_description",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_name",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_name(wholder_ptr.WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native",
		EntryPoint = "set_Wdnprop_name",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdnprop_name(wholder_ptr.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
	[DllImport("tcxpscom_native",
		EntryPoint = "construct_Wdnprop_by_name",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern WdnpropSafeHandle construct_Wdnprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_by_name",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_propertytype",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern int get_Wdnprop_propertytype(wholder_ptr.WbaseSafeHandle obj);
	[DllImport("tcxpscom_native",
		EntryPoint = "set_Wdnprop_propertytype",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdnprop_propertytype(wholder_ptr.WbaseSafeHandle obj, int data);
	[DllImport("tcxpscom_native",
		EntryPoint = "construct_Wdnprop_by_propertytype",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern WdnpropSafeHandle construct_Wdnprop_by_propertytype(int search_for);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_by_propertytype",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_by_propertytype(int search_for, out int sz);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_value",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_value(wholder_ptr.WbaseSafeHandle obj, out int sz);
	[DllImport("tcxpscom_native",
		EntryPoint = "set_Wdnprop_value",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdnprop_value(wholder_ptr.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
	[DllImport("tcxpscom_native",
		EntryPoint = "construct_Wdnprop_by_value",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern WdnpropSafeHandle construct_Wdnprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	[DllImport("tcxpscom_native",
		EntryPoint = "get_Wdnprop_by_value",
		CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdnprop_by_value([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);



/// <summary>
/// Runs before any Wdnprop instance is created or any of its static methods is called, so the base
/// delegates point at these native functions before the type's own code uses them.
/// </summary>
static Wdnprop()
{
	_construct = construct_Wdnprop;
	_construct_by_ID = construct_Wdnprop_by_ID;
	_get_all = get_Wdnprop_all;
	_release_ptr_array = ReleaseArray_Wdnprop;
	_destruct = destruct_Wdnprop;
	_get_ID = get_Wdnprop_ID;
	_save_batch = save_batch_Wdnprop;
	_delete_batch = delete_batch_Wdnprop;
	_refresh = refresh_Wdnprop;
	_reload = reload_Wdnprop;
	_get_id_from_batch = get_id_from_batch_Wdnprop;
	_reload_from_batch = reload_Wdnprop_from_batch;
	_reload_batch = reload_batch_Wdnprop;
}


public Wdnprop()
{
    InitLazyReaders();
}
internal Wdnprop(WdnpropSafeHandle nativeObjPtr) : base(nativeObjPtr)
{
	InitLazyReaders();
}

/// <summary>
/// Creates a new native object from the given parameter list (CreateNew passes null) and wraps the
/// returned handle through the handle constructor.
/// </summary>
internal Wdnprop(ParamListHolder original_data) : this(construct_Wdnprop(original_data))
{
}

/// <summary>
/// The getter passes _fkiddn__initor to the lazy holder, which uses it to fetch the DN from native
/// code; the setter touches only the holder, so the native record sees the new owner after save().
/// </summary>
internal Wdn fkiddn
{
	get { return _fkiddn.getValue(_fkiddn__initor); }
	set { _fkiddn.Value = value;}
}

/// <summary>
/// A null DN is sent as ID 0; for example, get_by_fkiddn(null) calls get_Wdnprop_by_fkiddn(0, out
/// n).
/// </summary>
internal static Wdnprop[] get_by_fkiddn(Wdn data)
{
	return CreateFromIntPtrArray((out int n) => get_Wdnprop_by_fkiddn(data?.ID ?? 0, out n));
}

/// <summary>
/// Every read and write crosses into native code and nothing is cached, so two reads may differ if
/// the native object changed in between.
/// </summary>
internal string description
{
	get { int sz; return get_Wdnprop_description(Ptr, out sz).fromUTF8(sz); }
	set { set_Wdnprop_description(Ptr, value); }
}

/// <summary>
/// Same pattern as FindDNProperty: an invalid handle yields null instead of a wrapper.
/// </summary>
internal static Wdnprop create_by_description(string data)
{
	var ptr = construct_Wdnprop_by_description(data);
    if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active(); // construct_ may create an empty prop even if nothing found.
    return ptr.IsInvalid ? null : new Wdnprop(ptr);
}

internal static Wdnprop[] get_by_description(string data)
{
	return CreateFromIntPtrArray((out int n) => get_Wdnprop_by_description(data, out n));
}

internal string name
{
	get { int sz; return get_Wdnprop_name(Ptr, out sz).fromUTF8(sz); }
	set { set_Wdnprop_name(Ptr, value); }
}

internal static Wdnprop create_by_name(string data)
{
	var ptr = construct_Wdnprop_by_name(data);
    if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active(); // construct_ may create an empty prop even if nothing found.
    return ptr.IsInvalid ? null : new Wdnprop(ptr);
}

internal static Wdnprop[] get_by_name(string data)
{
	return CreateFromIntPtrArray((out int n) => get_Wdnprop_by_name(data, out n));
}

/// <summary>
/// Raw integer form of the PropertyType enum exposed through Type.
/// </summary>
internal int propertytype
{
	get { return get_Wdnprop_propertytype(Ptr); }
	set { set_Wdnprop_propertytype(Ptr, value); }
}

internal static Wdnprop create_by_propertytype(int data)
{
	var ptr = construct_Wdnprop_by_propertytype(data);
    if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active(); // construct_ may create an empty prop even if nothing found.
    return ptr.IsInvalid ? null : new Wdnprop(ptr);
}

internal static Wdnprop[] get_by_propertytype(int data)
{
	return CreateFromIntPtrArray((out int n) => get_Wdnprop_by_propertytype(data, out n));
}

internal string value
{
	get { int sz; return get_Wdnprop_value(Ptr, out sz).fromUTF8(sz); }
	set { set_Wdnprop_value(Ptr, value); }
}

internal static Wdnprop create_by_value(string data)
{
	var ptr = construct_Wdnprop_by_value(data);
    if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active(); // construct_ may create an empty prop even if nothing found.
    return ptr.IsInvalid ? null : new Wdnprop(ptr);
}

internal static Wdnprop[] get_by_value(string data)
{
	return CreateFromIntPtrArray((out int n) => get_Wdnprop_by_value(data, out n));
}






/// <summary>
/// Supplies the lazy owner value: an invalid native handle becomes null, and any other handle is
/// wrapped in a new Wdn.
/// </summary>
private Wdn _fkiddn__initor()
{
	var ptr = get_Wdnprop_fkiddn(Ptr);
    if (ptr.IsInvalid)
        Wbase.WbaseSafeHandle.remove_active(); // get_ may create an empty prop even if nothing found.
    return ptr.IsInvalid ? null : new Wdn(ptr);
}
/// <summary>
/// A null owner is written as Wbase.InvalidHandleValue, so assigning null and then saving never
/// dereferences value.Ptr.
/// </summary>
private void _fkiddn__saver(Wdn value)
{
	set_Wdnprop_fkiddn(Ptr, value == null ? Wbase.InvalidHandleValue: value.Ptr);
}




void InitLazyReaders()
{

}





/// <summary>
/// Only the owner needs saving here, because the other fields are written when assigned. The flag
/// stops re-entry: a nested save() that finds it set does nothing. The finally block restores the
/// earlier value even when the saver throws.
/// </summary>
internal override void save()
{
	var backup = update_recursion_protect;
	try
	{
		if (!update_recursion_protect)
		{
			update_recursion_protect = true;
			_fkiddn.SaveNoReset(_fkiddn__saver);
		}
	}
	finally
	{
		update_recursion_protect = backup;
	}
}

/// <summary>
/// Forwards the reset, with disposeAll, to the owner holder. It uses the same backup-and-restore
/// guard as save(), but with its own flag.
/// </summary>
internal override void reset(bool disposeAll = false)
{
	var backup = reset_recursion_protect;
	try
	{
		if (!reset_recursion_protect)
		{
			reset_recursion_protect = true;
			_fkiddn.Reset(disposeAll);
		}
	}
	finally
	{
		reset_recursion_protect = backup;
	}
}


/// <summary>
/// Name, value, propertytype and description reach the native object as the initializer runs, but
/// the owner only lands in the lazy holder, so save() must be called before the owner link exists
/// in native code.
/// </summary>
internal static Wdnprop CreateNew(Wdn owner, string name, string value, PropertyType type, string desc)
{
	return new Wdnprop((ParamListHolder)null) { fkiddn = owner, name = name, value = value, propertytype = (int)type, description = desc };
}

/// <summary>
/// Name and Description are each a separate native read.
/// </summary>
public override string ToString()
{
	return $"{base.ToString()}: {Name} - {Description}";
}

public PropertyType Type
{
	// The cast does not check the enum, so a native code with no PropertyType member comes back as
	// that bare number.
	get { return (PropertyType)propertytype; }
	set { propertytype = (int)value; }
}

public string Description
{
	get { return description; }
	set { description = value; }
}

public string Value
{
	// Here value names the internal value property, since a getter has no implicit value
	// parameter; the setter needs this.value to tell the property from its parameter.
	get { return value; }
	set { this.value = value; }
}

public string Name
{
	get { return name; }
	set { name = value; }
}
}
/// <summary>
/// Key/value argument list backed by a native parameter list that is created with the object;
/// Dispose releases it.
/// </summary>
public class RPCParameters : IDisposable
{
	/// <summary>
	/// The cast selects the constructor that builds a new native list rather than the one that
	/// adopts an existing handle.
	/// </summary>
	ParamListHolderPtr paramList = new ParamListHolderPtr((ParamListHolder)null);
	internal ParamListHolder.TParamListSafeHandle Ptr => paramList.NativePtr;

	/// <summary>
	/// Signed values are stored bit-for-bit in the default unchecked context: Add(k, -1) stores
	/// 4294967295, and Get(k, out int) casts it back to -1. The Int64 overload does the same at 64
	/// bits.
	/// </summary>
	public void Add(string key, int val) => Add(key, (uint)val);
	public void Add(string key, UInt32 val) => ParamListHolder.set_paramlist_int32(Ptr, key, val);
	public void Add(string key, Int64 val) => Add(key, (UInt64)val);
	public void Add(string key, UInt64 val) => ParamListHolder.set_paramlist_int64(Ptr, key, val);
	public void Add(string key, string val) => ParamListHolder.set_paramlist_string(Ptr, key, val);
	/// <summary>
	/// The byte count comes from array.Length, so a null array throws before native code is
	/// reached; Add(k) with no bytes sends an empty array.
	/// </summary>
	public void Add(string key, params byte[] array) => ParamListHolder.set_paramlist_binary(Ptr, key, array, array.Length);
	/// <summary>
	/// Nests another list by passing its native handle, so that list must not be disposed yet,
	/// because disposing it clears its handle.
	/// </summary>
	public void Add(string key, RPCParameters handle) => ParamListHolder.set_paramlist_handle(Ptr, key, handle.Ptr);

	public void Dispose()
	{
		paramList.Dispose();
	}

	/// <summary>
	/// Returns false whenever the decoded text is null or empty, so an empty stored string reads
	/// the same as an absent one.
	/// </summary>
	public bool Get(string name, out string value)
	{
		value = ParamListHolder.get_paramlist_string(paramList.NativePtr, name).fromUTF8();
		return !string.IsNullOrEmpty(value);
	}
	/// <summary>
	/// A stored 0 and an absent key both return false, so the bool cannot confirm that a zero was
	/// stored; the same holds for the other numeric overloads.
	/// </summary>
	public bool Get(string name, out int value)
	{
		value = (int)ParamListHolder.get_paramlist_int32(paramList.NativePtr, name);
		return value != 0;
	}
	public bool Get(string name, out UInt32 value)
	{
		value = ParamListHolder.get_paramlist_int32(paramList.NativePtr, name);
		return value != 0;
	}
	public bool Get(string name, out Int64 value)
	{
		value = (Int64)ParamListHolder.get_paramlist_int64(paramList.NativePtr, name);
		return value != 0;
	}
	public bool Get(string name, out UInt64 value)
	{
		value = ParamListHolder.get_paramlist_int64(paramList.NativePtr, name);
		return value != 0;
	}
	public bool Get(string name, out byte[] value)
	{
		// A null native pointer yields an empty array and false; otherwise sz bytes are copied
		// into a new managed array that does not depend on native memory afterwards.
		IntPtr ptr = ParamListHolder.get_paramlist_binary(Ptr, name, out int sz);
		if (ptr == IntPtr.Zero)
		{
			value = Array.Empty<byte>();
			return false;
		}
		value = new byte[sz];
		Marshal.Copy(ptr, value, 0, sz);
		return true;
	}
}

/// <summary>
/// Owns one native parameter-list handle, either newly constructed or adopted from the caller, and
/// disposes it at most once.
/// </summary>
internal class ParamListHolderPtr : IDisposable
{
	private ParamListHolder.TParamListSafeHandle myHolderPtr;
	public ParamListHolderPtr(ParamListHolder wholder = null)
	{
		myHolderPtr = ParamListHolder.construct_WParamListHolder(wholder);
	}
	/// <summary>
	/// Adopts an existing handle; Dispose will dispose it, so the caller hands over ownership.
	/// </summary>
	public ParamListHolderPtr(ParamListHolder.TParamListSafeHandle wholder)
	{
		myHolderPtr = wholder;
	}
	/// <summary>
	/// A second Dispose does nothing because the first one sets the handle to null, after which
	/// NativePtr returns null; an invalid handle is left in place and not disposed.
	/// </summary>
	public void Dispose()
	{
		GC.SuppressFinalize(this);
		if (myHolderPtr != null && !myHolderPtr.IsInvalid)
		{
			myHolderPtr.Dispose();
			myHolderPtr = null;
		}
	}
	public ParamListHolder.TParamListSafeHandle NativePtr => myHolderPtr;
}
}
