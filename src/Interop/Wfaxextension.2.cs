/*
 * Wraps a native fax-extension record in the tcxpscom_native library as a managed DN object. The
 * record has its own string fields (auth ID, auth password, fax e-mail), read and written directly
 * through native getters and setters. Most DN behaviour comes from a linked Wdn held lazily in
 * _fkiddn and forwarded to. The static constructor gives the native entry points to the generic
 * base as delegates, so shared base logic can construct, enumerate, save, delete and reload
 * records of this type. Saving and deleting go through a PhoneSystem.WBatchUpdater, and the
 * before_batch_upsert and after_batch_delete hooks add the linked Wdn's changes or deletion to
 * that batch.
 */
using System;
using System.IO.Compression;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration.Interop;

/// <summary>
/// Most DN members, including Number and the routing, schedule and phone-book members, forward to
/// fkiddn, so reading them can trigger the lazy load of the linked Wdn.
/// </summary>
internal class Wfaxextension : WbaseT<Wfaxextension>, FaxExtension, DN, INativeDN, ISnapshotBuilder<FaxExtension, Wdn>
{
	/// <summary>
	/// Lazily held linked Wdn. It is filled by _fkiddn__initor on first read, or directly by the
	/// fkiddn setter and CatchData, and written back through _fkiddn__saver during save().
	/// </summary>
	internal LazyEx<Wdn> _fkiddn;

