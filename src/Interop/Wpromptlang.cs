/*
 * Exposes one stored prompt set record, held in a native object, through the PromptSet interface.
 * The static constructor hands this type's native entry points to the inherited delegates, so the
 * base class can construct, list, reload, batch-save and batch-delete these records. Each field
 * property calls its native getter or setter directly on Ptr. The prompts that belong to the set
 * are different: they are read from native only on first access, cached in a lazy holder, and
 * written back by save. The save, delete and reset methods use recursion flags so that walking the
 * links between a set and its prompts stops instead of looping.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	using TWbaseSafeHandle = WbaseT<Wpromptlang>.TWbaseSafeHandle;
	/// <summary>
	/// Public members are thin adapters over the lower-case internal fields, converting bool and
	/// enum values to the native ints. The internal members serve the batch and storage machinery.
	/// </summary>
	internal class Wpromptlang : WbaseT<Wpromptlang>, SOLLAVEX.Configuration.PromptSet, IOMStorable
    {
		/// <summary>
		/// A concrete safe-handle type that the native constructor imports can return. Its
		/// constructors are private because the interop marshaller creates the instances itself.
		/// </summary>
		internal class WpromptlangSafeHandle : TWbaseSafeHandle
		{
			private WpromptlangSafeHandle()
				: base()
			{
			}

			private WpromptlangSafeHandle(IntPtr ptr)
				: base(ptr)
			{
			}
		}
	
		#region NativeDllApi
		/// <summary>
		/// Every import binds to tcxpscom_native with the Cdecl convention. String arguments are
		/// marshalled as UTF-8. String getters return a raw pointer and report the byte length
		/// through sz.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_ID")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_ID(int ID);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_all")]
		private static extern IntPtr get_Wpromptlang_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseArray_Wpromptlang")]
		private static extern void ReleaseArray_Wpromptlang(IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "destruct_Wpromptlang")]
		private static extern void destruct_Wpromptlang(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_ID")]
		private static extern int get_Wpromptlang_ID(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "save_batch_Wpromptlang")]
		private static extern bool save_batch_Wpromptlang(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete_batch_Wpromptlang")]
		private static extern bool delete_batch_Wpromptlang(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "refresh_Wpromptlang")]
		private static extern bool refresh_Wpromptlang(Wbase.WbaseSafeHandle obj);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wpromptlang")]
		private static extern bool reload_Wpromptlang(Wbase.WbaseSafeHandle obj, int id);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_batch_Wpromptlang")]
		private static extern bool reload_batch_Wpromptlang(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_id_from_batch_Wpromptlang")]
		private static extern int get_id_from_batch_Wpromptlang(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wpromptlang_from_batch")]
		private static extern bool reload_Wpromptlang_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

		/// <summary>
		/// Reads and replaces the prompts linked to this set. The setter takes raw native handles
		/// and a count rather than managed objects.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_list_prompt_fkidpromptlang")]
		private static extern IntPtr get_Wpromptlang_list_prompt_fkidpromptlang(Wbase.WbaseSafeHandle obj, out int sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_list_prompt_fkidpromptlang")]
		private static extern void set_Wpromptlang_list_prompt_fkidpromptlang(Wbase.WbaseSafeHandle obj, IntPtr[] data, int sz);
		

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_culturecode")]
		private static extern IntPtr get_Wpromptlang_culturecode(Wbase.WbaseSafeHandle obj, out int sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_culturecode")]
		private static extern void set_Wpromptlang_culturecode(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_culturecode")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_culturecode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_culturecode")]
		private static extern IntPtr get_Wpromptlang_by_culturecode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_description")]
		private static extern IntPtr get_Wpromptlang_description(Wbase.WbaseSafeHandle obj, out int sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_description")]
		private static extern void set_Wpromptlang_description(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_description")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_description")]
		private static extern IntPtr get_Wpromptlang_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_folder")]
		private static extern IntPtr get_Wpromptlang_folder(Wbase.WbaseSafeHandle obj, out int sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_folder")]
		private static extern void set_Wpromptlang_folder(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_folder")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_folder([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_folder")]
		private static extern IntPtr get_Wpromptlang_by_folder([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_langcode")]
		private static extern IntPtr get_Wpromptlang_langcode(Wbase.WbaseSafeHandle obj, out int sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_langcode")]
		private static extern void set_Wpromptlang_langcode(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_langcode")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_langcode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_langcode")]
		private static extern IntPtr get_Wpromptlang_by_langcode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_promptsetname")]
		private static extern IntPtr get_Wpromptlang_promptsetname(Wbase.WbaseSafeHandle obj, out int sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_promptsetname")]
		private static extern void set_Wpromptlang_promptsetname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_promptsetname")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_promptsetname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_promptsetname")]
		private static extern IntPtr get_Wpromptlang_by_promptsetname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		

		/// <summary>
		/// Integer fields need no length out-parameter, unlike the string getters above.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_promptsettype")]
		private static extern int get_Wpromptlang_promptsettype(Wbase.WbaseSafeHandle obj);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_promptsettype")]
		private static extern void set_Wpromptlang_promptsettype(Wbase.WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_promptsettype")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_promptsettype(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_promptsettype")]
		private static extern IntPtr get_Wpromptlang_by_promptsettype(int search_for, out int sz);
		

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_usealtnumber")]
		private static extern int get_Wpromptlang_usealtnumber(Wbase.WbaseSafeHandle obj);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_usealtnumber")]
		private static extern void set_Wpromptlang_usealtnumber(Wbase.WbaseSafeHandle obj, int data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_usealtnumber")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_usealtnumber(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_usealtnumber")]
		private static extern IntPtr get_Wpromptlang_by_usealtnumber(int search_for, out int sz);
		

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_version")]
		private static extern IntPtr get_Wpromptlang_version(Wbase.WbaseSafeHandle obj, out int sz);
		
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wpromptlang_version")]
		private static extern void set_Wpromptlang_version(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wpromptlang_by_version")]
		private static extern WpromptlangSafeHandle construct_Wpromptlang_by_version([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wpromptlang_by_version")]
		private static extern IntPtr get_Wpromptlang_by_version([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		

		#endregion

		/// <summary>
		/// Runs once before the type is first used. Without these assignments, the inherited
		/// create, list, save, delete and reload paths would have no native functions to call for
		/// this type.
		/// </summary>
		static Wpromptlang()
		{
			_construct = construct_Wpromptlang;
			_construct_by_ID = construct_Wpromptlang_by_ID;
			_get_all = get_Wpromptlang_all;
			_release_ptr_array = ReleaseArray_Wpromptlang;
			_destruct = destruct_Wpromptlang;
			_get_ID = get_Wpromptlang_ID;
			_save_batch = save_batch_Wpromptlang;
			_delete_batch = delete_batch_Wpromptlang;
			_refresh = refresh_Wpromptlang;
			_reload = reload_Wpromptlang;
			_get_id_from_batch = get_id_from_batch_Wpromptlang;
			_reload_from_batch = reload_Wpromptlang_from_batch;
			_reload_batch = reload_batch_Wpromptlang;
		}
		
		public Wpromptlang()
			: base()
		{
			InitLazyReaders();
		}
		
		/// <summary>
		/// Wraps a handle that a native constructor has already produced. The create_by_* factories
		/// use this constructor once a handle is valid.
		/// </summary>
		internal Wpromptlang(WpromptlangSafeHandle nativeObjPtr)
			: base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		
		/// <summary>
		/// Builds a new native record from a parameter list, then continues through the handle
		/// constructor.
		/// </summary>
		internal Wpromptlang(ParamListHolder original_data)
			: this(construct_Wpromptlang(original_data))
		{}
		/// <summary>
		/// Lazy cache of this set's prompts. Reads go through the initor the first time, writes
		/// replace the cached array, and save pushes the array back to native through the saver.
		/// </summary>
		LazyEx<Wprompt[]> _list_prompt_fkidpromptlang;
		internal Wprompt[] list_prompt_fkidpromptlang
		{
			get  {
				return _list_prompt_fkidpromptlang.getValue(_list_prompt_fkidpromptlang__initor);
			}
			set {
				_list_prompt_fkidpromptlang.Value = value;
			}
		}
		/// <summary>
		/// Wraps every native prompt pointer as a Wprompt. The callback sets each prompt's
		/// _fkidpromptlang to this instance, so the loaded prompts refer back to the same object
		/// instead of a fresh copy.
		/// </summary>
		private Wprompt[] _list_prompt_fkidpromptlang__initor()
		{
			return Wprompt.CreateFromIntPtrArray(
				(out int sz) => get_Wpromptlang_list_prompt_fkidpromptlang(Ptr, out sz), 
				x => x._fkidpromptlang.InitWith(this));
		}
		/// <summary>
		/// Each prompt is saved before its handle is written into the list, so the native list only
		/// ever receives handles of prompts that have just been saved. A null value sends a null
		/// array with count 0.
		/// </summary>
		private void _list_prompt_fkidpromptlang__saver (Wprompt[] value) {
			if (value != null) {
				foreach (var p in value) p.save();
			}
			set_Wpromptlang_list_prompt_fkidpromptlang(Ptr
								, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null
								, value != null ? value.Length : 0);
			// DangerousGetHandle yields bare pointers that do not keep their safe handles alive.
			// Holding the array until the native call returns stops the prompts from being
			// collected and released mid-call.
			GC.KeepAlive(value);
		}
		

		internal string culturecode
		{
			get {
				int sz;
				// The native pointer and byte length are decoded from UTF-8. For example, a length
				// of 2 yields a two-character code such as "de".
				return StringTOUTFExtention.fromUTF8(get_Wpromptlang_culturecode(Ptr, out sz), sz);
			}
			set {
				// Writes straight to the native object. There is no managed copy, so the next read
				// returns the native value.
				set_Wpromptlang_culturecode(Ptr, value);
			}
		}

		/// <summary>
		/// Looks up one record by culture code. An invalid handle means nothing matched:
		/// WbaseSafeHandle.remove_active is called and null is returned. For example, a code that
		/// no set uses returns null instead of throwing.
		/// </summary>
		internal static Wpromptlang create_by_culturecode(string data)
		{
			var ptr = construct_Wpromptlang_by_culturecode(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		/// <summary>
		/// Returns every record with this culture code. The base helper calls the lambda for the
		/// pointer array and its count, then wraps each element.
		/// </summary>
		internal static Wpromptlang[] get_by_culturecode(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_culturecode(data, out sz));
		}
		

		/// <summary>
		/// Same pattern as culturecode: UTF-8 decode on read, direct native write on set.
		/// </summary>
		internal string description
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wpromptlang_description(Ptr, out sz), sz);
			}
			set {
				set_Wpromptlang_description(Ptr, value);
			}
		}

		/// <summary>
		/// Returns null when the native lookup yields an invalid handle, after calling
		/// remove_active, as the other create_by_* factories do.
		/// </summary>
		internal static Wpromptlang create_by_description(string data)
		{
			var ptr = construct_Wpromptlang_by_description(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		internal static Wpromptlang[] get_by_description(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_description(data, out sz));
		}
		

		/// <summary>
		/// The folder string is read and written directly on the native object.
		/// </summary>
		internal string folder
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wpromptlang_folder(Ptr, out sz), sz);
			}
			set {
				set_Wpromptlang_folder(Ptr, value);
			}
		}

		/// <summary>
		/// Single-match lookup by folder, or null when the handle comes back invalid.
		/// </summary>
		internal static Wpromptlang create_by_folder(string data)
		{
			var ptr = construct_Wpromptlang_by_folder(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		internal static Wpromptlang[] get_by_folder(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_folder(data, out sz));
		}
		

		/// <summary>
		/// Language code field. CreateNew limits it to two characters, but this setter passes any
		/// string through unchecked.
		/// </summary>
		internal string langcode
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wpromptlang_langcode(Ptr, out sz), sz);
			}
			set {
				set_Wpromptlang_langcode(Ptr, value);
			}
		}

		internal static Wpromptlang create_by_langcode(string data)
		{
			var ptr = construct_Wpromptlang_by_langcode(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		/// <summary>
		/// All records with the given language code, wrapped from the native pointer array.
		/// </summary>
		internal static Wpromptlang[] get_by_langcode(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_langcode(data, out sz));
		}
		

		/// <summary>
		/// Prompt set name, stored natively as UTF-8.
		/// </summary>
		internal string promptsetname
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wpromptlang_promptsetname(Ptr, out sz), sz);
			}
			set {
				set_Wpromptlang_promptsetname(Ptr, value);
			}
		}

		internal static Wpromptlang create_by_promptsetname(string data)
		{
			var ptr = construct_Wpromptlang_by_promptsetname(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		internal static Wpromptlang[] get_by_promptsetname(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_promptsetname(data, out sz));
		}
		

		/// <summary>
		/// Raw integer behind the PromptSetType enum property. No range check is made here.
		/// </summary>
		internal int promptsettype
		{
			get {
				return get_Wpromptlang_promptsettype(Ptr);
			}
			set {
				set_Wpromptlang_promptsettype(Ptr, value);
			}
		}

		internal static Wpromptlang create_by_promptsettype(int data)
		{
			var ptr = construct_Wpromptlang_by_promptsettype(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		internal static Wpromptlang[] get_by_promptsettype(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_promptsettype(data, out sz));
		}
		

		/// <summary>
		/// Stored as an int. The public boolean property maps it to true or false.
		/// </summary>
		internal int usealtnumber
		{
			get {
				return get_Wpromptlang_usealtnumber(Ptr);
			}
			set {
				set_Wpromptlang_usealtnumber(Ptr, value);
			}
		}

		internal static Wpromptlang create_by_usealtnumber(int data)
		{
			var ptr = construct_Wpromptlang_by_usealtnumber(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		/// <summary>
		/// Matches on the raw int. Searching with 1 therefore finds only records holding exactly 1,
		/// not other nonzero values that the boolean property would also read as true.
		/// </summary>
		internal static Wpromptlang[] get_by_usealtnumber(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_usealtnumber(data, out sz));
		}
		

		/// <summary>
		/// Version text is read and written like the other string fields.
		/// </summary>
		internal string version
		{
			get {
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wpromptlang_version(Ptr, out sz), sz);
			}
			set {
				set_Wpromptlang_version(Ptr, value);
			}
		}

		internal static Wpromptlang create_by_version(string data)
		{
			var ptr = construct_Wpromptlang_by_version(data);
			if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
			return ptr.IsInvalid ? null : new Wpromptlang(ptr);
		}

		internal static Wpromptlang[] get_by_version(string data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wpromptlang_by_version(data, out sz));
		}
		
		private void InitLazyReaders()
		{
		}

		/// <summary>
		/// The scalar setters already write to the native object, so only the cached prompt list
		/// needs pushing here. The flag's old value is saved and restored in finally. A nested save
		/// reached through the prompts, which point back at this set, therefore returns at once,
		/// and the outer caller's flag state survives an exception.
		/// </summary>
		internal override void save()
		{
			var old_rp = update_recursion_protect;

			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					
					// Hands the saver to the lazy holder. The method name indicates the cached
					// array is kept, not cleared, after writing.
					_list_prompt_fkidpromptlang.SaveNoReset(_list_prompt_fkidpromptlang__saver);
				}
			}
			finally
			{
				update_recursion_protect = old_rp;
			}
		}

		/// <summary>
		/// Uses the same flag and restore pattern as save, so a delete that cycles back here
		/// through a prompt is skipped.
		/// </summary>
		internal override void delete()
		{
			var old_rp = update_recursion_protect;

			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					
					// The base deletelist receives the holder, the saver and the loader, so it has
					// both the cached list and a way to read it from native.
					deletelist(_list_prompt_fkidpromptlang, _list_prompt_fkidpromptlang__saver, _list_prompt_fkidpromptlang__initor);
				}
			}
			finally
			{
				update_recursion_protect = old_rp;
			}
		}

		/// <summary>
		/// Uses its own flag, separate from the update flag. A reset requested during a save or
		/// delete is therefore not blocked by that operation's guard.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var old_rp = reset_recursion_protect;

			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					
					_list_prompt_fkidpromptlang.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = old_rp;
			}
		}
		
		/// <summary>
		/// Rejects codes longer than two characters. For example, "en" passes, while "eng" throws
		/// ArgumentException naming languageCode. The type, description, version and
		/// alternate-number fields are left as the native constructor sets them.
		/// </summary>
		internal static Wpromptlang CreateNew(string name, string folder, string languageCode, string cultureCode)
		{
			if (languageCode.Length > 2) throw new ArgumentException("max length of languageCode is 2", "languageCode");
			if (cultureCode.Length > 2) throw new ArgumentException("max length of cultureCode is 2", "cultureCode");
			// The null is cast so the parameter-list constructor is chosen over the safe-handle
			// overload. The initializer then fills the four fields through their native setters.
			return new Wpromptlang((ParamListHolder)null) { langcode = languageCode, culturecode = cultureCode, folder = folder, promptsetname = name};
		}

		/// <summary>
		/// When last_modified_value is true or ID is 0, the search runs over the in-memory Prompts
		/// list, including unsaved edits. Otherwise it runs the stored lookup below. For example, a
		/// set with ID 0 and last_modified_value false still searches the list.
		/// </summary>
		public SOLLAVEX.Configuration.Prompt GetPromptByID(string id, bool last_modified_value)
		{
			return (last_modified_value || ID == 0)
				? Prompts.FirstOrDefault(x => id == x.ID)
				: GetPromptByID(id);
		}

		public SOLLAVEX.Configuration.Prompt GetPromptByID(string id)
		{
			// Fetches every prompt with this prompt code and keeps the first whose fkidpromptlang
			// has this set's ID. Codes can repeat across sets, so the ID check picks this set's
			// copy.
			return Wprompt.get_by_promptcode(id).ExtractFirstOrDefault(x => x.fkidpromptlang.ID == ID);
		}

		public SOLLAVEX.Configuration.Prompt CreatePrompt()
		{
			// The new prompt is given this set as its owner.
			return Wprompt.CreateNew(this);
		}

		public SOLLAVEX.Configuration.Prompt CreatePrompt(string id, string filename, string transcription)
		{
			return Wprompt.CreateNew(this, id, filename, transcription);
		}

		public bool Refresh()
		{
			return this.refresh();
		}

		public void Save()
		{
			// Runs a batch save of this object, then reloads it from the batch result so this
			// instance reflects the stored values. The using block disposes the result afterwards.
			using (var result = PhoneSystem.WBatchUpdater.SaveBatch(this, this))
				result.ReloadFromBatch(this);
		}

		public void Delete()
		{
			// The batch delete's result is only disposed. Nothing is read back from it.
			using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this))
			{
			}
		}

		public SOLLAVEX.Configuration.Prompt[] Prompts
		{
			get {
				// No copy is made: array covariance lets the cached Wprompt array be returned as
				// Prompt[].
				SOLLAVEX.Configuration.Prompt[] __r__ = list_prompt_fkidpromptlang;
				return __r__;
			}
			set {
				// Every element must really be a Wprompt, or Cast throws InvalidCastException. A
				// null value clears the cached list.
				list_prompt_fkidpromptlang = value != null ? value.Cast<Wprompt>().ToArray() : null;
			}
		}

		public string Description
		{
			get {
				return description;
			}
			set {
				description = value;
			}
		}

		public string Version
		{
			get {
				return version;
			}
			set {
				version = value;
			}
		}

		public string Folder
		{
			get {
				return folder;
			}
			set {
				folder = value;
			}
		}

		public bool UseAlternateNumberPronunciation
		{
			get {
				// Any nonzero native value reads as true, so 2 gives true. Writing always stores 1
				// or 0.
				return usealtnumber != 0;
			}
			set {
				usealtnumber = value ? 1 : 0;
			}
		}

		public string PromptSetName
		{
			get {
				return promptsetname;
			}
			set {
				promptsetname = value;
			}
		}

		public SOLLAVEX.Configuration.PromptSetType PromptSetType
		{
			get {
				// Cast without validation: an integer with no matching enum member comes back as
				// an undefined PromptSetType value.
				return (SOLLAVEX.Configuration.PromptSetType) promptsettype;
			}
			set {
				promptsettype = (int)value;
			}
		}

		public string CultureCode
		{
			get {
				return culturecode;
			}
			set {
				culturecode = value;
			}
		}

		public string LanguageCode
		{
			get {
				return langcode;
			}
			set {
				langcode = value;
			}
		}

		public override string ToString() {
			// Each property read here goes to the native object. The result looks like the base
			// text followed by " : type - folder - name".
			return $"{base.ToString()} : {PromptSetType} - {Folder} - {PromptSetName}";
		}
    }
}
