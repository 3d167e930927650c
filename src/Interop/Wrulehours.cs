/*
 * Exposes native office-hours rule records through P/Invoke calls into the tcxpscom_native
 * library, using a shared generic base for lifetime, saving, deleting and reloading. The static
 * constructor hands that base the record-specific native entry points, so the base's generic
 * operations reach this record type's functions. Each instance property reads or writes straight
 * through the native handle Ptr on every access, with no value held on the managed side. Static
 * create_by_ methods return one wrapped record or null, while get_by_ methods return arrays built
 * by the base from a native pointer list. The public read-only members turn the raw integer fields
 * into flags, text and a rule type.
 */
using System;


using System.Runtime.InteropServices;
using System.ComponentModel;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// Besides the RuleHours view, the class is an IOMSnapshot and takes its common behaviour from
	/// WbaseT specialised on itself, so base helpers can build Wrulehours instances.
	/// </summary>
	internal class Wrulehours : WbaseT<Wrulehours>, RuleHours, IOMSnapshot, IEquatable<object>
	{
		
		/// <summary>
		/// A typed handle, so native functions that return this record can be declared with
		/// WrulehoursSafeHandle and the marshaller wraps the returned pointer in it directly.
		/// </summary>
		internal class WrulehoursSafeHandle : WbaseT<Wrulehours>.TWbaseSafeHandle
		{
			/// <summary>
			/// The interop marshaller needs a parameterless constructor to create the handle when a
			/// native call returns one, and a private one is enough for that.
			/// </summary>
			private WrulehoursSafeHandle() {}
			private WrulehoursSafeHandle(IntPtr ptr) : base(ptr) {}
		}
		/// <summary>
		/// Builds a native record from a parameter list and returns its handle.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="construct_Wrulehours")]
		private static extern WrulehoursSafeHandle construct_Wrulehours(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="construct_Wrulehours_by_ID")]
		private static extern WrulehoursSafeHandle construct_Wrulehours_by_ID(int ID);
		/// <summary>
		/// Returns a pointer to a native array of records and writes the element count to sz, and
		/// ReleaseArray_Wrulehours frees such an array.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_all")]
		private static extern IntPtr get_Wrulehours_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="ReleaseArray_Wrulehours")]
		private static extern void ReleaseArray_Wrulehours(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="destruct_Wrulehours")]
		private static extern void destruct_Wrulehours(IntPtr obj);
		
		
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_ID")]
		private static extern int get_Wrulehours_ID(Wbase.WbaseSafeHandle obj);
		
		/// <summary>
		/// The batch, refresh and reload imports take the general Wbase handle type, so the base
		/// class can call them on any wrapped record.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="save_batch_Wrulehours")]
		private static extern bool save_batch_Wrulehours(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="delete_batch_Wrulehours")]
		private static extern bool delete_batch_Wrulehours(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="refresh_Wrulehours")]
		private static extern bool refresh_Wrulehours(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="reload_Wrulehours")]
		private static extern bool reload_Wrulehours(Wbase.WbaseSafeHandle obj, int id);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="reload_batch_Wrulehours")]
		private static extern bool reload_batch_Wrulehours(ParamListHolder.TParamListSafeHandle updateResult);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_id_from_batch_Wrulehours")]
		private static extern int get_id_from_batch_Wrulehours(ParamListHolder.TParamListSafeHandle updateResult);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="reload_Wrulehours_from_batch")]
		private static extern bool reload_Wrulehours_from_batch(Wbase.WbaseSafeHandle obj, 
			ParamListHolder.TParamListSafeHandle updateResult);
		/// <summary>
		/// Returns a pointer to UTF-8 bytes and their length in sz, not a null-terminated string.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_description")]
		private static extern IntPtr get_Wrulehours_description(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="set_Wrulehours_description")]
		
		private static extern void set_Wrulehours_description(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);
		/// <summary>
		/// A single-record lookup by description; an invalid handle means no record was built,
		/// which callers turn into null.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="construct_Wrulehours_by_description")]
		private static extern WrulehoursSafeHandle construct_Wrulehours_by_description([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_by_description")]
		
		private static extern IntPtr get_Wrulehours_by_description([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_extensionrules")]
		private static extern int get_Wrulehours_extensionrules(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="set_Wrulehours_extensionrules")]
		
		private static extern void set_Wrulehours_extensionrules(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="construct_Wrulehours_by_extensionrules")]
		
		private static extern WrulehoursSafeHandle construct_Wrulehours_by_extensionrules(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_by_extensionrules")]
		
		private static extern IntPtr get_Wrulehours_by_extensionrules(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_inboundrules")]
		private static extern int get_Wrulehours_inboundrules(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="set_Wrulehours_inboundrules")]
		
		private static extern void set_Wrulehours_inboundrules(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="construct_Wrulehours_by_inboundrules")]
		
		private static extern WrulehoursSafeHandle construct_Wrulehours_by_inboundrules(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_by_inboundrules")]
		
		private static extern IntPtr get_Wrulehours_by_inboundrules(int search_for, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_priority")]
		private static extern int get_Wrulehours_priority(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="set_Wrulehours_priority")]
		
		private static extern void set_Wrulehours_priority(Wbase.WbaseSafeHandle obj, int data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="construct_Wrulehours_by_priority")]
		
		private static extern WrulehoursSafeHandle construct_Wrulehours_by_priority(int search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint="get_Wrulehours_by_priority")]
		
		private static extern IntPtr get_Wrulehours_by_priority(int search_for, out int sz);
		/// <summary>
		/// Each assignment stores a native function in a delegate field that is not declared in
		/// this class, so it comes from the base. Because this runs before the first use of
		/// Wrulehours, every base operation on this type already finds its entry points.
		/// </summary>
		static Wrulehours()
		{
			_construct = construct_Wrulehours;
			_construct_by_ID = construct_Wrulehours_by_ID;
			_get_all = get_Wrulehours_all;
			_release_ptr_array = ReleaseArray_Wrulehours;
			_destruct = destruct_Wrulehours;
			_get_ID = get_Wrulehours_ID;
			_save_batch = save_batch_Wrulehours;
			_delete_batch = delete_batch_Wrulehours;
			_refresh = refresh_Wrulehours;
			_reload = reload_Wrulehours;
			_get_id_from_batch = get_id_from_batch_Wrulehours;
			_reload_from_batch = reload_Wrulehours_from_batch;
			_reload_batch = reload_batch_Wrulehours;
		}
		public Wrulehours() : base() { InitLazyReaders(); }
		/// <summary>
		/// Adopts a handle already returned by native code; the parameter-list constructor below
		/// builds the native record first and then comes here.
		/// </summary>
		internal Wrulehours(WrulehoursSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
		internal Wrulehours(ParamListHolder original_data) : this(construct_Wrulehours(original_data)) {}

		
		/// <summary>
		/// The getter passes the native pointer and byte count to fromUTF8. The setter marshals the
		/// value as a null-terminated UTF-8 string.
		/// </summary>
		internal string description
		{
			get
			{
				int sz;
				return get_Wrulehours_description(Ptr, out sz).fromUTF8(sz);
			}
			set
			{
				set_Wrulehours_description(Ptr, value);
			}
		}
		/// <summary>
		/// When the native lookup fails, remove_active is called before null is returned, and no
		/// wrapper is made around the invalid handle.
		/// </summary>
		internal static Wrulehours create_by_description(string data)
		{
			var ptr = construct_Wrulehours_by_description(data);
			if(ptr.IsInvalid) 
				Wbase.WbaseSafeHandle.remove_active();
			
			return ptr.IsInvalid ? null : new Wrulehours(ptr);
		}
		/// <summary>
		/// The lambda captures data, so CreateFromIntPtrArray only supplies the out count and
		/// builds one wrapper per returned pointer.
		/// </summary>
		internal static Wrulehours[] get_by_description(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_description(data, out sz)); 
		}
		/// <summary>
		/// Stored as an integer and read back as raw; AppliesToExtensions treats any nonzero value
		/// as true.
		/// </summary>
		internal int extensionrules
		{
			get
			{
				return get_Wrulehours_extensionrules(Ptr);
			}
			set
			{
				set_Wrulehours_extensionrules(Ptr, value);
			}
		}
		/// <summary>
		/// Same pattern as create_by_description: an invalid handle gives null after remove_active
		/// is called.
		/// </summary>
		internal static Wrulehours create_by_extensionrules(int data)
		{
			var ptr = construct_Wrulehours_by_extensionrules(data);
			if(ptr.IsInvalid) 
				Wbase.WbaseSafeHandle.remove_active();
			
			return ptr.IsInvalid ? null : new Wrulehours(ptr);
		}
		internal static Wrulehours[] get_by_extensionrules(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_extensionrules(data, out sz)); 
		}
		/// <summary>
		/// Raw native integer behind AppliesToInboundRules; a setter value such as 1 makes that
		/// flag true and 0 makes it false.
		/// </summary>
		internal int inboundrules
		{
			get
			{
				return get_Wrulehours_inboundrules(Ptr);
			}
			set
			{
				set_Wrulehours_inboundrules(Ptr, value);
			}
		}
		/// <summary>
		/// Finds one record by its inbound value and returns null, after remove_active, when none
		/// is built.
		/// </summary>
		internal static Wrulehours create_by_inboundrules(int data)
		{
			var ptr = construct_Wrulehours_by_inboundrules(data);
			if(ptr.IsInvalid) 
				Wbase.WbaseSafeHandle.remove_active();
			
			return ptr.IsInvalid ? null : new Wrulehours(ptr);
		}
		internal static Wrulehours[] get_by_inboundrules(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_inboundrules(data, out sz)); 
		}
		/// <summary>
		/// Read and written on the native record with each access; changes go through the setter
		/// straight to native code.
		/// </summary>
		internal int priority
		{
			get
			{
				return get_Wrulehours_priority(Ptr);
			}
			set
			{
				set_Wrulehours_priority(Ptr, value);
			}
		}
		/// <summary>
		/// Same null-on-invalid-handle pattern as the other create_by_ methods.
		/// </summary>
		internal static Wrulehours create_by_priority(int data)
		{
			var ptr = construct_Wrulehours_by_priority(data);
			if(ptr.IsInvalid) 
				Wbase.WbaseSafeHandle.remove_active();
			
			return ptr.IsInvalid ? null : new Wrulehours(ptr);
		}
		internal static Wrulehours[] get_by_priority(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_priority(data, out sz)); 
		}

		
		
		private void InitLazyReaders() {}
		/// <summary>
		/// Example result with type T, extension flag set, inbound flag clear and description D:
		/// "&lt;base text&gt;: T - Extension/Line=True/False - D".
		/// </summary>
		public override string ToString()
		{
			return $"{base.ToString()}: {Type} - Extension/Line={AppliesToExtensions}/{AppliesToInboundRules} - {Description}";
		}

		/// <summary>
		/// Any nonzero value counts as true, so 1, 2 or -1 all give true and only 0 gives false.
		/// </summary>
		public bool AppliesToInboundRules => inboundrules != 0;
		public bool AppliesToExtensions => extensionrules != 0;
		public string Description => description;
		/// <summary>
		/// The rule type is the record ID cast to the enum: an ID of 3 gives the member whose value
		/// is 3. The cast does not check that the member exists, so an ID outside the enum gives an
		/// unnamed value.
		/// </summary>
		public RuleHoursType Type => (RuleHoursType)ID;
	}
}
