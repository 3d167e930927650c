/*
 * Wraps one native gateway-parameter record from the tcxpscom_native library as a managed
 * GatewayParameter. The static constructor hands this type's native entry points to the generic
 * WbaseT base, so the base's code for construction, listing, saving, deleting and reloading calls
 * the Wgwpar exports. Scalar and string fields are read and written through the native handle on
 * every access. The linked Wgwpar2parvalue records are loaded lazily into a LazyEx and written
 * back or dropped by save, delete and reset. The public GatewayParameter members filter those
 * links by link type and by whether the linked value is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

#pragma warning disable 215,659
#pragma warning disable 1591

namespace SOLLAVEX.Configuration.Interop {
/// <summary>
/// Each property getter and setter calls into native code through Ptr, the base's handle. Values
/// are not cached on the managed side, except for the lazily loaded link list.
/// </summary>
internal class Wgwpar : WbaseT<Wgwpar>, GatewayParameter, IOMSnapshot
	, IEquatable<object> {
#region native_C_interface
	#pragma warning disable 1591

	/// <summary>
	/// Native functions declared to return this type get their result wrapped in it by the P/Invoke
	/// marshaller. The marshaller can use the private parameterless constructor to create the
	/// instance.
	/// </summary>
	internal class WgwparSafeHandle: WbaseT<Wgwpar>.TWbaseSafeHandle {
		private WgwparSafeHandle() : base() {}
		private WgwparSafeHandle(IntPtr ptr) : base(ptr) {}
	}

	/// <summary>
	/// Builds a new native object from a parameter list; the Wgwpar(ParamListHolder) constructor
	/// uses it.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wgwpar")]
	private static extern WgwparSafeHandle construct_Wgwpar(ParamListHolder original_data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wgwpar_by_ID")]
	private static extern WgwparSafeHandle construct_Wgwpar_by_ID(int ID);

	/// <summary>
	/// Returns a native pointer array and its length in sz. ReleaseArray_Wgwpar, below, is the
	/// matching release function, and the static constructor gives it to the base as
	/// _release_ptr_array.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wgwpar_all")]
	private static extern IntPtr get_Wgwpar_all(out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseArray_Wgwpar")]
	private static extern void ReleaseArray_Wgwpar(IntPtr add);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "destruct_Wgwpar")]
	private static extern void destruct_Wgwpar(IntPtr obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wgwpar_ID")]
	private static extern int get_Wgwpar_ID(WbaseSafeHandle obj);

	/// <summary>
	/// The batch save and delete calls take a second handle that carries the update list alongside
	/// the object.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "save_batch_Wgwpar")]
	private static extern bool save_batch_Wgwpar(WbaseSafeHandle obj, WbaseSafeHandle updateList);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete_batch_Wgwpar")]
	private static extern bool delete_batch_Wgwpar(WbaseSafeHandle obj, WbaseSafeHandle updateList);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "refresh_Wgwpar")]
	private static extern bool refresh_Wgwpar(WbaseSafeHandle obj);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wgwpar")]
	private static extern bool reload_Wgwpar(WbaseSafeHandle obj, int id);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_batch_Wgwpar")]
	private static extern bool reload_batch_Wgwpar(ParamListHolder.TParamListSafeHandle updateResult);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_id_from_batch_Wgwpar")]
	private static extern int get_id_from_batch_Wgwpar(ParamListHolder.TParamListSafeHandle updateResult);
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wgwpar_from_batch")]
	private static extern bool reload_Wgwpar_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

	
	/// <summary>
	/// Reads and replaces the native list of link records. The setter takes raw handles plus a
	/// count, which _list_gwpar2parvalue_fkidgwpar__saver builds.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_list_gwpar2parvalue_fkidgwpar")]
	private static extern IntPtr get_Wgwpar_list_gwpar2parvalue_fkidgwpar(WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "set_Wgwpar_list_gwpar2parvalue_fkidgwpar")]
	private static extern void set_Wgwpar_list_gwpar2parvalue_fkidgwpar(WbaseSafeHandle obj, IntPtr[] data, int sz);


	/// <summary>
	/// Flag-like fields cross the boundary as int; CanHaveDID treats any non-zero value as true.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_canhavedid")]
	private static extern int get_Wgwpar_canhavedid(WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "set_Wgwpar_canhavedid")]
	private static extern void set_Wgwpar_canhavedid(WbaseSafeHandle obj, int data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "construct_Wgwpar_by_canhavedid")]
	private static extern WgwparSafeHandle construct_Wgwpar_by_canhavedid(int search_for);
	
	/// <summary>
	/// The get_by_ functions return every native match as a pointer array with its count. The
	/// construct_by_ functions return a single handle instead.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_by_canhavedid")]
	private static extern IntPtr get_Wgwpar_by_canhavedid(int search_for, out int sz);
	

	/// <summary>
	/// The native side returns strings as a pointer plus a byte count, which fromUTF8 decodes.
	/// Setters marshal the managed string to UTF-8 through LPUTF8Str.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_description")]
	private static extern IntPtr get_Wgwpar_description(WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "set_Wgwpar_description")]
	private static extern void set_Wgwpar_description(WbaseSafeHandle obj,
		[MarshalAs(UnmanagedType.LPUTF8Str)]
		string data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "construct_Wgwpar_by_description")]
	private static extern WgwparSafeHandle construct_Wgwpar_by_description(
		[MarshalAs(UnmanagedType.LPUTF8Str)]
		string search_for);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_by_description")]
	private static extern IntPtr get_Wgwpar_by_description(
		[MarshalAs(UnmanagedType.LPUTF8Str)]
		string search_for, out int sz);
	

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_enabled")]
	private static extern int get_Wgwpar_enabled(WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "set_Wgwpar_enabled")]
	private static extern void set_Wgwpar_enabled(WbaseSafeHandle obj, int data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "construct_Wgwpar_by_enabled")]
	private static extern WgwparSafeHandle construct_Wgwpar_by_enabled(int search_for);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_by_enabled")]
	private static extern IntPtr get_Wgwpar_by_enabled(int search_for, out int sz);
	

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_param1")]
	private static extern int get_Wgwpar_param1(WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "set_Wgwpar_param1")]
	private static extern void set_Wgwpar_param1(WbaseSafeHandle obj, int data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "construct_Wgwpar_by_param1")]
	private static extern WgwparSafeHandle construct_Wgwpar_by_param1(int search_for);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_by_param1")]
	private static extern IntPtr get_Wgwpar_by_param1(int search_for, out int sz);
	

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_param2")]
	private static extern int get_Wgwpar_param2(WbaseSafeHandle obj);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "set_Wgwpar_param2")]
	private static extern void set_Wgwpar_param2(WbaseSafeHandle obj, int data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "construct_Wgwpar_by_param2")]
	private static extern WgwparSafeHandle construct_Wgwpar_by_param2(int search_for);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_by_param2")]
	private static extern IntPtr get_Wgwpar_by_param2(int search_for, out int sz);
	

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_value")]
	private static extern IntPtr get_Wgwpar_value(WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "set_Wgwpar_value")]
	private static extern void set_Wgwpar_value(WbaseSafeHandle obj,
		[MarshalAs(UnmanagedType.LPUTF8Str)]
		string data);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "construct_Wgwpar_by_value")]
	private static extern WgwparSafeHandle construct_Wgwpar_by_value(
		[MarshalAs(UnmanagedType.LPUTF8Str)]
		string search_for);
	
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint
		= "get_Wgwpar_by_value")]
	private static extern IntPtr get_Wgwpar_by_value(
		[MarshalAs(UnmanagedType.LPUTF8Str)]
		string search_for, out int sz);
	

	/// <summary>
	/// Runs once, before the first use of Wgwpar. Static fields of a generic class are separate for
	/// each closed type, so these assignments set the delegates of WbaseT&lt;Wgwpar&gt; only, and
	/// other entity types keep their own.
	/// </summary>
	static Wgwpar() {
			_construct                     = construct_Wgwpar;
			_construct_by_ID               = construct_Wgwpar_by_ID;
			_get_all                       = get_Wgwpar_all;
			_release_ptr_array             = ReleaseArray_Wgwpar;
			_destruct                      = destruct_Wgwpar;
			_get_ID                        = get_Wgwpar_ID;
			_save_batch                    = save_batch_Wgwpar;
			_delete_batch                  = delete_batch_Wgwpar;
			_refresh                       = refresh_Wgwpar;
			_reload                        = reload_Wgwpar;
			_get_id_from_batch             = get_id_from_batch_Wgwpar;
			_reload_from_batch             = reload_Wgwpar_from_batch;
						_reload_batch                  = reload_batch_Wgwpar;
	}
#endregion
#region constructors

	public Wgwpar() : base() {
		InitLazyReaders();
	}

	/// <summary>
	/// Wraps a handle already returned by a native call; the create_by_ methods use it.
	/// </summary>
	internal Wgwpar(WgwparSafeHandle nativeObjPtr) : base(nativeObjPtr) {
		InitLazyReaders();
	}
	/// <summary>
	/// Builds the native object from original_data first, then wraps the returned handle through
	/// the constructor above.
	/// </summary>
	internal Wgwpar(ParamListHolder original_data) : this(construct_Wgwpar(original_data)) {}

#endregion
#region lazy_members

	/// <summary>
	/// Holds the link records once loaded. The getter passes the initor so that the first read
	/// fetches them from native code. The setter stores a replacement array that save later writes
	/// out through the saver.
	/// </summary>
	private LazyEx<Wgwpar2parvalue[]> _list_gwpar2parvalue_fkidgwpar;

	internal Wgwpar2parvalue[] list_gwpar2parvalue_fkidgwpar { 
		get => _list_gwpar2parvalue_fkidgwpar.getValue(_list_gwpar2parvalue_fkidgwpar__initor );
		set => _list_gwpar2parvalue_fkidgwpar.Value = value;
	}
	
	/// <summary>
	/// Read and written live on each access, so two reads can differ if native code changes the
	/// record in between.
	/// </summary>
	internal int canhavedid {
		get { return get_Wgwpar_canhavedid(Ptr); } 
		set { set_Wgwpar_canhavedid(Ptr, value); }
	 }

	/// <summary>
	/// An invalid handle means the native call produced no object. In that case
	/// WbaseSafeHandle.remove_active is called and null is returned, so the invalid handle is never
	/// wrapped. The same pattern repeats for every create_by_ method below.
	/// </summary>
	internal static Wgwpar create_by_canhavedid(int data) {
		var nwObjPtr = construct_Wgwpar_by_canhavedid(data);
		if(nwObjPtr.IsInvalid) {
			WbaseSafeHandle.remove_active();
		}
		if(nwObjPtr.IsInvalid) return null;
		return new Wgwpar(nwObjPtr);
	}

	/// <summary>
	/// The lambda adapts the native lookup to the __get_array delegate. CreateFromIntPtrArray in
	/// the base turns the returned pointer array into wrapper objects.
	/// </summary>
	internal static Wgwpar[] get_by_canhavedid(int data) {
		return CreateFromIntPtrArray(new __get_array((out int sz) => { return get_Wgwpar_by_canhavedid(data, out sz); } ));
	}
	
	/// <summary>
	/// Each read decodes a fresh string from native memory.
	/// </summary>
	internal string description {
		get {
			int sz; 
			return StringTOUTFExtention.fromUTF8(get_Wgwpar_description(Ptr, out sz) , sz);
		} 
		set { set_Wgwpar_description(Ptr, value); }
	 }

	/// <summary>
	/// Single-object lookup by description; it returns null when the native handle is invalid.
	/// </summary>
	internal static Wgwpar create_by_description(string data) {
		var nwObjPtr = construct_Wgwpar_by_description(data);
		if(nwObjPtr.IsInvalid) {
			WbaseSafeHandle.remove_active();
		}
		if(nwObjPtr.IsInvalid) return null;
		return new Wgwpar(nwObjPtr);
	}

	/// <summary>
	/// Returns all records whose description matches the given string.
	/// </summary>
	internal static Wgwpar[] get_by_description(string data) {
		return CreateFromIntPtrArray(new __get_array((out int sz) => { return get_Wgwpar_by_description(data, out sz); } ));
	}
	
	/// <summary>
	/// Int flag read and written live; PossibleValuesAs* checks the same field on the linked
	/// values.
	/// </summary>
	internal int enabled {
		get { return get_Wgwpar_enabled(Ptr); } 
		set { set_Wgwpar_enabled(Ptr, value); }
	 }

	/// <summary>
	/// Single-object lookup by the enabled flag; it returns null when the native handle is invalid.
	/// </summary>
	internal static Wgwpar create_by_enabled(int data) {
		var nwObjPtr = construct_Wgwpar_by_enabled(data);
		if(nwObjPtr.IsInvalid) {
			WbaseSafeHandle.remove_active();
		}
		if(nwObjPtr.IsInvalid) return null;
		return new Wgwpar(nwObjPtr);
	}

	/// <summary>
	/// Returns every record whose enabled field equals data.
	/// </summary>
	internal static Wgwpar[] get_by_enabled(int data) {
		return CreateFromIntPtrArray(new __get_array((out int sz) => { return get_Wgwpar_by_enabled(data, out sz); } ));
	}
	
	internal int param1 {
		get { return get_Wgwpar_param1(Ptr); } 
		set { set_Wgwpar_param1(Ptr, value); }
	 }

	/// <summary>
	/// Single-object lookup by param1; it returns null when the native handle is invalid.
	/// </summary>
	internal static Wgwpar create_by_param1(int data) {
		var nwObjPtr = construct_Wgwpar_by_param1(data);
		if(nwObjPtr.IsInvalid) {
			WbaseSafeHandle.remove_active();
		}
		if(nwObjPtr.IsInvalid) return null;
		return new Wgwpar(nwObjPtr);
	}

	/// <summary>
	/// Array lookup by param1, using the same pointer-array conversion as get_by_canhavedid.
	/// </summary>
	internal static Wgwpar[] get_by_param1(int data) {
		return CreateFromIntPtrArray(new __get_array((out int sz) => { return get_Wgwpar_by_param1(data, out sz); } ));
	}
	
	internal int param2 {
		get { return get_Wgwpar_param2(Ptr); } 
		set { set_Wgwpar_param2(Ptr, value); }
	 }

	/// <summary>
	/// Single-object lookup by param2; it returns null when the native handle is invalid.
	/// </summary>
	internal static Wgwpar create_by_param2(int data) {
		var nwObjPtr = construct_Wgwpar_by_param2(data);
		if(nwObjPtr.IsInvalid) {
			WbaseSafeHandle.remove_active();
		}
		if(nwObjPtr.IsInvalid) return null;
		return new Wgwpar(nwObjPtr);
	}

	/// <summary>
	/// Array lookup by param2, using the same pointer-array conversion as get_by_canhavedid.
	/// </summary>
	internal static Wgwpar[] get_by_param2(int data) {
		return CreateFromIntPtrArray(new __get_array((out int sz) => { return get_Wgwpar_by_param2(data, out sz); } ));
	}
	
	/// <summary>
	/// This field is what the public Name property returns.
	/// </summary>
	internal string value {
		get {
			int sz; 
			return StringTOUTFExtention.fromUTF8(get_Wgwpar_value(Ptr, out sz) , sz);
		} 
		set { set_Wgwpar_value(Ptr, value); }
	 }

	/// <summary>
	/// Single-object lookup by value, which is the field behind Name; it returns null when the
	/// native handle is invalid.
	/// </summary>
	internal static Wgwpar create_by_value(string data) {
		var nwObjPtr = construct_Wgwpar_by_value(data);
		if(nwObjPtr.IsInvalid) {
			WbaseSafeHandle.remove_active();
		}
		if(nwObjPtr.IsInvalid) return null;
		return new Wgwpar(nwObjPtr);
	}

	/// <summary>
	/// Returns every record whose value equals the given string.
	/// </summary>
	internal static Wgwpar[] get_by_value(string data) {
		return CreateFromIntPtrArray(new __get_array((out int sz) => { return get_Wgwpar_by_value(data, out sz); } ));
	}
	
#endregion
#region lazy_support

		/// <summary>
		/// Builds Wgwpar2parvalue wrappers from this object's native link list. The callback
		/// initializes each element's _fkidgwpar with this instance, so the elements refer back to
		/// the object that loaded them.
		/// </summary>
		private Wgwpar2parvalue[] _list_gwpar2parvalue_fkidgwpar__initor() {
		var res = WbaseT<Wgwpar2parvalue>.CreateFromIntPtrArray(new WbaseT<Wgwpar2parvalue>.__get_array((out int sz) => { return get_Wgwpar_list_gwpar2parvalue_fkidgwpar(Ptr, out sz); } ), x => {x._fkidgwpar.InitWith(this);});
		
		return res;
	}


	/// <summary>
	/// Saves each element first and then passes their raw handles to native code. A null array is
	/// sent as null with a count of 0.
	/// </summary>
	private void _list_gwpar2parvalue_fkidgwpar__saver(Wgwpar2parvalue[] value) {
		if(value != null) {
			foreach(var p in value) {
				p.save();
			}
		}

		// DangerousGetHandle does not add a reference to the safe handle. GC.KeepAlive below keeps
		// the array, and through it the elements, reachable until the native call returns.
		set_Wgwpar_list_gwpar2parvalue_fkidgwpar(Ptr, value != null? value.Select( x=> x.Ptr.DangerousGetHandle()).ToArray() : null, value != null? value.Length:0);
		GC.KeepAlive(value);
	}

#endregion
#region ctor/dtor

	private void InitLazyReaders() {
	}

#endregion
#region save_reset
	/// <summary>
	/// Saving elements can lead back to this object through their back-references. The flag stops
	/// that re-entry from saving the list again. The previous flag value is restored in finally, so
	/// an exception does not leave saves blocked.
	/// </summary>
	internal override void save() {
		var this_update_recursion_protect = update_recursion_protect;
		try {
			if (! update_recursion_protect) {
				update_recursion_protect = true;
				// SaveNoReset runs the saver on the held list.
				_list_gwpar2parvalue_fkidgwpar.SaveNoReset(_list_gwpar2parvalue_fkidgwpar__saver);
			}
		} finally {
			update_recursion_protect = this_update_recursion_protect;
		}
	}

	/// <summary>
	/// Uses the same re-entry guard as save. deletelist receives the saver and the initor, so it
	/// can work on the link list whether or not it has been loaded.
	/// </summary>
	internal override void delete() {
		var this_update_recursion_protect = update_recursion_protect;
		try {
			if (! update_recursion_protect) {
				update_recursion_protect = true;
				deletelist(_list_gwpar2parvalue_fkidgwpar, _list_gwpar2parvalue_fkidgwpar__saver, _list_gwpar2parvalue_fkidgwpar__initor);
			}
		} finally {
			update_recursion_protect = this_update_recursion_protect;
		}
	}

	/// <summary>
	/// Uses its own flag, reset_recursion_protect, so a reset that starts during a save is not
	/// blocked by the save's guard. disposeAll is forwarded to the lazy list.
	/// </summary>
	internal override void reset(bool disposeAll = false) {
		var this_reset_recursion_protect = reset_recursion_protect;
		try {
			if (! reset_recursion_protect) {
				reset_recursion_protect = true;
				_list_gwpar2parvalue_fkidgwpar.Reset(disposeAll);
			}
		} finally {
			reset_recursion_protect = this_reset_recursion_protect;
		}
	}

#endregion
	#pragma warning restore 1591
	public override string ToString() {
		return $"{base.ToString()} - {Name} - {Description}";
	}

		/// <summary>
		/// Reading this loads the link list if it is not loaded yet. Filtering is deferred until
		/// enumeration. For example, links of types outbound, inbound and outbound, where the
		/// second outbound value has enabled 0, yield only the first value.
		/// </summary>
		public IEnumerable<GatewayParameterValue> PossibleValuesAsOutbound => list_gwpar2parvalue_fkidgwpar.Where( x => x.linktype == (int)SOLLAVEX.Configuration.GatewayParameterLinkType.GWPAR_LINK_OUTBOUND && x.fkidgwparvalue.enabled != 0).Select(x => x.fkidgwparvalue);

	/// <summary>
	/// Same filter as PossibleValuesAsOutbound, but it keeps links of type GWPAR_LINK_INBOUND.
	/// </summary>
	public IEnumerable<GatewayParameterValue> PossibleValuesAsInbound => list_gwpar2parvalue_fkidgwpar.Where( x => x.linktype == (int)SOLLAVEX.Configuration.GatewayParameterLinkType.GWPAR_LINK_INBOUND && x.fkidgwparvalue.enabled != 0).Select(x => x.fkidgwparvalue);

	/// <summary>
	/// Same filter as PossibleValuesAsOutbound, but it keeps links of type GWPAR_LINK_SOURCE_ID.
	/// </summary>
	public IEnumerable<GatewayParameterValue> PossibleValuesAsSourceID => list_gwpar2parvalue_fkidgwpar.Where( x => x.linktype == (int)SOLLAVEX.Configuration.GatewayParameterLinkType.GWPAR_LINK_SOURCE_ID && x.fkidgwparvalue.enabled != 0).Select(x => x.fkidgwparvalue);

	/// <summary>
	/// Any non-zero native value counts as true, so a stored 2 gives true and 0 gives false.
	/// </summary>
	public bool CanHaveDID => canhavedid != 0;

	public string Description => description;

	/// <summary>
	/// Name maps to the native value field, not to description.
	/// </summary>
	public string Name => value;

}

}
