/*
 * Wraps one native phone book record so managed code can read, change and persist it. The static
 * constructor hands this type's native entry points to the generic WbaseT base, so the shared
 * create, load, save, delete and reload paths reach the right native functions. Scalar text fields
 * such as names, company, number and tag are read and written straight on the native object. The
 * DN and tenant links are held in lazy slots and only written back when save() runs. The public
 * PhoneBookEntry members either forward to those fields, read and write named free strings, or
 * persist the record through the batch updater.
 */
using static SOLLAVEX.Configuration.PhoneSystem;
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// Managed wrapper for one phone book record, exposed through the PhoneBookEntry interface. Its
	/// Ptr field is the native handle that every getter and setter passes to the native calls.
	/// </summary>
	internal class Wphonebook : WbaseT<Wphonebook>, PhoneBookEntry
{
	/// <summary>
	/// Typed safe handle for native phone book records, so native calls can return it directly.
	/// Both constructors only forward to the base handle.
	/// </summary>
	internal class WphonebookSafeHandle : WbaseT<Wphonebook>.TWbaseSafeHandle
	{
		private WphonebookSafeHandle() : base() { }
		private WphonebookSafeHandle(IntPtr ptr) : base(ptr) { }
	}

	/// <summary>
	/// Cached DN link, filled on first read by _fkiddn__initor and written to native by
	/// _fkiddn__saver during save().
	/// </summary>
	internal LazyEx<Wdn> _fkiddn;
	internal LazyEx<Wtenant> _fkidtenant;

	public const ushort MaxFieldLengthFirstName = 255;
	public const ushort MaxFieldLengthLastName = 255;
	public const ushort MaxFieldLengthPhoneNumber = 255;
	/// <summary>
	/// Built from the length constant. With 255 the pattern is \s*[0-9#]{0,255}\s*, so " 123# "
	/// matches: optional spaces, then up to 255 digits or '#' signs, then optional spaces.
	/// </summary>
	public static readonly string RegexPhoneNumber = "\\s*[0-9#]{0,"+MaxFieldLengthPhoneNumber+"}\\s*";

	#region static interface
		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr lookup_phonebook_number(int ownerid, [MarshalAs(UnmanagedType.LPUTF8Str)] string to_lookup, uint min_match, out int sz);
		/// <summary>
		/// Asks native code for records of the given owner that match to_lookup, passing min_match
		/// through unchanged. The native call returns an array pointer and reports its length
		/// through the delegate's out parameter, and CreateFromIntPtrArray turns that into
		/// wrappers.
		/// </summary>
		internal static Wphonebook[] lookup_phonebook_number(int ownerid, string to_lookup, uint min_match)
		{
			return CreateFromIntPtrArray(delegate(out int size) { return lookup_phonebook_number(ownerid, to_lookup, min_match, out size); });
		}

