/*
 * Wraps native device records from tcxpscom_native as DeviceInfo objects. Five string columns
 * (deviceip, devicemac, deviceparameters, deviceuseragent, devinfotimestamp) follow one pattern:
 * an internal UTF-8 property reads and writes through this.Ptr, and a pair of static lookups
 * returns either one record or an array of all matches. The public DeviceInfo properties read
 * through these internal properties, so each read is a fresh native call and nothing is cached on
 * the managed side. The static constructor assigns the lifecycle and batch entry points to shared
 * static members. Delete goes through PhoneSystem.WBatchUpdater instead of calling a native delete
 * directly.
 */
#pragma warning disable CS1573
#pragma warning disable CS1591
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop {

    internal class Wdevinfo : WbaseT<Wdevinfo>, SOLLAVEX.Configuration.DeviceInfo {

        /// <summary>
        /// Typed handle so the P/Invoke signatures below can return a WdevinfoSafeHandle directly
        /// instead of a raw IntPtr.
        /// </summary>
        internal class WdevinfoSafeHandle : WbaseT<Wdevinfo>.TWbaseSafeHandle {
            /// <summary>
            /// The interop marshaller needs a parameterless constructor, which may be private, to
            /// create the handle it fills in from a native return value.
            /// </summary>
            private WdevinfoSafeHandle() {
            }

            private WdevinfoSafeHandle(IntPtr ptr) : base(ptr) {
            }
        }

        /// <summary>
        /// Being a static constructor, this runs once, before the first instance is created or any
        /// static member is used. It points every shared hook (_construct through _reload_batch) at
        /// this type's native functions.
        /// </summary>
        static Wdevinfo() {
            _construct = construct_Wdevinfo;
            _construct_by_ID = construct_Wdevinfo_by_ID;
            _get_all = get_Wdevinfo_all;
            _release_ptr_array = ReleaseArray_Wdevinfo;
            _destruct = destruct_Wdevinfo;
            _get_ID = get_Wdevinfo_ID;
            _save_batch = save_batch_Wdevinfo;
            _delete_batch = delete_batch_Wdevinfo;
            _refresh = refresh_Wdevinfo;
            _reload = reload_Wdevinfo;
            _get_id_from_batch = get_id_from_batch_Wdevinfo;
            _reload_from_batch = reload_Wdevinfo_from_batch;
            _reload_batch = reload_batch_Wdevinfo;
        }

        /// <summary>
        /// Each entry point uses Cdecl; a bool return with no MarshalAs is read as a 4-byte Win32
        /// BOOL.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo(ParamListHolder original_data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wdevinfo_by_ID", CallingConvention = CallingConvention.Cdecl)]
        private static extern WdevinfoSafeHandle construct_Wdevinfo_by_ID(int ID);

        /// <summary>
        /// Returns a pointer to a native array and writes its element count to sz.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_all", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdevinfo_all(out int sz);

        [DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wdevinfo(IntPtr add);

        [DllImport("tcxpscom_native", EntryPoint = "destruct_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wdevinfo(IntPtr obj);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_ID", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdevinfo_ID(WbaseSafeHandle obj);


        /// <summary>
        /// Both batch calls take the record and an update-list handle; the result reports success
        /// or failure.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "save_batch_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wdevinfo(WbaseSafeHandle obj, WbaseSafeHandle updateList);


        [DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wdevinfo(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", EntryPoint = "refresh_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wdevinfo(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", EntryPoint = "reload_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdevinfo(WbaseSafeHandle obj, int id);

        /// <summary>
        /// These three take the native result of a batch update: one reloads from it, one extracts
        /// an id, one reloads a given record from it.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wdevinfo(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wdevinfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wdevinfo(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", EntryPoint = "reload_Wdevinfo_from_batch", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdevinfo_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Creates a wrapper without passing a native handle; what handle it starts with is decided
        /// by the base class's parameterless constructor.
        /// </summary>
        public Wdevinfo() {
            InitLazyReaders();
        }


        /// <summary>
        /// Wraps a handle already returned by the native side, as the create_by_* lookups do.
        /// </summary>
        internal Wdevinfo(WdevinfoSafeHandle nativeObjPtr) : base(nativeObjPtr) {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds a native record from a parameter list first, then wraps the resulting handle
        /// through the constructor above.
        /// </summary>
        internal Wdevinfo(ParamListHolder original_data) : this(construct_Wdevinfo(original_data)) {
        }
/// <summary>
/// The native getter returns a pointer plus a byte length, and fromUTF8 decodes exactly that many
/// bytes. The setter marshals the value as a null-terminated UTF-8 string.
/// </summary>
internal System.String deviceip {
    get {
        int len;
		return StringTOUTFExtention.fromUTF8(get_Wdevinfo_deviceip(this.Ptr, out len), len);
    }
	set {
		set_Wdevinfo_deviceip(this.Ptr, value);
	}
}


	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_deviceip", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_deviceip(WbaseSafeHandle obj, out int sz);
	
	[DllImport("tcxpscom_native", EntryPoint = "set_Wdevinfo_deviceip", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdevinfo_deviceip(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);


	/// <summary>
	/// Each searchable column has two lookups: construct_…_by_ returns a single handle, and
	/// get_…_by_ returns an array pointer and count for all matches.
	/// </summary>
	[DllImport("tcxpscom_native", EntryPoint = "construct_Wdevinfo_by_deviceip", CallingConvention = CallingConvention.Cdecl)]
	private static extern WdevinfoSafeHandle construct_Wdevinfo_by_deviceip([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
	
	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_by_deviceip", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_by_deviceip([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
	
	/// <summary>
	/// Returns null when the native lookup gives an invalid handle, so callers must check for null.
	/// On that path WbaseSafeHandle.remove_active is called before returning.
	/// </summary>
	internal static Wdevinfo create_by_deviceip([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		WdevinfoSafeHandle handle = construct_Wdevinfo_by_deviceip(data);
		if (handle.IsInvalid) WbaseSafeHandle.remove_active();
		if (handle.IsInvalid) return null;
		return new Wdevinfo(handle);
	}
	 
	/// <summary>
	/// The lambda captures data and adapts the native call to the __get_array shape.
	/// CreateFromIntPtrArray then gets both the array pointer and its length sz through that single
	/// delegate.
	/// </summary>
	internal static Wdevinfo[] get_by_deviceip([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		__get_array lambda = (out int sz) => get_Wdevinfo_by_deviceip(data, out sz);
		return CreateFromIntPtrArray(lambda);
	}

/// <summary>
/// Same UTF-8 read and write scheme as deviceip, applied to the devicemac column.
/// </summary>
internal System.String devicemac {
    get {
        int len;
		return StringTOUTFExtention.fromUTF8(get_Wdevinfo_devicemac(this.Ptr, out len), len);
    }
	set {
		set_Wdevinfo_devicemac(this.Ptr, value);
	}
}


	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_devicemac", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_devicemac(WbaseSafeHandle obj, out int sz);
	
	[DllImport("tcxpscom_native", EntryPoint = "set_Wdevinfo_devicemac", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdevinfo_devicemac(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);


	[DllImport("tcxpscom_native", EntryPoint = "construct_Wdevinfo_by_devicemac", CallingConvention = CallingConvention.Cdecl)]
	private static extern WdevinfoSafeHandle construct_Wdevinfo_by_devicemac([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
	
	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_by_devicemac", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_by_devicemac([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
	
	/// <summary>
	/// Same null-on-invalid-handle rule as create_by_deviceip.
	/// </summary>
	internal static Wdevinfo create_by_devicemac([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		WdevinfoSafeHandle handle = construct_Wdevinfo_by_devicemac(data);
		if (handle.IsInvalid) WbaseSafeHandle.remove_active();
		if (handle.IsInvalid) return null;
		return new Wdevinfo(handle);
	}
	 
	internal static Wdevinfo[] get_by_devicemac([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		__get_array lambda = (out int sz) => get_Wdevinfo_by_devicemac(data, out sz);
		return CreateFromIntPtrArray(lambda);
	}

/// <summary>
/// Same UTF-8 read and write scheme, applied to deviceparameters, which backs the public Parameters
/// property.
/// </summary>
internal System.String deviceparameters {
    get {
        int len;
		return StringTOUTFExtention.fromUTF8(get_Wdevinfo_deviceparameters(this.Ptr, out len), len);
    }
	set {
		set_Wdevinfo_deviceparameters(this.Ptr, value);
	}
}


	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_deviceparameters", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_deviceparameters(WbaseSafeHandle obj, out int sz);
	
	[DllImport("tcxpscom_native", EntryPoint = "set_Wdevinfo_deviceparameters", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdevinfo_deviceparameters(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);


	[DllImport("tcxpscom_native", EntryPoint = "construct_Wdevinfo_by_deviceparameters", CallingConvention = CallingConvention.Cdecl)]
	private static extern WdevinfoSafeHandle construct_Wdevinfo_by_deviceparameters([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
	
	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_by_deviceparameters", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_by_deviceparameters([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
	
	/// <summary>
	/// Returns null when no native record is produced, after calling remove_active.
	/// </summary>
	internal static Wdevinfo create_by_deviceparameters([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		WdevinfoSafeHandle handle = construct_Wdevinfo_by_deviceparameters(data);
		if (handle.IsInvalid) WbaseSafeHandle.remove_active();
		if (handle.IsInvalid) return null;
		return new Wdevinfo(handle);
	}
	 
	internal static Wdevinfo[] get_by_deviceparameters([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		__get_array lambda = (out int sz) => get_Wdevinfo_by_deviceparameters(data, out sz);
		return CreateFromIntPtrArray(lambda);
	}

/// <summary>
/// Same UTF-8 read and write scheme, applied to deviceuseragent, which backs UserAgent.
/// </summary>
internal System.String deviceuseragent {
    get {
        int len;
		return StringTOUTFExtention.fromUTF8(get_Wdevinfo_deviceuseragent(this.Ptr, out len), len);
    }
	set {
		set_Wdevinfo_deviceuseragent(this.Ptr, value);
	}
}


	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_deviceuseragent", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_deviceuseragent(WbaseSafeHandle obj, out int sz);
	
	[DllImport("tcxpscom_native", EntryPoint = "set_Wdevinfo_deviceuseragent", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdevinfo_deviceuseragent(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);


	[DllImport("tcxpscom_native", EntryPoint = "construct_Wdevinfo_by_deviceuseragent", CallingConvention = CallingConvention.Cdecl)]
	private static extern WdevinfoSafeHandle construct_Wdevinfo_by_deviceuseragent([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
	
	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_by_deviceuseragent", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_by_deviceuseragent([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
	
	/// <summary>
	/// Returns null on an invalid handle, after calling remove_active.
	/// </summary>
	internal static Wdevinfo create_by_deviceuseragent([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		WdevinfoSafeHandle handle = construct_Wdevinfo_by_deviceuseragent(data);
		if (handle.IsInvalid) WbaseSafeHandle.remove_active();
		if (handle.IsInvalid) return null;
		return new Wdevinfo(handle);
	}
	 
	internal static Wdevinfo[] get_by_deviceuseragent([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		__get_array lambda = (out int sz) => get_Wdevinfo_by_deviceuseragent(data, out sz);
		return CreateFromIntPtrArray(lambda);
	}

/// <summary>
/// The timestamp is held natively as a string; DetectedAt converts it to a DateTime on each read.
/// </summary>
internal System.String devinfotimestamp {
    get {
        int len;
		return StringTOUTFExtention.fromUTF8(get_Wdevinfo_devinfotimestamp(this.Ptr, out len), len);
    }
	set {
		set_Wdevinfo_devinfotimestamp(this.Ptr, value);
	}
}


	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_devinfotimestamp", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_devinfotimestamp(WbaseSafeHandle obj, out int sz);
	
	[DllImport("tcxpscom_native", EntryPoint = "set_Wdevinfo_devinfotimestamp", CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wdevinfo_devinfotimestamp(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);


	[DllImport("tcxpscom_native", EntryPoint = "construct_Wdevinfo_by_devinfotimestamp", CallingConvention = CallingConvention.Cdecl)]
	private static extern WdevinfoSafeHandle construct_Wdevinfo_by_devinfotimestamp([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
	
	[DllImport("tcxpscom_native", EntryPoint = "get_Wdevinfo_by_devinfotimestamp", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wdevinfo_by_devinfotimestamp([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
	
	/// <summary>
	/// The search value is passed as text, so it must match the stored string form of the
	/// timestamp.
	/// </summary>
	internal static Wdevinfo create_by_devinfotimestamp([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		WdevinfoSafeHandle handle = construct_Wdevinfo_by_devinfotimestamp(data);
		if (handle.IsInvalid) WbaseSafeHandle.remove_active();
		if (handle.IsInvalid) return null;
		return new Wdevinfo(handle);
	}
	 
	/// <summary>
	/// Matches are looked up by the timestamp string, not by a DateTime.
	/// </summary>
	internal static Wdevinfo[] get_by_devinfotimestamp([MarshalAs(UnmanagedType.LPUTF8Str)]string data)
	{
		__get_array lambda = (out int sz) => get_Wdevinfo_by_devinfotimestamp(data, out sz);
		return CreateFromIntPtrArray(lambda);
	}



        /// <summary>
        /// Both instance constructors call this, and its body is empty, so construction reads no
        /// column values.
        /// </summary>
        private void InitLazyReaders() {
        }

        /// <summary>
        /// Each placeholder after the base text triggers its own native read; the output reads as
        /// "base: time - mac - ip - agent - parameters". Note that this order differs from the
        /// interface's order.
        /// </summary>
        public override string ToString() { return string.Format("{0}: {1} - {2} - {3} - {4} - {5}", base.ToString(), DetectedAt, MAC, NetworkAddress, UserAgent, Parameters); }
        
        /// <summary>
        /// The using block has an empty body. All the work is creating the object returned by
        /// DeleteBatch, with this passed as both arguments, and disposing it when the block ends.
        /// </summary>
        public void Delete()
		{
			using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this)) {
	
	
			}
		}

/// <summary>
/// Converts devinfotimestamp with Utility.StringToDateTime on every access. Any parse behaviour for
/// an empty or malformed string comes from that helper.
/// </summary>
public System.DateTime DetectedAt 
{
	get {
		return Utility.StringToDateTime(this.devinfotimestamp);
	}
}



/// <summary>
/// Read-only on the interface; writes go only through the internal deviceparameters setter.
/// </summary>
public System.String Parameters 
{
	get {
		return this.deviceparameters;
	}
}



public System.String UserAgent 
{
	get {
		return this.deviceuseragent;
	}
}



/// <summary>
/// Maps the interface name NetworkAddress onto the native deviceip column.
/// </summary>
public System.String NetworkAddress 
{
	get {
		return this.deviceip;
	}
}



/// <summary>
/// Maps MAC onto the native devicemac column, read fresh on each access.
/// </summary>
public System.String MAC 
{
	get {
		return this.devicemac;
	}
}

    }

}
#pragma warning restore CS1573
#pragma warning restore CS1591
