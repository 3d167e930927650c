/*
 * Wraps one phonebook row held by the tcxpscom_native library as a managed object whose data stays
 * on the native side, reached through a safe handle. The static constructor places native create,
 * fetch, save, delete and reload functions in the inherited WbaseT<Wphonebook> slots so the shared
 * base code can call them. String properties read and write native fields on every access. The
 * links to a Wdn and a Wtenant are cached in LazyEx fields that save() writes back and reset()
 * clears. Static lookups return arrays through CreateFromIntPtrArray, single-object creators
 * return null for an invalid handle, and the public PhoneBookEntry members send Save and Delete
 * through PhoneSystem.WBatchUpdater.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// The string properties below keep no managed copy. Each get or set passes the inherited Ptr
	/// handle straight to a native function, so two reads can differ if the native row changed in
	/// between.
	/// </summary>
	internal class Wphonebook : WbaseT<Wphonebook> , PhoneBookEntry
	{
		/// <summary>
		/// Returns a native pointer to an array of results and writes the element count to sz; it
		/// does not return a managed array.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "lookup_phonebook_number")]
		private static extern System.IntPtr lookup_phonebook_number(System.Int32 ownerid,[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string to_lookup,System.UInt32 min_match,out System.Int32 sz);
		
		/// <summary>
		/// The anonymous delegate captures ownerid, to_lookup and min_match, so
		/// CreateFromIntPtrArray decides when the native call runs and gets both the pointer and
		/// the count through sz. to_lookup crosses as a UTF-8 string and min_match is passed
		/// through unchanged.
		/// </summary>
		internal static Wphonebook[] lookup_phonebook_number(System.Int32 ownerid,[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string to_lookup,System.UInt32 min_match)
		{
			return CreateFromIntPtrArray(delegate(out int sz) {return lookup_phonebook_number(ownerid,to_lookup,min_match,out sz);});
		}
		/// <summary>
		/// Typed handle that the native constructors return. Both constructors are private, so code
		/// outside this type can't build one; P/Invoke creates the instance itself when it marshals
		/// a SafeHandle return value.
		/// </summary>
		internal class WphonebookSafeHandle : TWbaseSafeHandle
		{
			private WphonebookSafeHandle() : base() {}
			private WphonebookSafeHandle(IntPtr ptr) : base(ptr) {}
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook(ParamListHolder original_data);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook_by_ID(int ID);
	 
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_all(out int sz);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wphonebook(IntPtr add);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void destruct_Wphonebook(IntPtr obj); 
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int get_Wphonebook_ID(Wbase.WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool save_batch_Wphonebook(Wbase.WbaseSafeHandle obj,Wbase.WbaseSafeHandle updateList);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wphonebook(Wbase.WbaseSafeHandle obj,Wbase.WbaseSafeHandle updateList);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool refresh_Wphonebook(Wbase.WbaseSafeHandle obj);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool reload_Wphonebook(Wbase.WbaseSafeHandle obj, int id);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wphonebook(ParamListHolder.TParamListSafeHandle updateResult);


		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wphonebook(ParamListHolder.TParamListSafeHandle updateResult);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern bool reload_Wphonebook_from_batch(Wbase.WbaseSafeHandle obj,ParamListHolder.TParamListSafeHandle updateResult);

		/// <summary>
		/// Runs once, before the first instance of Wphonebook is created or a static member is
		/// used. It stores each native entry point in the matching inherited delegate slot, so the
		/// generic base code works on phonebook rows without naming these functions. A slot left
		/// unassigned here would leave that base operation with nothing to call.
		/// </summary>
		static Wphonebook()
		{
			_construct = construct_Wphonebook;
	 
			_construct_by_ID = construct_Wphonebook_by_ID;
			_get_all = get_Wphonebook_all;
			_release_ptr_array = ReleaseArray_Wphonebook;
			_destruct = destruct_Wphonebook; 
			_get_ID = get_Wphonebook_ID;
			_save_batch = save_batch_Wphonebook;
			_delete_batch = delete_batch_Wphonebook;
			_refresh = refresh_Wphonebook;
			_reload = reload_Wphonebook;
			_get_id_from_batch = get_id_from_batch_Wphonebook;
			_reload_from_batch = reload_Wphonebook_from_batch;
			_reload_batch = reload_batch_Wphonebook;
		}
		/// <summary>
		/// Both instance constructors end in InitLazyReaders, which has an empty body in this type.
		/// </summary>
		public Wphonebook() : base()
		{ 
			InitLazyReaders();
		} 
		internal Wphonebook(WphonebookSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{ 
			InitLazyReaders();
		}
		/// <summary>
		/// Chains to the handle constructor using whatever handle construct_Wphonebook returns for
		/// original_data. The CreateNew overloads pass a null ParamListHolder here to start a new
		/// row.
		/// </summary>
		internal Wphonebook(ParamListHolder original_data) : this(construct_Wphonebook(original_data))
		{}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wphonebook_fkiddn(Wbase.WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wphonebook_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		/// <summary>
		/// Cache for the linked Wdn. The getter hands _fkiddn__initor to LazyEx, so the native read
		/// goes through that initializer. The setter only assigns LazyEx.Value, and the native link
		/// is written later by save() through _fkiddn__saver.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal Wdn fkiddn
		{
			 get { return _fkiddn.getValue(_fkiddn__initor); }
			 set { _fkiddn.Value = value; }
		}
		/// <summary>
		/// A null data argument sends default(int), which is 0, as the ID instead of throwing. The
		/// native side therefore decides what an ID of 0 matches.
		/// </summary>
		internal static Wphonebook[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wphonebook_by_fkiddn(data!=null ? data.ID : default, out sz); });
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_by_fkiddn(int ID, out int sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern Wtenant.WtenantSafeHandle get_Wphonebook_fkidtenant(Wbase.WbaseSafeHandle obj);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wphonebook_fkidtenant(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		/// <summary>
		/// Cache for the linked Wtenant. It follows the same initor/saver pattern as _fkiddn and is
		/// saved before it in save().
		/// </summary>
		internal LazyEx<Wtenant> _fkidtenant;
		internal Wtenant fkidtenant
		{
			 get { return _fkidtenant.getValue(_fkidtenant__initor); }
			 set { _fkidtenant.Value = value; }
		}
		/// <summary>
		/// As with get_by_fkiddn, a null tenant is turned into ID 0 before the native call.
		/// </summary>
		internal static Wphonebook[] get_by_fkidtenant(Wtenant data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wphonebook_by_fkidtenant(data!=null ? data.ID : default, out sz); });
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "get_Wphonebook_by_fkidtenant")]
		private static extern IntPtr get_Wphonebook_by_fkidtenant(int ID, out int sz);

		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_company(Wbase.WbaseSafeHandle obj, out int sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wphonebook_company(Wbase.WbaseSafeHandle obj,[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// The native getter returns a pointer to UTF-8 bytes and reports their length in sz.
		/// fromUTF8 uses that length rather than searching for a terminator. The setter marshals
		/// value as a UTF-8 string.
		/// </summary>
		internal string company
		{
			 get { int sz; return get_Wphonebook_company(Ptr, out sz).fromUTF8(sz); }
			 set { set_Wphonebook_company(Ptr,value); }
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook_by_company([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		/// <summary>
		/// If the native search finds no row it returns an invalid handle. In that case the code
		/// calls Wbase.WbaseSafeHandle.remove_active and returns null, so callers must null-check
		/// the result. A valid handle is wrapped without further checks.
		/// </summary>
		internal static  Wphonebook create_by_company([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			var h = construct_Wphonebook_by_company(data);

			if (h.IsInvalid)
			    Wbase.WbaseSafeHandle.remove_active();

			return h.IsInvalid ? null : new Wphonebook(h);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "get_Wphonebook_by_company")]
		private static extern IntPtr get_Wphonebook_by_company([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		/// <summary>
		/// Returns every row matching the company text, as opposed to create_by_company, which
		/// yields one object or null.
		/// </summary>
		internal static Wphonebook[] get_by_company([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wphonebook_by_company(data, out sz); });
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_firstname(Wbase.WbaseSafeHandle obj, out int sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wphonebook_firstname(Wbase.WbaseSafeHandle obj,[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Same native get/set pattern as company, with sz carrying the UTF-8 byte length back from
		/// native.
		/// </summary>
		internal string firstname
		{
			 get { int sz; return get_Wphonebook_firstname(Ptr, out sz).fromUTF8(sz); }
			 set { set_Wphonebook_firstname(Ptr,value); }
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook_by_firstname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		/// <summary>
		/// Same invalid-handle handling as create_by_company: remove_active, then null.
		/// </summary>
		internal static  Wphonebook create_by_firstname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			var h = construct_Wphonebook_by_firstname(data);

			if (h.IsInvalid)
			    Wbase.WbaseSafeHandle.remove_active();

			return h.IsInvalid ? null : new Wphonebook(h);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "get_Wphonebook_by_firstname")]
		private static extern IntPtr get_Wphonebook_by_firstname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		internal static Wphonebook[] get_by_firstname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wphonebook_by_firstname(data, out sz); });
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_lastname(Wbase.WbaseSafeHandle obj, out int sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wphonebook_lastname(Wbase.WbaseSafeHandle obj,[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Same native get/set pattern as company and firstname.
		/// </summary>
		internal string lastname
		{
			 get { int sz; return get_Wphonebook_lastname(Ptr, out sz).fromUTF8(sz); }
			 set { set_Wphonebook_lastname(Ptr,value); }
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook_by_lastname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		/// <summary>
		/// Returns null with remove_active when no native row is found for the given last name.
		/// </summary>
		internal static  Wphonebook create_by_lastname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			var h = construct_Wphonebook_by_lastname(data);

			if (h.IsInvalid)
			    Wbase.WbaseSafeHandle.remove_active();

			return h.IsInvalid ? null : new Wphonebook(h);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "get_Wphonebook_by_lastname")]
		private static extern IntPtr get_Wphonebook_by_lastname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		internal static Wphonebook[] get_by_lastname([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wphonebook_by_lastname(data, out sz); });
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_phonenumber(Wbase.WbaseSafeHandle obj, out int sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wphonebook_phonenumber(Wbase.WbaseSafeHandle obj,[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Holds the text that RegexPhoneNumber and MaxFieldLengthPhoneNumber describe, but the
		/// setter here passes value to native without checking it against either.
		/// </summary>
		internal string phonenumber
		{
			 get { int sz; return get_Wphonebook_phonenumber(Ptr, out sz).fromUTF8(sz); }
			 set { set_Wphonebook_phonenumber(Ptr,value); }
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook_by_phonenumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		/// <summary>
		/// Same invalid-handle handling as the other create_by_ methods, matching on phone number
		/// text.
		/// </summary>
		internal static  Wphonebook create_by_phonenumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			var h = construct_Wphonebook_by_phonenumber(data);

			if (h.IsInvalid)
			    Wbase.WbaseSafeHandle.remove_active();

			return h.IsInvalid ? null : new Wphonebook(h);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "get_Wphonebook_by_phonenumber")]
		private static extern IntPtr get_Wphonebook_by_phonenumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		internal static Wphonebook[] get_by_phonenumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wphonebook_by_phonenumber(data, out sz); });
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_tag(Wbase.WbaseSafeHandle obj, out int sz);
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern void set_Wphonebook_tag(Wbase.WbaseSafeHandle obj,[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);
		/// <summary>
		/// Same native get/set pattern as the other string fields.
		/// </summary>
		internal string tag
		{
			 get { int sz; return get_Wphonebook_tag(Ptr, out sz).fromUTF8(sz); }
			 set { set_Wphonebook_tag(Ptr,value); }
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook_by_tag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);
		/// <summary>
		/// Returns null with remove_active when no row matches the tag.
		/// </summary>
		internal static  Wphonebook create_by_tag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			var h = construct_Wphonebook_by_tag(data);

			if (h.IsInvalid)
			    Wbase.WbaseSafeHandle.remove_active();

			return h.IsInvalid ? null : new Wphonebook(h);
		}
		[System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "get_Wphonebook_by_tag")]
		private static extern IntPtr get_Wphonebook_by_tag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);
		internal static Wphonebook[] get_by_tag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wphonebook_by_tag(data, out sz); });
		}
		/// <summary>
		/// Runs inside LazyEx when fkiddn is first read. An invalid handle means no linked Wdn:
		/// remove_active is called and null is cached in place of a Wdn wrapping a bad handle.
		/// </summary>
		private Wdn _fkiddn__initor()
		{
			var h =  get_Wphonebook_fkiddn(Ptr); 

			if (h.IsInvalid)
			    Wbase.WbaseSafeHandle.remove_active();

			return h.IsInvalid ? null : new Wdn(h);
		}
		/// <summary>
		/// Null is sent as InvalidHandleValue, so clearing fkiddn and then calling save() passes an
		/// invalid handle to set_Wphonebook_fkiddn rather than a null reference.
		/// </summary>
		private void _fkiddn__saver(Wdn value)
		{
			set_Wphonebook_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		/// <summary>
		/// Limits for the name and number fields. The setters in this type don't enforce them, so
		/// any checking happens in calling code.
		/// </summary>
		public const ushort MaxFieldLengthFirstName = 255;
		public const ushort MaxFieldLengthLastName = 255;
		public const ushort MaxFieldLengthPhoneNumber = 255;
		/// <summary>
		/// Optional whitespace, then up to 255 characters from the digits 0–9 and '#', then
		/// optional whitespace. For example, " 0123# " fits the whole pattern, while "12a" fits
		/// only up to the letter.
		/// </summary>
		public static readonly string RegexPhoneNumber = @"\s*[0-9#]{0,255}\s*";
		
		/// <summary>
		/// Same as _fkiddn__initor but for the tenant link: an invalid handle gives remove_active
		/// and a null Wtenant.
		/// </summary>
		private Wtenant _fkidtenant__initor()
		{
			var h =  get_Wphonebook_fkidtenant(Ptr); 

			if (h.IsInvalid)
			    Wbase.WbaseSafeHandle.remove_active();

			return h.IsInvalid ? null : new Wtenant(h);
		}
		/// <summary>
		/// A null tenant is written as InvalidHandleValue, in the same way as _fkiddn__saver.
		/// </summary>
		private void _fkidtenant__saver(Wtenant value)
		{
			set_Wphonebook_fkidtenant(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		private void InitLazyReaders()
		{
		}
		/// <summary>
		/// Writes the cached links to native through their saver delegates, tenant first and then
		/// Wdn. Only string fields bypass this step, because they are written as soon as they are
		/// set.
		/// </summary>
		internal override void save()
		{ 
			// The flag's previous value is kept and restored in finally, even if a saver throws.
			// If linked objects call back into save() on this row while the flag is true, that
			// nested call does nothing instead of recursing.
			bool c = update_recursion_protect;
			try {
				if (!update_recursion_protect) {
					update_recursion_protect = true;
					// SaveNoReset keeps the cached values after writing, so later reads of
					// fkidtenant and fkiddn return the same objects without another native lookup.
					_fkidtenant.SaveNoReset(_fkidtenant__saver);
					_fkiddn.SaveNoReset(_fkiddn__saver);
				}
			}
			finally {
				update_recursion_protect = c; 
			}
		}
		/// <summary>
		/// Drops both LazyEx caches so the next read goes to native again. disposeAll is passed on
		/// unchanged to each LazyEx.Reset.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{ 
			// Uses the same guard pattern as save(), with a separate flag, so a reset running
			// during a save (or the reverse) is not blocked.
			bool c = reset_recursion_protect;
			try {
				if (!reset_recursion_protect) {
					reset_recursion_protect = true;
					_fkidtenant.Reset(disposeAll);
					_fkiddn.Reset(disposeAll);
				}
			}
			finally {
				reset_recursion_protect = c; 
			}
		}
		/// <summary>
		/// Builds a fresh native row from a null ParamListHolder and then sets the owner through
		/// the fkiddn setter. The owner therefore only sits in the cache until save() runs.
		/// </summary>
		internal static Wphonebook CreateNew(Wdn owner) { return new Wphonebook((ParamListHolder)null) { fkiddn = owner}; }
		
		/// <summary>
		/// Same as the Wdn overload, but sets the tenant link.
		/// </summary>
		internal static Wphonebook CreateNew(Wtenant owner) { return new Wphonebook((ParamListHolder)null) { fkidtenant = owner}; }
		
		public bool Refresh() { return refresh(); }
		/// <summary>
		/// SaveBatch gets this row as both arguments. The result then reloads this object from the
		/// batch so values set by native during saving show up here. The using block disposes the
		/// result once the reload has finished.
		/// </summary>
		public void Save() { using (var result = PhoneSystem.WBatchUpdater.SaveBatch(this, this)){ result.ReloadFromBatch(this); } }
		/// <summary>
		/// The empty using body means the batch result is disposed right after DeleteBatch returns;
		/// nothing from it is read.
		/// </summary>
		public void Delete() { using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this)){ } }
		public Tenant GetTenant(){return fkidtenant;}
		/// <summary>
		/// Reads the cached fkiddn link and passes it to Wdn.BuildEntity instead of returning it
		/// directly, unlike GetTenant.
		/// </summary>
		public DN GetDN(){return Wdn.BuildEntity(fkiddn);}
		/// <summary>
		/// The cast to object lets ?? combine Tenant and DN, which have no common type here; the
		/// tenant is shown if set, otherwise the DN. For example, with a null tenant the text
		/// between the dashes comes from the DN's own ToString.
		/// </summary>
		public override string ToString() { return $"{base.ToString()}: {(object)GetTenant() ?? GetDN()} - {PhoneNumber} - {FirstName} {LastName}"; }
		/// <summary>
		/// These values are not native columns of this type. ParamListHolder stores them as free
		/// strings on this object under the given key, so a misspelled key reads or writes a
		/// different entry without error.
		/// </summary>
		public System.String ContactImage { get { return ParamListHolder.GetFreeString(this, "pv_contact_image"); } set { ParamListHolder.SetFreeString(this, "pv_contact_image", value); } }
        public System.String CrmContactData { get { return ParamListHolder.GetFreeString(this, "pv_crm_contact"); } set { ParamListHolder.SetFreeString(this, "pv_crm_contact", value); } }
        /// <summary>
        /// Ten free-string slots numbered 9 down to 0, each under its own key from pv_an9 to
        /// pv_an0, so changing a key separates a property from data stored earlier.
        /// </summary>
        public System.String AddressNumberOrData9 { get { return ParamListHolder.GetFreeString(this, "pv_an9"); } set { ParamListHolder.SetFreeString(this, "pv_an9", value); } }
        public System.String AddressNumberOrData8 { get { return ParamListHolder.GetFreeString(this, "pv_an8"); } set { ParamListHolder.SetFreeString(this, "pv_an8", value); } }
        public System.String AddressNumberOrData7 { get { return ParamListHolder.GetFreeString(this, "pv_an7"); } set { ParamListHolder.SetFreeString(this, "pv_an7", value); } }
        public System.String AddressNumberOrData6 { get { return ParamListHolder.GetFreeString(this, "pv_an6"); } set { ParamListHolder.SetFreeString(this, "pv_an6", value); } }
        public System.String AddressNumberOrData5 { get { return ParamListHolder.GetFreeString(this, "pv_an5"); } set { ParamListHolder.SetFreeString(this, "pv_an5", value); } }
        public System.String AddressNumberOrData4 { get { return ParamListHolder.GetFreeString(this, "pv_an4"); } set { ParamListHolder.SetFreeString(this, "pv_an4", value); } }
        public System.String AddressNumberOrData3 { get { return ParamListHolder.GetFreeString(this, "pv_an3"); } set { ParamListHolder.SetFreeString(this, "pv_an3", value); } }
        public System.String AddressNumberOrData2 { get { return ParamListHolder.GetFreeString(this, "pv_an2"); } set { ParamListHolder.SetFreeString(this, "pv_an2", value); } }
        public System.String AddressNumberOrData1 { get { return ParamListHolder.GetFreeString(this, "pv_an1"); } set { ParamListHolder.SetFreeString(this, "pv_an1", value); } }
        public System.String AddressNumberOrData0 { get { return ParamListHolder.GetFreeString(this, "pv_an0"); } set { ParamListHolder.SetFreeString(this, "pv_an0", value); } }
		/// <summary>
		/// The public PhoneBookEntry names forward to the internal native-backed properties, so
		/// every access still makes a native call.
		/// </summary>
		public System.String PhoneNumber { get { return phonenumber; } set { phonenumber = value; } }
		public System.String Tag { get { return tag; } set { tag = value; } }
		public System.String CompanyName { get { return company; } set { company = value; } }
		public System.String LastName { get { return lastname; } set { lastname = value; } }
		public System.String FirstName { get { return firstname; } set { firstname = value; } }
	}
}