		/// <summary>
		/// Fills the base class's function slots with this type's native entry points. The generic
		/// WbaseT code calls these slots, so each must be set before that code runs on a
		/// Wphonebook.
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

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook(ParamListHolder original_data);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern WphonebookSafeHandle construct_Wphonebook_by_ID(int ID);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wphonebook_all(out int sz);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wphonebook(IntPtr add);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wphonebook(IntPtr obj);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wphonebook_ID(Wbase.WbaseSafeHandle obj);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wphonebook(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wphonebook(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wphonebook(Wbase.WbaseSafeHandle obj);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wphonebook(Wbase.WbaseSafeHandle obj, int id);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wphonebook(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wphonebook(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wphonebook_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
	#endregion

	/// <summary>
	/// Builds a wrapper without taking a native handle here.
	/// </summary>
	public Wphonebook()
	{
		InitLazyReaders();
	}

	/// <summary>
	/// Adopts a handle that native code already returned, for example from a lookup or create_by_*
	/// call.
	/// </summary>
	internal Wphonebook(WphonebookSafeHandle nativeObjPtr)
	: base(nativeObjPtr)
	{
		InitLazyReaders();
	}

	/// <summary>
	/// Asks native code to build a new record from original_data and wraps the handle it returns.
	/// </summary>
	internal Wphonebook(ParamListHolder original_data)
	: this(construct_Wphonebook(original_data))
	{ }
	/// <summary>
	/// Reading calls _fkiddn__initor only when the lazy slot needs a value. Setting only stores the
	/// value in the slot, and native code sees it after save().
	/// </summary>
	internal Wdn fkiddn
	{
		get
		{
			return _fkiddn.getValue(this._fkiddn__initor);
		}
		set
		{
			_fkiddn.Value = value;
		}
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern Wdn.WdnSafeHandle get_Wphonebook_fkiddn(Wbase.WbaseSafeHandle obj);
	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wphonebook_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_by_fkiddn(int ID, out int sz);
	/// <summary>
	/// A null DN sends ID 0 to the native query.
	/// </summary>
	internal static Wphonebook[] get_by_fkiddn(Wdn data)
	{
		return CreateFromIntPtrArray(delegate (out int size) { return get_Wphonebook_by_fkiddn(data?.ID ?? 0, out size); });
	}

	internal Wtenant fkidtenant
	{
		get
		{
			return _fkidtenant.getValue(this._fkidtenant__initor);
		}
		set
		{
			_fkidtenant.Value = value;
		}
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern Wtenant.WtenantSafeHandle get_Wphonebook_fkidtenant(Wbase.WbaseSafeHandle obj);
	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wphonebook_fkidtenant(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_by_fkidtenant(int ID, out int sz);
	internal static Wphonebook[] get_by_fkidtenant(Wtenant data)
	{
		return CreateFromIntPtrArray(delegate (out int size) { return get_Wphonebook_by_fkidtenant(data?.ID ?? 0, out size); });
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_company(Wbase.WbaseSafeHandle obj, out int sz);
	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wphonebook_company(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	/// <summary>
	/// The native getter returns a UTF-8 buffer and its byte length, and fromUTF8 decodes exactly
	/// that many bytes. The setter writes to the native object at once, unlike the DN and tenant
	/// links.
	/// </summary>
	internal string company
	{
		get
		{
			return get_Wphonebook_company(Ptr, out var size).fromUTF8(size);
		}
		set
		{
			set_Wphonebook_company(Ptr, value);
		}
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern WphonebookSafeHandle construct_Wphonebook_by_company([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	/// <summary>
	/// Looks up a single record by company. If the returned handle is invalid, it calls
	/// remove_active and returns null instead of a wrapper. The firstname, lastname, phonenumber
	/// and tag variants below follow the same steps.
	/// </summary>
	internal static Wphonebook create_by_company(string data)
	{
		WphonebookSafeHandle ptr = construct_Wphonebook_by_company(data);
		if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return ptr.IsInvalid ? null : new Wphonebook(ptr);
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_by_company([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	/// <summary>
	/// Returns every record whose company matches the search text, built from the native array the
	/// same way as the number lookup.
	/// </summary>
	internal static Wphonebook[] get_by_company(string data)
	{
		return CreateFromIntPtrArray(delegate (out int size) { return get_Wphonebook_by_company(data, out size); });
	}


	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_firstname(Wbase.WbaseSafeHandle obj, out int sz);
	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wphonebook_firstname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	internal string firstname
	{
		get
		{
			return get_Wphonebook_firstname(Ptr, out var size).fromUTF8(size);
		}
		set
		{
			set_Wphonebook_firstname(Ptr, value);
		}
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern WphonebookSafeHandle construct_Wphonebook_by_firstname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	internal static Wphonebook create_by_firstname(string data)
	{
		WphonebookSafeHandle ptr = construct_Wphonebook_by_firstname(data);
		if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return ptr.IsInvalid ? null : new Wphonebook(ptr);
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_by_firstname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	internal static Wphonebook[] get_by_firstname(string data)
	{
		return CreateFromIntPtrArray(delegate (out int size) { return get_Wphonebook_by_firstname(data, out size); });
	}


	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_lastname(Wbase.WbaseSafeHandle obj, out int sz);
	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wphonebook_lastname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	internal string lastname
	{
		get
		{
			return get_Wphonebook_lastname(Ptr, out var size).fromUTF8(size);
		}
		set
		{
			set_Wphonebook_lastname(Ptr, value);
		}
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern WphonebookSafeHandle construct_Wphonebook_by_lastname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	internal static Wphonebook create_by_lastname(string data)
	{
		WphonebookSafeHandle ptr = construct_Wphonebook_by_lastname(data);
		if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return ptr.IsInvalid ? null : new Wphonebook(ptr);
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_by_lastname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	internal static Wphonebook[] get_by_lastname(string data)
	{
		return CreateFromIntPtrArray(delegate (out int size) { return get_Wphonebook_by_lastname(data, out size); });
	}


	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_phonenumber(Wbase.WbaseSafeHandle obj, out int sz);
	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wphonebook_phonenumber(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	/// <summary>
	/// Backs PhoneNumber. The value is passed to native code as UTF-8 as given, with no check
	/// against RegexPhoneNumber.
	/// </summary>
	internal string phonenumber
	{
		get
		{
			return get_Wphonebook_phonenumber(Ptr, out var size).fromUTF8(size);
		}
		set
		{
			set_Wphonebook_phonenumber(Ptr, value);
		}
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern WphonebookSafeHandle construct_Wphonebook_by_phonenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	internal static Wphonebook create_by_phonenumber(string data)
	{
		WphonebookSafeHandle ptr = construct_Wphonebook_by_phonenumber(data);
		if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return ptr.IsInvalid ? null : new Wphonebook(ptr);
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_by_phonenumber([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	internal static Wphonebook[] get_by_phonenumber(string data)
	{
		return CreateFromIntPtrArray(delegate (out int size) { return get_Wphonebook_by_phonenumber(data, out size); });
	}


	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_tag(Wbase.WbaseSafeHandle obj, out int sz);
	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern void set_Wphonebook_tag(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	internal string tag
	{
		get
		{
			return get_Wphonebook_tag(Ptr, out var size).fromUTF8(size);
		}
		set
		{
			set_Wphonebook_tag(Ptr, value);
		}
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern WphonebookSafeHandle construct_Wphonebook_by_tag([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
	internal static Wphonebook create_by_tag(string data)
	{
		WphonebookSafeHandle ptr = construct_Wphonebook_by_tag(data);
		if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
		return ptr.IsInvalid ? null : new Wphonebook(ptr);
	}

	[DllImport(dll_name, CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr get_Wphonebook_by_tag([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	internal static Wphonebook[] get_by_tag(string data)
	{
		return CreateFromIntPtrArray(delegate (out int size) { return get_Wphonebook_by_tag(data, out size); });
	}

	/// <summary>
	/// Loads the linked DN from native code. An invalid handle means there is no link:
	/// remove_active is called and the result is null.
	/// </summary>
	private Wdn _fkiddn__initor()
	{
		Wdn.WdnSafeHandle ret = get_Wphonebook_fkiddn(Ptr);
		if (ret.IsInvalid)
		{
			Wbase.WbaseSafeHandle.remove_active();
		}
		return ret.IsInvalid ? null : new Wdn(ret);
	}

	/// <summary>
	/// A null DN is sent as InvalidHandleValue, so setting fkiddn to null and saving clears the
	/// native link.
	/// </summary>
	private void _fkiddn__saver(Wdn value)
	{
		set_Wphonebook_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
	}

	private Wtenant _fkidtenant__initor()
	{
		Wtenant.WtenantSafeHandle ret = get_Wphonebook_fkidtenant(Ptr);
		if (ret.IsInvalid)
		{
			Wbase.WbaseSafeHandle.remove_active();
		}
		return ret.IsInvalid ? null : new Wtenant(ret);
	}

	/// <summary>
	/// A null tenant is sent as InvalidHandleValue, so setting fkidtenant to null and saving clears
	/// the native tenant link.
	/// </summary>
	private void _fkidtenant__saver(Wtenant value)
	{
		set_Wphonebook_fkidtenant(Ptr, value == null ? InvalidHandleValue : value.Ptr);
	}

	private void InitLazyReaders()
	{
	}

	/// <summary>
	/// Pushes pending lazy link values into the native object with SaveNoReset, so cached values
	/// stay in their slots.
	/// </summary>
	internal override void save()
	{
		// The flag's earlier value is kept so the finally block restores it. A nested save()
		// started while links are being written sees the flag set and does nothing, and an outer
		// call's flag is not cleared early.
		bool save_recursion_protect_start = update_recursion_protect;
		try
		{
			if (update_recursion_protect == false)
			{
				update_recursion_protect = true;
				// Tenant is written before DN. A slot with no pending value is handled inside
				// SaveNoReset.
				_fkidtenant.SaveNoReset(this._fkidtenant__saver);
				_fkiddn.SaveNoReset(this._fkiddn__saver);
			}
		}
		finally
		{
			update_recursion_protect = save_recursion_protect_start;
		}
	}

	/// <summary>
	/// Clears both lazy link slots and passes disposeAll on to them. It uses its own flag, guarded
	/// the same way as in save(), so re-entrant calls are ignored.
	/// </summary>
	internal override void reset(bool disposeAll = false)
	{
		bool reset_recursion_protect_start = reset_recursion_protect;
		try
		{
			if (reset_recursion_protect == false)
			{
				reset_recursion_protect = true;
				_fkidtenant.Reset(disposeAll);
				_fkiddn.Reset(disposeAll);
			}
		}
		finally
		{
			reset_recursion_protect = reset_recursion_protect_start;
		}
	}

	/// <summary>
	/// Creates a native record from default(ParamListHolder) and sets it as owned by a DN. The
	/// owner is only cached in the lazy slot until save() or Save() writes it.
	/// </summary>
	internal static Wphonebook CreateNew(Wdn owner)
	{
		return new Wphonebook(default(ParamListHolder)) { fkiddn = owner };
	}

	/// <summary>
	/// Same as the DN variant, but ties the new record to a tenant instead.
	/// </summary>
	internal static Wphonebook CreateNew(Wtenant owner)
	{
		return new Wphonebook(default(ParamListHolder)) { fkidtenant = owner };
	}

	#region PhoneBookEntry interface

    /// <summary>
    /// Delegates to the base refresh and returns its success flag.
    /// </summary>
    public bool Refresh()
    {
      return refresh();
    }

	/// <summary>
	/// Saves this record as a one-item batch through WBatchUpdater. It then reloads the record from
	/// the batch result, so values set by native code during the save are seen here. The result is
	/// disposed when the using block ends.
	/// </summary>
	public void Save()
	{
		using (PhoneSystem.WBatchUpdater.WBatchResult result = PhoneSystem.WBatchUpdater.SaveBatch(this, new Wbase[] { this }))
		{
			result.ReloadFromBatch(this);
		}
	}

	/// <summary>
	/// Deletes this record as a one-item batch. The returned result is only disposed, and nothing
	/// is reloaded.
	/// </summary>
	public void Delete()
	{
		using (PhoneSystem.WBatchUpdater.DeleteBatch(this, new Wbase[] { this })) {};
	}

	/// <summary>
	/// Casts the cached or lazily loaded tenant link to the public Tenant type.
	/// </summary>
	public SOLLAVEX.Configuration.Tenant GetTenant()
	{
		return (SOLLAVEX.Configuration.Tenant)this.fkidtenant;
	}

	/// <summary>
	/// Turns the linked DN into its public entity through Wdn.BuildEntity.
	/// </summary>
	public SOLLAVEX.Configuration.DN GetDN()
	{
		return Wdn.BuildEntity(this.fkiddn);
	}

	/// <summary>
	/// Uses the tenant when one is linked, and otherwise falls back to the DN. For example, with no
	/// tenant the text is base text, then ": ", the DN, " - ", the number, " - ", and the first and
	/// last names.
	/// </summary>
	public override string ToString()
	{
		return base.ToString() + ": " + (GetTenant() ?? (object)GetDN()) + " - " + this.PhoneNumber + " - " + this.FirstName + " " + this.LastName;
	}

	/// <summary>
	/// Free field stored under the key pv_contact_image through ParamListHolder, not through a
	/// native column. The CRM field and the ten numbered fields below work the same way, each under
	/// its own key.
	/// </summary>
	public string ContactImage
	{
		get { return ParamListHolder.GetFreeString(this, "pv_contact_image"); }
		set { ParamListHolder.SetFreeString(this, "pv_contact_image", value); }
	}
	public string CrmContactData
	{
		get { return ParamListHolder.GetFreeString(this, "pv_crm_contact"); }
		set { ParamListHolder.SetFreeString(this, "pv_crm_contact", value); }
	}
	/// <summary>
	/// The number in the name matches the number in the key, so AddressNumberOrData9 uses pv_an9
	/// down to AddressNumberOrData0 with pv_an0.
	/// </summary>
	public string AddressNumberOrData9
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an9"); }
		set { ParamListHolder.SetFreeString(this, "pv_an9", value); }
	}
	public string AddressNumberOrData8
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an8"); }
		set { ParamListHolder.SetFreeString(this, "pv_an8", value); }
	}
	public string AddressNumberOrData7
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an7"); }
		set { ParamListHolder.SetFreeString(this, "pv_an7", value); }
	}
	public string AddressNumberOrData6
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an6"); }
		set { ParamListHolder.SetFreeString(this, "pv_an6", value); }
	}
 	public string AddressNumberOrData5
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an5"); }
		set { ParamListHolder.SetFreeString(this, "pv_an5", value); }
	}
 	public string AddressNumberOrData4
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an4"); }
		set { ParamListHolder.SetFreeString(this, "pv_an4", value); }
	}
 	public string AddressNumberOrData3
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an3"); }
		set { ParamListHolder.SetFreeString(this, "pv_an3", value); }
	}
 	public string AddressNumberOrData2
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an2"); }
		set { ParamListHolder.SetFreeString(this, "pv_an2", value); }
	}
 	public string AddressNumberOrData1
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an1"); }
		set { ParamListHolder.SetFreeString(this, "pv_an1", value); }
	}
 	public string AddressNumberOrData0
	{
		get { return ParamListHolder.GetFreeString(this, "pv_an0"); }
		set { ParamListHolder.SetFreeString(this, "pv_an0", value); }
	}

	/// <summary>
	/// The public name properties below only forward to the internal fields. Reads and writes go to
	/// the native object at once, but they are persisted only by Save().
	/// </summary>
	public string PhoneNumber
	{
		get { return this.phonenumber; }
		set { this.phonenumber= value; }
	}
	public string Tag
	{
		get { return this.tag; }
		set { this.tag = value; }
	}
	public string CompanyName
	{
		get { return this.company; }
		set { this.company = value; }
	}
	public string LastName
	{
		get { return this.lastname; }
		set { this.lastname = value; }
	}
	public string FirstName
	{
		get { return this.firstname; }
		set { this.firstname = value; }
	}

    #endregion

}
}
