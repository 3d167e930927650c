/*
 * Wraps one native phone-device record behind P/Invoke calls. The static constructor hands the
 * generic construct, destroy, save, reload and batch entry points to the WbaseT<Wextdevice> base
 * as delegates. String fields go straight to the native object on every get and set. The owning
 * extension and the list of linked Wextblf records are loaded lazily and written back only when
 * save runs. The second partial part exposes the same values under PhoneDevice property names,
 * plus a settings string stored under a fixed parameter key.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;

#pragma warning disable 1591

namespace SOLLAVEX.Configuration.Interop
{
	internal partial class Wextdevice: WbaseT<Wextdevice>
	{
		/// <summary>
		/// Typed handle that native calls return for this record type; the parameterless
		/// constructor lets the interop marshaller create the instance when a native function
		/// returns WextdeviceSafeHandle.
		/// </summary>
		internal class WextdeviceSafeHandle : TWbaseSafeHandle
		{
			private WextdeviceSafeHandle()
				:base()
			{}
			private  WextdeviceSafeHandle(IntPtr ptr)
				:base(ptr)
			{}
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextdeviceSafeHandle construct_Wextdevice(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextdeviceSafeHandle construct_Wextdevice_by_ID(Int32 ID);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_all(out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern  void ReleaseArray_Wextdevice(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wextdevice(IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_Wextdevice_ID(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean save_batch_Wextdevice(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean delete_batch_Wextdevice(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean refresh_Wextdevice(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean reload_Wextdevice(Wbase.WbaseSafeHandle obj, Int32 id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean reload_batch_Wextdevice(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_id_from_batch_Wextdevice(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Boolean reload_Wextdevice_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		
		/// <summary>
		/// Pointer-and-count pair for the Wextblf records that reference this device; the setter
		/// further down takes raw pointers and a count in the same shape.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_list_extblf_fkidextdevice(Wbase.WbaseSafeHandle obj, out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextdevice_list_extblf_fkidextdevice(Wbase.WbaseSafeHandle obj, IntPtr[] data, Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wextension.WextensionSafeHandle get_Wextdevice_fkidextension(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextdevice_fkidextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_by_fkidextension(Int32 ID, out Int32 sz);
		
		/// <summary>
		/// String getters return a native buffer plus its byte length in sz, decoded later by
		/// fromUTF8; setters and lookups marshal managed strings as UTF-8.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_filename1(Wbase.WbaseSafeHandle obj, out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextdevice_filename1(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextdeviceSafeHandle construct_Wextdevice_by_filename1([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_by_filename1([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out Int32 sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_filename2(Wbase.WbaseSafeHandle obj, out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextdevice_filename2(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextdeviceSafeHandle construct_Wextdevice_by_filename2([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_by_filename2([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out Int32 sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_interface1(Wbase.WbaseSafeHandle obj, out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextdevice_interface1(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextdeviceSafeHandle construct_Wextdevice_by_interface1([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_by_interface1([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out Int32 sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_macaddress(Wbase.WbaseSafeHandle obj, out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextdevice_macaddress(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextdeviceSafeHandle construct_Wextdevice_by_macaddress([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_by_macaddress([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out Int32 sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_templateused(Wbase.WbaseSafeHandle obj, out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wextdevice_templateused(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WextdeviceSafeHandle construct_Wextdevice_by_templateused([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wextdevice_by_templateused([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out Int32 sz);
		
		/// <summary>
		/// Static fields of a generic base exist once per constructed type, so assigning them here
		/// binds these native functions to WbaseT&lt;Wextdevice&gt; only, without touching sibling
		/// record classes.
		/// </summary>
		static Wextdevice()
		{
  			_construct = construct_Wextdevice;
  			_construct_by_ID = construct_Wextdevice_by_ID;
			_get_all = get_Wextdevice_all;
			_release_ptr_array = ReleaseArray_Wextdevice;
  			_destruct = destruct_Wextdevice;
  			_get_ID = get_Wextdevice_ID;
  			_save_batch = save_batch_Wextdevice;
  			_delete_batch = delete_batch_Wextdevice;
  			_refresh = refresh_Wextdevice;
  			_reload = reload_Wextdevice;
  			_get_id_from_batch = get_id_from_batch_Wextdevice;
  			_reload_from_batch = reload_Wextdevice_from_batch;
			_reload_batch = reload_batch_Wextdevice;
		}
		
		/// <summary>
		/// The 12-character MAC limit matches the twelve hex digits that RegexMACAddress requires;
		/// the three filename limits are 255 each.
		/// </summary>
		public static readonly UInt16 MaxFieldLengthDeviceMAC = 12;
		public static readonly UInt16 MaxFieldLengthTemplateFilename = 255;
		public static readonly UInt16 MaxFieldLengthProvisioningFilename = 255;
		public static readonly UInt16 MaxFieldLengthProvisioningFilename2 = 255;
		public static readonly String RegexMACAddress = "^\\s*[0-9a-fA-F]{12}\\s*$";
		/// <summary>
		/// Four dot-separated octet patterns, captured in named groups num1 to num4, with
		/// whitespace allowed before the first and after the last.
		/// </summary>
		public static readonly String RegexIP = "^\\s*(?<num1>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])" +
                                     "\\.(?<num2>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])" +
                                     "\\.(?<num3>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])" +
                                     "\\.(?<num4>0*(25[0-5])|(2[0-4][0-9])|(1[0-9]{2})|([1-9][0-9])|[0-9])\\s*$";
		public Wextdevice()
		{
			InitLazyReaders();
		}
		
		internal Wextdevice(WextdeviceSafeHandle nativeObjPtr)
			:base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// Creates a new native object from a parameter list; CreateNew passes null cast to
		/// ParamListHolder so that this overload is chosen over the safe-handle one.
		/// </summary>
		internal Wextdevice(ParamListHolder original_data) 
			: this(construct_Wextdevice(original_data))
		{
		}

		private Wextblf[] _list_extblf_fkidextdevice__initor()
		{
			
			// Builds managed Wextblf wrappers from the native pointer array and calls
			// InitWith(this) on each record's _fkidextdevice, so each back-link refers to this
			// wrapper.
			return Wextblf.CreateFromIntPtrArray((out Int32 sz) => get_Wextdevice_list_extblf_fkidextdevice(Ptr, out sz), x => x._fkidextdevice.InitWith(this));
		}

		private void _list_extblf_fkidextdevice__saver(Wextblf[] value)
		{
			// Each linked record is saved before its pointer is passed on; a null list is sent as
			// a null array with count 0.
			if (value != null)
				foreach (var p in value)
				{
					p.save();
				}
			// DangerousGetHandle yields raw pointers without tying them to their SafeHandles, so
			// the call only gets plain addresses.
			set_Wextdevice_list_extblf_fkidextdevice(Ptr, value != null ? value.Select(x =>x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
			// Keeps the array, and through it every wrapper and handle, reachable until the native
			// setter has returned, so no handle is finalized while its raw pointer is in use.
			GC.KeepAlive(value);
		}

		/// <summary>
		/// The value is loaded through the initor on first read; a value assigned through the
		/// setter is kept in the LazyEx until save passes it to the saver.
		/// </summary>
		private LazyEx<Wextblf[]> _list_extblf_fkidextdevice;
		internal Wextblf[] list_extblf_fkidextdevice
		{
			get { return _list_extblf_fkidextdevice.getValue(_list_extblf_fkidextdevice__initor); }
			set { _list_extblf_fkidextdevice.Value = value; }
		}

		private Wextension _fkidextension__initor()
		{
			var handle = get_Wextdevice_fkidextension(Ptr);
			// An invalid handle means the native record has no linked extension; only on that path
			// remove_active is called, and the property then reads as null.
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Wextension(handle);
		}

		private void _fkidextension__saver(Wextension value)
		{
			// Null is sent as InvalidHandleValue, which the native setter receives in place of an
			// extension handle.
			set_Wextdevice_fkidextension(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		internal LazyEx<Wextension> _fkidextension;
		internal Wextension fkidextension
		{
			get { return _fkidextension.getValue(_fkidextension__initor); }
			set { _fkidextension.Value = value; }
		}

		private void InitLazyReaders()
		{

		}

		/// <summary>
		/// The flag is saved in rp and restored in finally, so a save that re-enters through linked
		/// records returns at once instead of looping, and an exception still restores the outer
		/// state.
		/// </summary>
		internal override void save()
		{
			var rp = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// The extension link is written before the Wextblf list, and both go through
					// SaveNoReset with their savers.
					_fkidextension.SaveNoReset(_fkidextension__saver);
					_list_extblf_fkidextdevice.SaveNoReset(_list_extblf_fkidextdevice__saver);
				}
			}
			finally
			{
				update_recursion_protect = rp;
			}
		}

		/// <summary>
		/// Only the linked Wextblf list is handed to deletelist, with both its saver and its
		/// initor; the extension link is left as it is. The same save-and-restore guard stops
		/// re-entry.
		/// </summary>
		internal override void delete()
		{
			var rp = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					deletelist(_list_extblf_fkidextdevice, _list_extblf_fkidextdevice__saver, _list_extblf_fkidextdevice__initor);
				}
			}
			finally
			{
				update_recursion_protect = rp;
			}
		}

		/// <summary>
		/// Uses its own flag, separate from the save/delete flag, so a reset started during a save
		/// is not skipped; disposeAll is passed to both lazy fields.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var rp = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkidextension.Reset(disposeAll);
					_list_extblf_fkidextdevice.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = rp;
			}
		}
		
		internal static Wextdevice[] get_by_fkidextension(Wextension data)
		{
			// A null extension is sent as ID 0.
			return Wextdevice.CreateFromIntPtrArray((out Int32 sz) => get_Wextdevice_by_fkidextension(data != null ? data.ID : 0, out sz));
		}

		internal String filename1 {
			get {
				Int32 sz;
				// Each read decodes sz bytes from a fresh native buffer; unlike the lazy links,
				// nothing is cached on the managed side.
				return get_Wextdevice_filename1(Ptr, out sz).fromUTF8(sz);
			}
			set {
				// The value goes to the native object at once instead of waiting in a LazyEx for
				// save.
				set_Wextdevice_filename1(Ptr, value);
			}
		}
		
		/// <summary>
		/// Returns one matching record, or null when the native lookup gives an invalid handle;
		/// get_by_filename1 returns every match as an array.
		/// </summary>
		internal static Wextdevice create_by_filename1(String data)
		{
			var handle = construct_Wextdevice_by_filename1(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Wextdevice(handle);
		}
		
		internal static Wextdevice[] get_by_filename1(String data)
		{
			return Wextdevice.CreateFromIntPtrArray((out Int32 sz) => get_Wextdevice_by_filename1(data, out sz));
		}
		
		internal String filename2 {
			get {
				Int32 sz;
				return get_Wextdevice_filename2(Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wextdevice_filename2(Ptr, value);
			}
		}
		
		/// <summary>
		/// Same single-match-or-null pattern as create_by_filename1, applied to the second
		/// provisioning file.
		/// </summary>
		internal static Wextdevice create_by_filename2(String data)
		{
			var handle = construct_Wextdevice_by_filename2(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Wextdevice(handle);
		}
		
		internal static Wextdevice[] get_by_filename2(String data)
		{
			return Wextdevice.CreateFromIntPtrArray((out Int32 sz) => get_Wextdevice_by_filename2(data, out sz));
		}
		
		internal String interface1 {
			get {
				Int32 sz;
				return get_Wextdevice_interface1(Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wextdevice_interface1(Ptr, value);
			}
		}
		
		/// <summary>
		/// Looks up by the interface value; an invalid handle yields null after remove_active.
		/// </summary>
		internal static Wextdevice create_by_interface1(String data)
		{
			var handle = construct_Wextdevice_by_interface1(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Wextdevice(handle);
		}
		
		internal static Wextdevice[] get_by_interface1(String data)
		{
			return Wextdevice.CreateFromIntPtrArray((out Int32 sz) => get_Wextdevice_by_interface1(data, out sz));
		}
		
		internal String macaddress {
			get {
				Int32 sz;
				return get_Wextdevice_macaddress(Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wextdevice_macaddress(Ptr, value);
			}
		}
		
		/// <summary>
		/// The MAC is passed to the native lookup exactly as given; no trimming or pattern check is
		/// done here.
		/// </summary>
		internal static Wextdevice create_by_macaddress(String data)
		{
			var handle = construct_Wextdevice_by_macaddress(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Wextdevice(handle);
		}
		
		internal static Wextdevice[] get_by_macaddress(String data)
		{
			return Wextdevice.CreateFromIntPtrArray((out Int32 sz) => get_Wextdevice_by_macaddress(data, out sz));
		}
		
		internal String templateused {
			get {
				Int32 sz;
				return get_Wextdevice_templateused(Ptr, out sz).fromUTF8(sz);
			}
			set {
				set_Wextdevice_templateused(Ptr, value);
			}
		}
		
		/// <summary>
		/// Single-match lookup by template name, with the same invalid-handle path as the other
		/// create_by methods.
		/// </summary>
		internal static Wextdevice create_by_templateused(String data)
		{
			var handle = construct_Wextdevice_by_templateused(data);
			if (handle.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return handle.IsInvalid ? null : new Wextdevice(handle);
		}
		
		internal static Wextdevice[] get_by_templateused(String data)
		{
			return Wextdevice.CreateFromIntPtrArray((out Int32 sz) => get_Wextdevice_by_templateused(data, out sz));
		}
		
		/// <summary>
		/// Makes a fresh native record from a null parameter list and sets its owner through the
		/// fkidextension setter, so the link is held in the LazyEx until save writes it.
		/// </summary>
		internal static Wextdevice CreateNew(Wextension owner)
		{
			return new Wextdevice((ParamListHolder)null) { fkidextension = owner };
		}
	}
	
	internal partial class Wextdevice: PhoneDevice
	{
		public String Settings
		{
			// Not a native column: the text is kept as a free-form entry under the key
			// "pv_settings" through ParamListHolder.
			get { return ParamListHolder.GetFreeString(this, "pv_settings"); }
			set { ParamListHolder.SetFreeString(this, "pv_settings", value); }
		}

		/// <summary>
		/// ProvisioningFilename2 maps to filename2 and ProvisioningFilename maps to filename1.
		/// </summary>
		public String ProvisioningFilename2
		{
			get { return this.filename2; }
			set { this.filename2 = value; }
		}
		
		public String ProvisioningFilename
		{
			get { return this.filename1; }
			set { this.filename1 = value; }
		}
		
		public String TemplateFilename
		{
			get { return this.templateused; }
			set { this.templateused = value; }
		}
		
		/// <summary>
		/// Read-only view of the same interface1 value that Interface reads and writes.
		/// </summary>
		public String HexInterface
		{
			get { return this.interface1; }
		}
		
		public String Interface
		{
			get { return this.interface1; }
			set { this.interface1 = value; }
		}
		
		/// <summary>
		/// No length or pattern check happens here; MaxFieldLengthDeviceMAC and RegexMACAddress are
		/// the limits exposed for callers to apply.
		/// </summary>
		public String MAC
		{
			get { return this.macaddress; }
			set { this.macaddress = value; }
		}
	}
}