	#region DllImport
	/// <summary>
	/// Every import uses the Cdecl convention. Imports typed as WfaxextensionSafeHandle let the
	/// marshaller wrap the returned native pointer in a safe handle instead of a raw IntPtr.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wfaxextension")]
	private static extern /* IntPtr */ WfaxextensionSafeHandle construct_Wfaxextension(ParamListHolder original_data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wfaxextension_by_ID")]
	private static extern /* IntPtr */ WfaxextensionSafeHandle construct_Wfaxextension_by_ID(int ID);

	/// <summary>
	/// Array-returning imports such as this one give back a pointer and report the element count
	/// through sz; this is the shape CreateFromIntPtrArray takes through its (out int sz) lambdas.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_all")]
	private static extern IntPtr get_Wfaxextension_all(out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseArray_Wfaxextension")]
	private static extern void ReleaseArray_Wfaxextension(IntPtr add);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "destruct_Wfaxextension")]
	private static extern void destruct_Wfaxextension(IntPtr obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_ID")]
	private static extern int get_Wfaxextension_ID(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "save_batch_Wfaxextension")]
	private static extern bool save_batch_Wfaxextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete_batch_Wfaxextension")]
	private static extern bool delete_batch_Wfaxextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "refresh_Wfaxextension")]
	private static extern bool refresh_Wfaxextension(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wfaxextension")]
	private static extern bool reload_Wfaxextension(Wbase.WbaseSafeHandle obj, int id);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_batch_Wfaxextension")]
	private static extern bool reload_batch_Wfaxextension(ParamListHolder.TParamListSafeHandle updateResult);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_id_from_batch_Wfaxextension")]
	private static extern int get_id_from_batch_Wfaxextension(ParamListHolder.TParamListSafeHandle updateResult);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wfaxextension_from_batch")]
	private static extern bool reload_Wfaxextension_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
	#endregion
	#region DllImport_properties
	/// <summary>
	/// Per-field imports: get/set pairs read or write one field of a live object,
	/// construct_..._by_X returns one handle for a match, and get_..._by_X returns a pointer plus
	/// count for all matches.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_fkiddn")]
	private static extern /* IntPtr */ Wdn.WdnSafeHandle get_Wfaxextension_fkiddn(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wfaxextension_fkiddn")]
	private static extern void set_Wfaxextension_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_by_fkiddn")]
	private static extern IntPtr get_Wfaxextension_by_fkiddn(int ID, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_authid")]
	private static extern IntPtr get_Wfaxextension_authid(Wbase.WbaseSafeHandle obj, out int sz);

	/// <summary>
	/// Strings going to native code are marshalled as UTF-8. The matching getters return a pointer
	/// and byte length that StringTOUTFExtention.fromUTF8 decodes.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wfaxextension_authid")]
	private static extern void set_Wfaxextension_authid(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wfaxextension_by_authid")]
	private static extern /* IntPtr */ WfaxextensionSafeHandle construct_Wfaxextension_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_by_authid")]
	private static extern IntPtr get_Wfaxextension_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_authpswd")]
	private static extern IntPtr get_Wfaxextension_authpswd(Wbase.WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wfaxextension_authpswd")]
	private static extern void set_Wfaxextension_authpswd(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wfaxextension_by_authpswd")]
	private static extern /* IntPtr */ WfaxextensionSafeHandle construct_Wfaxextension_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_by_authpswd")]
	private static extern IntPtr get_Wfaxextension_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_faxemail")]
	private static extern IntPtr get_Wfaxextension_faxemail(Wbase.WbaseSafeHandle obj, out int sz);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wfaxextension_faxemail")]
	private static extern void set_Wfaxextension_faxemail(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wfaxextension_by_faxemail")]
	private static extern /* IntPtr */ WfaxextensionSafeHandle construct_Wfaxextension_by_faxemail([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wfaxextension_by_faxemail")]
	private static extern IntPtr get_Wfaxextension_by_faxemail([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
	#endregion

	/// <summary>
	/// Static members of a generic base are separate for each closed type, so these assignments
	/// bind the base's shared plumbing to the Wfaxextension entry points only.
	/// </summary>
	static Wfaxextension()
	{
		_construct = construct_Wfaxextension;
		_construct_by_ID = construct_Wfaxextension_by_ID;
		_get_all = get_Wfaxextension_all;
		_release_ptr_array = ReleaseArray_Wfaxextension;
		_destruct = destruct_Wfaxextension;
		_get_ID = get_Wfaxextension_ID;
		_save_batch = save_batch_Wfaxextension;
		_delete_batch = delete_batch_Wfaxextension;
		_refresh = refresh_Wfaxextension;
		_reload = reload_Wfaxextension;
		_get_id_from_batch = get_id_from_batch_Wfaxextension;
		_reload_from_batch = reload_Wfaxextension_from_batch;
		_reload_batch = reload_batch_Wfaxextension;
	}

	/// <summary>
	/// The parameterless constructor can stay private because the interop marshaller creates
	/// SafeHandle subclasses returned from native calls through it.
	/// </summary>
	internal class WfaxextensionSafeHandle : WbaseT<Wfaxextension>.TWbaseSafeHandle
	{
		private WfaxextensionSafeHandle() : base() { }
		private WfaxextensionSafeHandle(IntPtr ptr) : base(ptr) { }
	}

	public Wfaxextension() : base()
	{
		InitLazyReaders();
	}

	internal Wfaxextension(WfaxextensionSafeHandle nativeObjPtr) : base(nativeObjPtr)
	{
		InitLazyReaders();
	}

	/// <summary>
	/// original_data may be null, as CreateNew passes; the native constructor receives it as given.
	/// </summary>
	internal Wfaxextension(ParamListHolder original_data):
		this( construct_Wfaxextension(original_data)) { }

	/// <summary>
	/// The getter passes _fkiddn__initor to getValue as the loader, so the native lookup happens
	/// only when _fkiddn has no value yet.
	/// </summary>
	internal Wdn fkiddn
	{
		get
		{
			return _fkiddn.getValue(_fkiddn__initor);
		}
		set
		{
			_fkiddn.Value = value;
		}
	}
	/// <summary>
	/// A null Wdn is sent as ID 0 rather than dereferenced.
	/// </summary>
	internal static Wfaxextension[] get_by_fkiddn(Wdn data)
	{
		return CreateFromIntPtrArray(
			(out int sz) => get_Wfaxextension_by_fkiddn(data == null ? (int)0 : data.ID, out sz)
		);
	}

	internal string authid
	{
		get
		{
			int sz;
			// sz receives the byte length of the returned UTF-8 buffer and is needed to decode it.
			return StringTOUTFExtention.fromUTF8(get_Wfaxextension_authid(Ptr, out sz), sz);
		}
		set
		{
			set_Wfaxextension_authid(Ptr, value);
		}
	}
	/// <summary>
	/// An invalid handle means no record matched. remove_active is then called and null is
	/// returned, so no wrapper is ever built around an invalid handle.
	/// </summary>
	internal static Wfaxextension create_by_authid(string data)
	{
		var ptr = construct_Wfaxextension_by_authid(data);

		if (ptr.IsInvalid)
			WbaseSafeHandle.remove_active();

		return ptr.IsInvalid ? null : new Wfaxextension(ptr);
	}
	/// <summary>
	/// Returns every record whose auth ID matches, built by CreateFromIntPtrArray from the native
	/// pointer array and count.
	/// </summary>
	internal static Wfaxextension[] get_by_authid(string data)
	{
		return CreateFromIntPtrArray(
			(out int sz) => get_Wfaxextension_by_authid(data, out sz)
		);
	}

	internal string authpswd
	{
		get
		{
			int sz;
			return StringTOUTFExtention.fromUTF8(get_Wfaxextension_authpswd(Ptr, out sz), sz);
		}
		set
		{
			set_Wfaxextension_authpswd(Ptr, value);
		}
	}
	/// <summary>
	/// Same pattern as create_by_authid: invalid handle leads to remove_active and a null result.
	/// </summary>
	internal static Wfaxextension create_by_authpswd(string data)
	{
		var ptr = construct_Wfaxextension_by_authpswd(data);

		if (ptr.IsInvalid)
			WbaseSafeHandle.remove_active();

		return ptr.IsInvalid ? null : new Wfaxextension(ptr);
	}
	internal static Wfaxextension[] get_by_authpswd(string data)
	{
		return CreateFromIntPtrArray(
			(out int sz) => get_Wfaxextension_by_authpswd(data, out sz)
		);
	}

	internal string faxemail
	{
		get
		{
			int sz;
			return StringTOUTFExtention.fromUTF8(get_Wfaxextension_faxemail(Ptr, out sz), sz);
		}
		set
		{
			set_Wfaxextension_faxemail(Ptr, value);
		}
	}
	/// <summary>
	/// Same pattern as create_by_authid, matching on the fax e-mail field.
	/// </summary>
	internal static Wfaxextension create_by_faxemail(string data)
	{
		var ptr = construct_Wfaxextension_by_faxemail(data);

		if (ptr.IsInvalid)
			WbaseSafeHandle.remove_active();

		return ptr.IsInvalid ? null : new Wfaxextension(ptr);
	}
	internal static Wfaxextension[] get_by_faxemail(string data)
	{
		return CreateFromIntPtrArray(
			(out int sz) => get_Wfaxextension_by_faxemail(data, out sz)
		);
	}

	/// <summary>
	/// Loader for _fkiddn. An invalid handle from native code yields null after remove_active,
	/// rather than a Wdn around an invalid pointer.
	/// </summary>
	private Wdn _fkiddn__initor()
	{
		var ptr = get_Wfaxextension_fkiddn(Ptr);

		if (ptr.IsInvalid)
			WbaseSafeHandle.remove_active();

		return ptr.IsInvalid ? null : new Wdn(ptr);
	}

	private void _fkiddn__saver(Wdn value)
	{
		// A null Wdn is written as InvalidHandleValue, so native code receives an explicit empty
		// handle rather than a null reference.
		set_Wfaxextension_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
	}
	#region InitLazyReaders
	private void InitLazyReaders()
	{
	}
	#endregion // InitLazyReaders

	/// <summary>
	/// update_recursion_protect makes re-entrant saves no-ops. The outer call sees false, sets true
	/// and saves; a nested call sees true, skips, and restores true; the outer finally then
	/// restores false. SaveNoReset is given _fkiddn__saver to write the linked Wdn.
	/// </summary>
	internal override void save()
	{
		var need_to_unblock = update_recursion_protect;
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
			update_recursion_protect = need_to_unblock;
		}
	}

	/// <summary>
	/// Same re-entrancy guard as save(), using reset_recursion_protect. disposeAll is passed
	/// straight to the lazy holder's Reset.
	/// </summary>
	internal override void reset(bool disposeAll = false)
	{
		var need_to_unblock = reset_recursion_protect;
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
			reset_recursion_protect = need_to_unblock;
		}
	}

	/// <summary>
	/// The linked Wdn's changes are added to the batch only when _fkiddn was loaded or changed, so
	/// an untouched Wdn is not fetched just to be saved.
	/// </summary>
	internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
	{
		if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
			fkiddn.apply_changes(update);
	}

	/// <summary>
	/// Unlike before_batch_upsert this always goes through the fkiddn getter, so it loads the
	/// linked Wdn if needed before adding its deletion to the batch.
	/// </summary>
	internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
	{
		fkiddn.apply_delete(update);
	}

	/// <summary>
	/// Equality is decided by the linked Wdn objects. A null other gives null through ?., and that
	/// null is passed to Wdn.Equals.
	/// </summary>
	public bool Equals(DN other) => ((INativeDN)this).fkiddn.Equals(((INativeDN)other)?.fkiddn);

	/// <summary>
	/// Builds an unsaved pair: a fresh native object from null data and a new Wdn for number. The
	/// Wdn's back-reference list is set to this single object so both sides point at each other
	/// before the first Save.
	/// </summary>
	internal static Wfaxextension CreateNew(string number)
	{
		var res = new Wfaxextension((ParamListHolder)null);
		res.fkiddn = Wdn.CreateNew(number);
		res.fkiddn.list_faxextension_fkiddn = new Wfaxextension[]{ res };
		return res;
	}

	public bool Refresh()
	{
		// ID 0 returns false with no native call. Otherwise the linked Wdn is refreshed first, and
		// && skips this object's own refresh if that fails.
		return (ID != 0) && (fkiddn.refreshBatch() && refresh());
	}

	public void Save()
	{
		// The batch name uses arguments out of order, {2}.{0} - '{1}', giving for example "Save
		// Wfaxextension.12345 - '801'" for hash 12345 and number 801.
		using (var batch = new PhoneSystem.WBatchUpdater(string.Format("Save {2}.{0} - '{1}'", GetHashCode(), Number, GetType().Name)))
		{

			// Changes are gathered, committed, and this object is then reloaded from the commit
			// result. The batch and the result are each disposed by their using blocks.
			batch.apply_changes(this);
			using (var result = batch.Commit())
				result.ReloadFromBatch(this);
		}
	}

	public void Delete()
	{
		// The using body is empty, so all work happens in DeleteBatch and in disposing the object
		// it returns.
		using (PhoneSystem.WBatchUpdater.DeleteBatch<Wfaxextension>(this, this))
		{
		}
	}

	public PhoneBookEntry CreatePhoneBookEntry() => fkiddn.CreatePhoneBookEntry();

	public bool DeleteProperty(string name) => fkiddn.DeleteProperty(name);

	public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue) => fkiddn.FindContacts(number, min_len);

	public ActiveConnection[] GetActiveConnections() => fkiddn.GetActiveConnections();

	public PhoneBookEntry[] GetPhoneBookEntries() => fkiddn.GetPhoneBookEntries();

	public DNProperty[] GetProperties() => fkiddn.GetProperties();

	public DNProperty GetPropertyByName(string name) => fkiddn.GetPropertyByName(name);

	public DNProperty GetPropertyByName(string name, bool last_modified_value) => fkiddn.GetPropertyByName(name, last_modified_value);

	public string GetPropertyValue(string name) => fkiddn.GetPropertyValue(name);

	public Queue[] GetQueues() => fkiddn.GetQueues();

	public string[] GetRegistrarContacts() => fkiddn.GetRegistrarContacts();

	public RegistrarRecord[] GetRegistrarContactsEx() => fkiddn.GetRegistrarContactsEx();

	public RingGroup[] GetRingGroups() => fkiddn.GetRingGroups();

	public Tenant GetTenant() => fkiddn.GetTenant();

	public bool SetProperty(string name, string value) => fkiddn.SetProperty(name, value);

	public bool SetProperty(string name, string value, PropertyType type, string desc) => fkiddn.SetProperty(name, value, type, desc);

	public string FaxEmailAddress
	{
		get { return faxemail; }
		set { faxemail = value; }
	}

	public string OutboundCallerId
	{
		// Unlike the other string fields, the outbound caller ID has no native accessor; it is
		// stored as a free string under the key "pv_outboundcallerid" through ParamListHolder.
		get { return ParamListHolder.GetFreeString(this, "pv_outboundcallerid"); }
		set { ParamListHolder.SetFreeString(this, "pv_outboundcallerid", value); }
	}

	public string AuthPassword
	{
		get { return authpswd; }
		set { authpswd = value; }
	}

	public string AuthID
	{
		get { return authid; }
		set { authid = value; }
	}

	public string AddressNumberOrData0 { get => fkiddn.AddressNumberOrData0; set => fkiddn.AddressNumberOrData0 = value; }

	public string AddressNumberOrData1 { get => fkiddn.AddressNumberOrData1; set => fkiddn.AddressNumberOrData1 = value; }

	public string AddressNumberOrData2 { get => fkiddn.AddressNumberOrData2; set => fkiddn.AddressNumberOrData2 = value; }

	public string AddressNumberOrData3 { get => fkiddn.AddressNumberOrData3; set => fkiddn.AddressNumberOrData3 = value; }

	public string AddressNumberOrData4 { get => fkiddn.AddressNumberOrData4; set => fkiddn.AddressNumberOrData4 = value; }

	public string AddressNumberOrData5 { get => fkiddn.AddressNumberOrData5; set => fkiddn.AddressNumberOrData5 = value; }

	public string AddressNumberOrData6 { get => fkiddn.AddressNumberOrData6; set => fkiddn.AddressNumberOrData6 = value; }

	public string AddressNumberOrData7 { get => fkiddn.AddressNumberOrData7; set => fkiddn.AddressNumberOrData7 = value; }

	public string AddressNumberOrData8 { get => fkiddn.AddressNumberOrData8; set => fkiddn.AddressNumberOrData8 = value; }

	public string AddressNumberOrData9 { get => fkiddn.AddressNumberOrData9; set => fkiddn.AddressNumberOrData9 = value; }

	public string ContactImage { get => fkiddn.ContactImage; set => fkiddn.ContactImage = value; }

	public GroupMember[] GroupMembership { get => fkiddn.GroupMembership; set => fkiddn.GroupMembership = value; }

	public Group[] Groups { get => fkiddn.Groups; set => fkiddn.Groups = value; }

	public bool IsRegistered => fkiddn.IsRegistered;

	public string Number { get => fkiddn.Number; set => fkiddn.Number = value; }

	public VMBInformation VoiceMailBox { get => fkiddn.VoiceMailBox; set => fkiddn.VoiceMailBox = value; }

	public Schedule Hours { get => fkiddn.Hours; set => fkiddn.Hours = value; }

	public RuleHoursType CalendarHoursType { get => fkiddn.CalendarHoursType; set => fkiddn.CalendarHoursType = value; }

	public RuleHours CalendarHours { get => fkiddn.CalendarHours; set => fkiddn.CalendarHours = value; }

	/// <summary>
	/// Explicit interface member that exposes the same lazily loaded Wdn; Equals relies on it for
	/// both sides.
	/// </summary>
	Wdn INativeDN.fkiddn => fkiddn;

	public PhoneBookEntry[] PhoneBookEntries
	{
		get => fkiddn.PhoneBookEntries;
	}

	public DNProperty[] Properties 
	{
		// Goes through GetProperties, which also forwards to fkiddn.
		get => GetProperties();
	}

	public QueueAgent[] QueueMembership
	{
		get => fkiddn.QueueMembership;
	}

	public ExternalLineRule[] InOfficeInboundReferences
	{
		get => fkiddn.InOfficeInboundReferences;
	}

	public ExternalLineRule[] OutOfOfficeInboundReferences
	{
		get => fkiddn.OutOfOfficeInboundReferences;
	}

	public ExternalLineRule[] HolidayInboundReferences
	{
		get => fkiddn.HolidayInboundReferences;
	}

	public HolidaysHandling HolidaysActivity { get => fkiddn.HolidaysActivity; set => fkiddn.HolidaysActivity = value; }

	public bool DialCodePrefix { get => fkiddn.DialCodePrefix; set => fkiddn.DialCodePrefix = value; }

	public string SendTo { get => fkiddn.SendTo; set => fkiddn.SendTo = value; }

	public bool RemovePrefixOnDelivery { get => fkiddn.RemovePrefixOnDelivery; set => fkiddn.RemovePrefixOnDelivery = value; }

	public bool SystemDN
	{
		get => fkiddn.SystemDN;
	}

	public override string ToString()
	{
		// Number comes from fkiddn, so ToString can trigger the lazy load of the linked Wdn.
		return base.ToString() + ": " + Number;
	}

	/// <summary>
	/// Stores dn straight into the lazy holder without a native set call, and returns this so
	/// callers can chain it.
	/// </summary>
	public FaxExtension CatchData(Wdn dn)
	{
		_fkiddn.Value = dn;
		return this;
	}

	public bool ResetPrimaryGroup(Group g) => fkiddn.ResetPrimaryGroup(g);

	public DestinationStruct HolidaysRoute { get => fkiddn.HolidaysRoute; set => fkiddn.HolidaysRoute = value; }

	public DestinationStruct OutOfOfficeHoursRoute { get => fkiddn.OutOfOfficeHoursRoute; set => fkiddn.OutOfOfficeHoursRoute = value; }

	public DestinationStruct BreakTimeRoute { get => fkiddn.BreakTimeRoute; set => fkiddn.BreakTimeRoute = value; }

	public DestinationStruct OfficeHoursRoute { get => fkiddn.OfficeHoursRoute; set => fkiddn.OfficeHoursRoute = value; }

	public string HolidaysRoutePrompt { get => fkiddn.HolidaysRoutePrompt; set => fkiddn.HolidaysRoutePrompt = value; }

	public bool HolidaysRoutePromptEnabled { get => fkiddn.HolidaysRoutePromptEnabled; set => fkiddn.HolidaysRoutePromptEnabled = value; }

	public string OutOfOfficeHoursRoutePrompt { get => fkiddn.OutOfOfficeHoursRoutePrompt; set => fkiddn.OutOfOfficeHoursRoutePrompt = value; }

	public bool OutOfOfficeHoursRoutePromptEnabled { get => fkiddn.OutOfOfficeHoursRoutePromptEnabled; set => fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }

	public string BreakTimeRoutePrompt { get => fkiddn.BreakTimeRoutePrompt; set => fkiddn.BreakTimeRoutePrompt = value; }

	public bool BreakTimeRoutePromptEnabled { get => fkiddn.BreakTimeRoutePromptEnabled; set => fkiddn.BreakTimeRoutePromptEnabled = value; }

	public string OfficeHoursRoutePrompt { get => fkiddn.OfficeHoursRoutePrompt; set => fkiddn.OfficeHoursRoutePrompt = value; }

	public bool OfficeHoursRoutePromptEnabled { get => fkiddn.OfficeHoursRoutePromptEnabled; set => fkiddn.OfficeHoursRoutePromptEnabled = value; }
}
