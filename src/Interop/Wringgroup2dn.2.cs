/*
 * Wraps a native record from tcxpscom_native that points to one Wdn and one Wringgroup and holds
 * an integer priority. The static constructor hands this type's native functions to the WbaseT
 * base, which uses them for construction, lookup, batch save, delete and reload. The two
 * references live in LazyEx fields. A read fetches the native handle through an initor method. A
 * write is stored in the field and only sent to native code when save runs. Priority skips this:
 * it reads and writes native code directly. Static finders turn native pointer arrays into wrapper
 * arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{ 
internal class Wringgroup2dn : WbaseT<Wringgroup2dn>
{

	/// <summary>
	/// Holds the Wdn reference: _fkiddn__initor fills it on read and _fkiddn__saver writes it back
	/// during save.
	/// </summary>
	internal LazyEx<Wdn> _fkiddn;
	/// <summary>
	/// Holds the Wringgroup reference, read and written back the same way through the
	/// _fkidringgroup helper methods.
	/// </summary>
	internal LazyEx<Wringgroup> _fkidringgroup;

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern Wringgroup2dnSafeHandle construct_Wringgroup2dn(ParamListHolder original_data);
	
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern Wringgroup2dnSafeHandle construct_Wringgroup2dn_by_ID(int ID);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wringgroup2dn_all(out int sz);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern void ReleaseArray_Wringgroup2dn(IntPtr add);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern void destruct_Wringgroup2dn(IntPtr obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern int get_Wringgroup2dn_ID(WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern bool save_batch_Wringgroup2dn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern bool delete_batch_Wringgroup2dn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern bool refresh_Wringgroup2dn(WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern bool reload_Wringgroup2dn(WbaseSafeHandle obj, int id);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern bool reload_batch_Wringgroup2dn(ParamListHolder.TParamListSafeHandle updateResult);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern int get_id_from_batch_Wringgroup2dn(ParamListHolder.TParamListSafeHandle updateResult);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern bool reload_Wringgroup2dn_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
	
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern Wdn.WdnSafeHandle get_Wringgroup2dn_fkiddn(Wbase.WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wringgroup2dn_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wringgroup2dn_by_fkiddn(int ID, out int sz);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern Wringgroup.WringgroupSafeHandle get_Wringgroup2dn_fkidringgroup(Wbase.WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wringgroup2dn_fkidringgroup(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wringgroup2dn_by_fkidringgroup(int ID, out int sz);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern int get_Wringgroup2dn_priority(Wbase.WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wringgroup2dn_priority(Wbase.WbaseSafeHandle obj, int data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern Wringgroup2dnSafeHandle construct_Wringgroup2dn_by_priority(int search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wringgroup2dn_by_priority(int search_for, out int sz);
	

	/// <summary>
	/// Fills the delegate slots inherited from WbaseT with this type's native functions, so the
	/// base can construct, enumerate, release, save, delete and reload records of this type.
	/// </summary>
	static Wringgroup2dn()
	{
		_construct = construct_Wringgroup2dn;
		_construct_by_ID = construct_Wringgroup2dn_by_ID;
		_get_all = get_Wringgroup2dn_all;
		_release_ptr_array = ReleaseArray_Wringgroup2dn;
		_destruct = destruct_Wringgroup2dn;
		_get_ID = get_Wringgroup2dn_ID;
		_save_batch = save_batch_Wringgroup2dn;
		_delete_batch = delete_batch_Wringgroup2dn;
		_refresh = refresh_Wringgroup2dn;
		_reload = reload_Wringgroup2dn;
		_get_id_from_batch = get_id_from_batch_Wringgroup2dn;
		_reload_from_batch = reload_Wringgroup2dn_from_batch;
		_reload_batch = reload_batch_Wringgroup2dn;
	}	


	public Wringgroup2dn()
	{
		InitLazyReaders();
	}	

	internal Wringgroup2dn(Wringgroup2dnSafeHandle nativeObjPtr) : base(nativeObjPtr)
	{
		InitLazyReaders();
	}

	/// <summary>
	/// Builds the native object from the parameter list, then goes through the handle constructor
	/// so the wrapper setup is shared.
	/// </summary>
	internal Wringgroup2dn(ParamListHolder original_data)
		: this(construct_Wringgroup2dn(original_data))
	{
	}

	
	/// <summary>
	/// A typed handle, so the native constructors and finders can return it directly. The private
	/// constructors are there for the interop marshaller.
	/// </summary>
	internal class Wringgroup2dnSafeHandle: TWbaseSafeHandle
	{
		private Wringgroup2dnSafeHandle() : base() { }
		private Wringgroup2dnSafeHandle(IntPtr ptr) : base(ptr) { }
	}

	
	internal  Wdn fkiddn
	{
		// The getter passes _fkiddn__initor so the field can fetch the native reference when it
		// needs to. The setter only records the value.
		get { return _fkiddn.getValue(_fkiddn__initor); }
		set { _fkiddn.Value = value; }
	}
	internal  static Wringgroup2dn[] get_by_fkiddn(Wdn data)
	{
		// A null argument searches with ID 0. The delegate reports the array length through sz,
		// and CreateFromIntPtrArray turns the returned pointer array into wrappers.
		return CreateFromIntPtrArray(
			delegate(out int sz) { return get_Wringgroup2dn_by_fkiddn(data == null ? (int)0 : data.ID, out sz); } );
	}
	internal  Wringgroup fkidringgroup
	{
		get { return _fkidringgroup.getValue(_fkidringgroup__initor); }
		set { _fkidringgroup.Value = value; }
	}
	internal  static Wringgroup2dn[] get_by_fkidringgroup(Wringgroup data)
	{
		// Same lookup as get_by_fkiddn, keyed on the Wringgroup ID. A null argument sends 0.
		return CreateFromIntPtrArray(
			delegate(out int sz) { return get_Wringgroup2dn_by_fkidringgroup(data == null ? (int)0 : data.ID, out sz); } );
	}
	/// <summary>
	/// Not cached: every get and set calls native code on the current handle, with no wait for
	/// save.
	/// </summary>
	internal  int priority
	{
		get { return get_Wringgroup2dn_priority(Ptr); }
		set { set_Wringgroup2dn_priority(Ptr, value); }
	}

	/// <summary>
	/// When native code returns an invalid handle, remove_active is called and null is returned,
	/// not a wrapper around the invalid handle.
	/// </summary>
	internal  static Wringgroup2dn create_by_priority(int data)
	{
		Wringgroup2dnSafeHandle safeHandle = construct_Wringgroup2dn_by_priority(data);
		if (safeHandle.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return safeHandle.IsInvalid ? null : new Wringgroup2dn(safeHandle);
	}

	internal  static Wringgroup2dn[] get_by_priority(int data)
	{
		return CreateFromIntPtrArray(
			delegate(out int sz) { return get_Wringgroup2dn_by_priority(data, out sz); } );
	}

	private Wdn _fkiddn__initor()
	{
		// An invalid handle here becomes null after remove_active, the same pattern as
		// create_by_priority.
		var safeHandle = get_Wringgroup2dn_fkiddn(Ptr);
		if (safeHandle.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return safeHandle.IsInvalid ? null : new Wdn(safeHandle);
	}

	private void _fkiddn__saver(Wdn value)
	{
		// A null value is passed as InvalidHandleValue instead of a handle.
		set_Wringgroup2dn_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
	}
	private Wringgroup _fkidringgroup__initor()
	{
		var safeHandle = get_Wringgroup2dn_fkidringgroup(Ptr);
		if (safeHandle.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return safeHandle.IsInvalid ? null : new Wringgroup(safeHandle);
	}

	private void _fkidringgroup__saver(Wringgroup value)
	{
		set_Wringgroup2dn_fkidringgroup(Ptr, value == null ? InvalidHandleValue : value.Ptr);
	}
	private void InitLazyReaders()
	{
	}

	/// <summary>
	/// The previous flag value is saved and restored in finally. A save call made while the flag is
	/// set does nothing, and the flag is cleared even if a saver throws.
	/// </summary>
	internal override void save()
	{
		bool saved = update_recursion_protect;
		try
		{
			if (!update_recursion_protect)
			{
				update_recursion_protect = true;
				// The Wringgroup reference is written before the Wdn reference. SaveNoReset is
				// given the saver that pushes each value to native code.
				_fkidringgroup.SaveNoReset(_fkidringgroup__saver);
				_fkiddn.SaveNoReset(_fkiddn__saver);
			}
		}
		finally
		{
			update_recursion_protect = saved;
		}
	}
	
	/// <summary>
	/// Uses the same guard pattern as save, with its own flag, and passes disposeAll on to both
	/// reference fields.
	/// </summary>
	internal override void reset(bool disposeAll = false)
	{
		bool was_reset = reset_recursion_protect;
		try
		{
			if (!reset_recursion_protect)
			{
				reset_recursion_protect = true;
				_fkidringgroup.Reset(disposeAll);
				_fkiddn.Reset(disposeAll);
			}
		}
		finally
		{
			reset_recursion_protect = was_reset;
		}
	}

}   // Wringgroup2dn

}
