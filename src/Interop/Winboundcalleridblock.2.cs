/*
 * Wraps a native blocked-caller-ID record that lives in the tcxpscom_native library and is reached
 * only through the functions imported here. The static constructor places these native entry
 * points into the base class's delegate slots, so shared base code can construct, list, save,
 * reload and destroy records of this type. The callerid and description properties read and write
 * the native object on every access. The fkiddn owner group instead sits in a lazy holder and is
 * written to the native side only when save() runs. The public interface methods send Save and
 * Delete through the batch updater, passing this object as a one-element list.
 */
namespace SOLLAVEX.Configuration.Interop
{

internal class Winboundcalleridblock : WbaseT<Winboundcalleridblock>, InboundCallerIDBlockEntry
{

	/// <summary>
	/// Lazy holder for the owner group. It is filled by _fkiddn__initor on read or by the fkiddn
	/// setter, and is pushed to the native object through _fkiddn__saver inside save().
	/// </summary>
	internal LazyEx<Wgrp> _fkiddn;

// Native Functions
	
	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock(ParamListHolder original_data);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock_by_ID(int ID);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern System.IntPtr get_Winboundcalleridblock_all(out int sz);
	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern void ReleaseArray_Winboundcalleridblock(System.IntPtr add);



	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern void destruct_Winboundcalleridblock(System.IntPtr obj);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern int get_Winboundcalleridblock_ID(Wbase.WbaseSafeHandle obj);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern bool save_batch_Winboundcalleridblock(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern bool delete_batch_Winboundcalleridblock(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern bool refresh_Winboundcalleridblock(Wbase.WbaseSafeHandle obj);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern bool reload_Winboundcalleridblock(Wbase.WbaseSafeHandle obj, int id);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern bool reload_batch_Winboundcalleridblock(ParamListHolder.TParamListSafeHandle updateResult);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern int get_id_from_batch_Winboundcalleridblock(ParamListHolder.TParamListSafeHandle updateResult);
	
	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern bool reload_Winboundcalleridblock_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern Wgrp.WgrpSafeHandle get_Winboundcalleridblock_fkiddn( Wbase.WbaseSafeHandle obj );
	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern void set_Winboundcalleridblock_fkiddn( Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data );

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern System.IntPtr get_Winboundcalleridblock_by_fkiddn( int ID, out int sz);


	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern System.IntPtr get_Winboundcalleridblock_callerid(Wbase.WbaseSafeHandle obj, out int sz); 
	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern void set_Winboundcalleridblock_callerid(Wbase.WbaseSafeHandle obj,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data );

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock_by_callerid(
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

	// DLL extern function	
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern System.IntPtr get_Winboundcalleridblock_by_callerid(
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);


	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern System.IntPtr get_Winboundcalleridblock_description(Wbase.WbaseSafeHandle obj, out int sz); 
	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern void set_Winboundcalleridblock_description(Wbase.WbaseSafeHandle obj,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data );

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern WinboundcalleridblockSafeHandle construct_Winboundcalleridblock_by_description(
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

	// DLL extern function
	[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	private static extern System.IntPtr get_Winboundcalleridblock_by_description(
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);




	// Lazy type readers

	static Winboundcalleridblock() {
		// This runs once for the type. It assigns each base-class delegate slot, so base-class
		// code that uses these slots reaches this type's native functions.
		_construct = construct_Winboundcalleridblock;
		_construct_by_ID = construct_Winboundcalleridblock_by_ID;	
		_get_all = get_Winboundcalleridblock_all;

		_release_ptr_array = ReleaseArray_Winboundcalleridblock;
		
		_destruct = destruct_Winboundcalleridblock;
		_get_ID = get_Winboundcalleridblock_ID;
		_save_batch = save_batch_Winboundcalleridblock;
		_delete_batch = delete_batch_Winboundcalleridblock;
		_refresh = refresh_Winboundcalleridblock;
		_reload = reload_Winboundcalleridblock;
		_get_id_from_batch = get_id_from_batch_Winboundcalleridblock;
		_reload_from_batch = reload_Winboundcalleridblock_from_batch;
		_reload_batch = reload_batch_Winboundcalleridblock;
	}

	/// <summary>
	/// Every constructor must call InitLazyReaders. Without it, _fkiddn stays null and any use of
	/// fkiddn, save() or reset() throws.
	/// </summary>
	public Winboundcalleridblock() {
		InitLazyReaders();
	}
	
	internal Winboundcalleridblock( WinboundcalleridblockSafeHandle nativeObjPtr ) : base(nativeObjPtr) {
		InitLazyReaders();
	}

	/// <summary>
	/// Builds the native object from a parameter list, then goes through the handle constructor so
	/// the lazy holder is still set up.
	/// </summary>
	internal Winboundcalleridblock( ParamListHolder original_data ) : this( construct_Winboundcalleridblock(original_data) ) { }

	
	// Access data fields


internal Wgrp fkiddn
{
	get 
	{
		// Passes _fkiddn__initor to the lazy holder as its loader. The native getter for the owner
		// is called only through that loader.
		return this._fkiddn.getValue(this._fkiddn__initor);	
	}
	set	
	{
		// This setter makes no native call. The group stays in the holder until save() hands it to
		// _fkiddn__saver.
		this._fkiddn.Value = value;
	}
}


internal static Winboundcalleridblock[] get_by_fkiddn( Wgrp data )
{
	// A null group becomes ID 0, so get_by_fkiddn(null) asks the native side for records whose
	// owner ID is 0. The lambda reports the element count through sz for CreateFromIntPtrArray.
	return CreateFromIntPtrArray( (out int sz) => get_Winboundcalleridblock_by_fkiddn( data?.ID ?? 0, out sz) );
}
		
// type: string

internal string callerid
{
	
	get {
		// The native getter returns a pointer plus a byte length in sz, and fromUTF8 turns these
		// into a string. Each read goes back to the native object.
		return get_Winboundcalleridblock_callerid(Ptr, out int sz).fromUTF8(sz);
	}
	set {
		// The value is marshalled as a UTF-8 string and written into the native object at once,
		// unlike fkiddn, which waits for save().
		set_Winboundcalleridblock_callerid( Ptr , value );
	}
}

internal static Winboundcalleridblock create_by_callerid(string data) {
	var ptr = construct_Winboundcalleridblock_by_callerid(data);
	// A failed lookup is never wrapped. remove_active runs only on this failure path, and null is
	// returned instead of an object.
	if (ptr.IsInvalid)
		Wbase.WbaseSafeHandle.remove_active();
	return ptr.IsInvalid ? null : new Winboundcalleridblock(ptr);
}

internal static Winboundcalleridblock[] get_by_callerid(string data)
{
	// Wraps each record that the native search for data returns into a new array, with sz giving
	// the count.
	return CreateFromIntPtrArray( (out int sz) => get_Winboundcalleridblock_by_callerid( data, out sz) );
}
		
// type: string

internal string description
{
	
	get {
		// Same pointer-plus-length read as callerid, decoded from UTF-8 on every access.
		return get_Winboundcalleridblock_description(Ptr, out int sz).fromUTF8(sz);
	}
	set {
		// Written to the native object right away as UTF-8.
		set_Winboundcalleridblock_description( Ptr , value );
	}
}

internal static Winboundcalleridblock create_by_description(string data) {
	// Same failure handling as create_by_callerid: an invalid handle calls remove_active and
	// yields null.
	var ptr = construct_Winboundcalleridblock_by_description(data);
	if (ptr.IsInvalid)
		Wbase.WbaseSafeHandle.remove_active();
	return ptr.IsInvalid ? null : new Winboundcalleridblock(ptr);
}

internal static Winboundcalleridblock[] get_by_description(string data)
{
	return CreateFromIntPtrArray( (out int sz) => get_Winboundcalleridblock_by_description( data, out sz) );
}
		



// lazy itemsa constructors
private Wgrp _fkiddn__initor() {
	// An invalid handle means no owner. remove_active runs and the loader returns null rather than
	// a Wgrp around a bad handle.
	var ptr = get_Winboundcalleridblock_fkiddn(Ptr);
	if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
	return ptr.IsInvalid ? null : new Wgrp( ptr );
}
		


// lazy items savers
private void _fkiddn__saver(Wgrp value) {
	// Clearing the owner sends InvalidHandleValue rather than a null reference, since the native
	// setter takes a handle.
	set_Winboundcalleridblock_fkiddn( Ptr, value == null ? InvalidHandleValue : value.Ptr );
}
		


// Lazy item readers

	private void InitLazyReaders() {
		// Creates an empty holder. It has no value until fkiddn is read or set.
		this._fkiddn = new LazyEx<Wgrp>();
	}



	// Save lazy items back to session
	internal override void save() {
		// The flag's earlier value is kept and restored in finally. A nested save() on this object
		// while the flag is set therefore does nothing, and the flag is restored even if the saver
		// throws.
		var _update_recursion_protect_value = update_recursion_protect;
		try
		{
			if(!update_recursion_protect)
			{
				update_recursion_protect = true;
			
			// Hands the held owner group to _fkiddn__saver, which writes it into the native
			// object.
			this._fkiddn.SaveNoReset(this._fkiddn__saver);
			
			}
		} finally {update_recursion_protect = _update_recursion_protect_value; }
	}

	// Reset all lazy items
	internal override void reset(bool disposeAll = false) {
		// Same guard as save(): a reentrant reset() on this object is skipped, and the flag is
		// restored in finally.
		var _reset_recursion_protect_value = reset_recursion_protect;
		try
		{
			if(!reset_recursion_protect)
			{
				reset_recursion_protect = true;
			

			// disposeAll is passed straight to the holder, which decides what to release.
			this._fkiddn.Reset(disposeAll);


			}
		} finally {reset_recursion_protect = _reset_recursion_protect_value; }
	}

	/// <summary>
	/// The initializer sets fkiddn first, but that only fills the lazy holder. callerid and
	/// description are written to the native object immediately. The owner reaches the native
	/// object only when save() runs.
	/// </summary>
	internal static Winboundcalleridblock CreateNew(Wgrp owner, string callerid, string description)
	{
		var ret = new Winboundcalleridblock
		{
			fkiddn = owner,
			callerid = callerid,
			description = description,
		};
		

		return ret;


	}


	#region Interface InboundCallerIDBlockEntry implementation
	
    // A callerid to block
	public string CallerID
	{
		get {return callerid;}
		set {callerid = value;}
	}

    // Description (usually the name/location/purpose of the blocked user/callerid)
	public string Description
	{
		get {return description;}
		set {description = value;}
	}

	/// <summary>
	/// Returns the result of the base class refresh.
	/// </summary>
	public bool Refresh()
	{
		return refresh();
	}

	public void Save()
	{
		// The object is both the first argument and the only list element. The batch result
		// reloads this object's data, then the using block disposes the result.
		using (var updateRes = PhoneSystem.WBatchUpdater.SaveBatch(this, new Wbase[] { this }))
			updateRes.ReloadFromBatch(this);
	}

	public void Delete()
	{
		// The empty using block exists only to dispose the delete result. Nothing is read from it.
		using (var delRes = PhoneSystem.WBatchUpdater.DeleteBatch(this, new Wbase[] { this }))	{}
	}

    /// <summary>
    /// Reads through fkiddn, so this call may run the lazy loader and its native getter.
    /// </summary>
    public Group GetOwner() { return fkiddn; }
	
	/// <summary>
	/// Typed handle returned by the native constructors and lookups. Its private constructors leave
	/// creation to the interop marshaller.
	/// </summary>
	internal class WinboundcalleridblockSafeHandle : WbaseT<Winboundcalleridblock>.TWbaseSafeHandle
	{
		private WinboundcalleridblockSafeHandle() { }
		private WinboundcalleridblockSafeHandle(System.IntPtr ptr) : base(ptr) { }
	}
	#endregion
	
}
}
