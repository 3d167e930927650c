/*
 * Wraps one conference-place extension record held by the tcxpscom_native library, reaching it
 * through P/Invoke entry points that the static constructor binds into the generic base class. Two
 * relations load lazily on first read: the linked DN (fkiddn) and the array of conference-place
 * property records that point back to this extension, while isgateway is read and written straight
 * on the native object. Most of the public DN members forward to the loaded Wdn, so touching any
 * of them reads the DN first. Save runs apply_changes inside a WBatchUpdater, commits, and reloads
 * this object from the commit result. save, delete and reset each guard themselves with a flag so
 * that related records pointing back here cannot re-enter them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// A managed wrapper whose native object is reached through Ptr, and which implements the
	/// public ConferencePlaceExtension contract mostly by delegating to its DN.
	/// </summary>
	internal class Wconferenceplaceextension : WbaseT<Wconferenceplaceextension>, ConferencePlaceExtension, INativeDN, ISnapshotBuilder<ConferencePlaceExtension, Wdn>
	{
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WconferenceplaceextensionSafeHandle construct_Wconferenceplaceextension(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WconferenceplaceextensionSafeHandle construct_Wconferenceplaceextension_by_ID(int ID);

		/// <summary>
		/// Returns a native pointer array and its element count through sz;
		/// ReleaseArray_Wconferenceplaceextension is the matching release call that the static
		/// constructor registers.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wconferenceplaceextension_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void ReleaseArray_Wconferenceplaceextension(IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void destruct_Wconferenceplaceextension(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_Wconferenceplaceextension_ID(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool save_batch_Wconferenceplaceextension(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool delete_batch_Wconferenceplaceextension(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool refresh_Wconferenceplaceextension(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_Wconferenceplaceextension(WbaseSafeHandle obj, int id);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_batch_Wconferenceplaceextension(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_id_from_batch_Wconferenceplaceextension(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_Wconferenceplaceextension_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

		/// <summary>
		/// Reads the property records that refer to this extension, returning a pointer array and
		/// its length in sz; zz wraps this call for the lazy initor.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension(WbaseSafeHandle obj, out int sz);

		/// <summary>
		/// Takes raw native pointers and a count, so callers must keep the owning wrappers alive
		/// until the call returns.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension(WbaseSafeHandle obj, IntPtr[] data, int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Wdn.WdnSafeHandle get_Wconferenceplaceextension_fkiddn(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wconferenceplaceextension_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

		/// <summary>
		/// Looks records up by the DN's ID and returns a pointer array plus its count.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wconferenceplaceextension_by_fkiddn(int ID, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Int32 get_Wconferenceplaceextension_isgateway(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void set_Wconferenceplaceextension_isgateway(WbaseSafeHandle obj, Int32 data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WconferenceplaceextensionSafeHandle construct_Wconferenceplaceextension_by_isgateway(int search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wconferenceplaceextension_by_isgateway(int search_for, out int sz);

		/// <summary>
		/// Runs once before the type is first used and stores this type's native functions in the
		/// base class's static slots. Because WbaseT is closed over Wconferenceplaceextension,
		/// these slots are separate from those of other wrapper types, and the base class's generic
		/// construct, get-all, batch and reload logic calls these entry points.
		/// </summary>
		static Wconferenceplaceextension()
		{
			_construct = construct_Wconferenceplaceextension;
			_construct_by_ID = construct_Wconferenceplaceextension_by_ID;
			_get_all = get_Wconferenceplaceextension_all;
			_release_ptr_array = ReleaseArray_Wconferenceplaceextension;
			_destruct = destruct_Wconferenceplaceextension;
			_get_ID = get_Wconferenceplaceextension_ID;
			_save_batch = save_batch_Wconferenceplaceextension;
			_delete_batch = delete_batch_Wconferenceplaceextension;
			_refresh = refresh_Wconferenceplaceextension;
			_reload = reload_Wconferenceplaceextension;
			_get_id_from_batch = get_id_from_batch_Wconferenceplaceextension;
			_reload_from_batch = reload_Wconferenceplaceextension_from_batch;
			_reload_batch = reload_batch_Wconferenceplaceextension;
		}

		#region GENERATED_FIELD_DATA
		/// <summary>
		/// Lazy holder for the back-referencing property records; the getter passes the initor so
		/// the native read happens on first access only, and the setter stores a value that save
		/// later writes through the saver.
		/// </summary>
		private LazyEx<Wconferenceplaceproperties[]> _list_conferenceplaceproperties_fkidconferenceplaceextension;
		internal Wconferenceplaceproperties[] list_conferenceplaceproperties_fkidconferenceplaceextension {
			get { return _list_conferenceplaceproperties_fkidconferenceplaceextension.getValue(_list_conferenceplaceproperties_fkidconferenceplaceextension__initor); }
			set { _list_conferenceplaceproperties_fkidconferenceplaceextension.Value = value; }
		}

		/// <summary>
		/// Internal so that the batch hooks can test whether the DN was loaded or changed without
		/// forcing a load.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal Wdn fkiddn
		{
			get { return this._fkiddn.getValue(_fkiddn__initor); }
			set { this._fkiddn.Value = value; }
		}

		/// <summary>
		/// A null DN is sent as ID 0, so the native lookup runs with ID 0 instead of throwing.
		/// </summary>
		internal static Wconferenceplaceextension[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wconferenceplaceextension_by_fkiddn(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Not cached: every get and set goes straight to the native object, so it needs no step in
		/// save.
		/// </summary>
		internal int isgateway
		{
			get { return get_Wconferenceplaceextension_isgateway(this.Ptr); }
			set { set_Wconferenceplaceextension_isgateway(this.Ptr, value); }
		}

		/// <summary>
		/// Builds a wrapper from the native lookup by gateway flag; an invalid handle leads to
		/// WbaseSafeHandle.remove_active and a null result instead of a wrapper.
		/// </summary>
		internal static Wconferenceplaceextension create_by_isgateway(int data)
		{
			var p = construct_Wconferenceplaceextension_by_isgateway(data);
			if (p.IsInvalid)
				WbaseSafeHandle.remove_active();
			if (p.IsInvalid)
				return null;
			return new Wconferenceplaceextension(p);
		}
		/// <summary>
		/// Same flag lookup as create_by_isgateway, but wraps every match returned in the pointer
		/// array.
		/// </summary>
		internal static Wconferenceplaceextension[] get_by_isgateway(int data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wconferenceplaceextension_by_isgateway(data, out sz));
		}
		#endregion

		/// <summary>
		/// Uses the base constructor with no native handle; the lazy readers are still set up.
		/// </summary>
		public Wconferenceplaceextension()
		{
			InitLazyReaders();
		}
		internal Wconferenceplaceextension(WconferenceplaceextensionSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// CreateNew passes a null ParamListHolder here, so the native constructor receives null as
		/// its original data.
		/// </summary>
		internal Wconferenceplaceextension(ParamListHolder original_data) : this(construct_Wconferenceplaceextension(original_data))
		{
			
		}

		#region GENERATED_FIELD_DATA
		/// <summary>
		/// Wraps the pointers from zz and seeds each element's _fkidconferenceplaceextension holder
		/// with this instance, so the back-reference resolves to this wrapper rather than a fresh
		/// one.
		/// </summary>
		private Wconferenceplaceproperties[] _list_conferenceplaceproperties_fkidconferenceplaceextension__initor()
		{
			return Wconferenceplaceproperties.CreateFromIntPtrArray(zz, x => { x._fkidconferenceplaceextension.InitWith(this); });
		}
		private void _list_conferenceplaceproperties_fkidconferenceplaceextension__saver(Wconferenceplaceproperties[] value)
		{
			// Each property record is saved before its handle is passed on, so the native list is
			// given records whose own changes are already written.
			if (value != null) { foreach (Wconferenceplaceproperties p in value) { p.save(); } }
			// A null array is sent as a null pointer array with length 0; otherwise the raw handle
			// of each element is taken in order.
			set_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
			// DangerousGetHandle yields bare pointers that do not keep the wrappers reachable, so
			// the array is held alive until the native setter has returned.
			GC.KeepAlive(value);
		}

		/// <summary>
		/// Same pattern as create_by_isgateway: an invalid DN handle calls remove_active and yields
		/// null, so fkiddn can be null for an unlinked record.
		/// </summary>
		private Wdn _fkiddn__initor()
		{
			var val = get_Wconferenceplaceextension_fkiddn(Ptr);
			if (val.IsInvalid)
				WbaseSafeHandle.remove_active();
			if (val.IsInvalid)
				return null;
			return new Wdn(val);
		}
		private void _fkiddn__saver(Wdn value)
		{
			// Null is written as Wbase.InvalidHandleValue, which clears the DN link on the native
			// side.
			set_Wconferenceplaceextension_fkiddn(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
		}

		#endregion

		/// <summary>
		/// Both instance constructors call this; the generated region is empty, so it currently
		/// sets nothing up.
		/// </summary>
		private void InitLazyReaders()
		{
			#region GENERATED_SERIAL_READER_SETUP
			#endregion
		}

		#region GENERATED_SAVE_SEQUENCE
		internal override void save()
		{
			// The prior flag value is kept and restored in finally, so a nested call made while
			// saving returns at once, and the flag is cleared even when a saver throws.
			var protect = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					// The DN is written before the property list, each lazy holder being handed
					// its own saver.
					_fkiddn.SaveNoReset(_fkiddn__saver);
					_list_conferenceplaceproperties_fkidconferenceplaceextension.SaveNoReset(_list_conferenceplaceproperties_fkidconferenceplaceextension__saver);
				}
			}
			finally { update_recursion_protect = protect; }
		}
		#endregion

		#region GENERATED_DELETE_SEQUENCE
		/// <summary>
		/// Only the property list is handed to deletelist, together with its saver and initor; the
		/// DN link is not touched here.
		/// </summary>
		internal override void delete()
		{
			var protect = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					deletelist(_list_conferenceplaceproperties_fkidconferenceplaceextension, _list_conferenceplaceproperties_fkidconferenceplaceextension__saver, _list_conferenceplaceproperties_fkidconferenceplaceextension__initor);
				}
			}
			finally { update_recursion_protect = protect; }
		}
		#endregion

		#region GENERATED_RESET_SEQUENCE
		/// <summary>
		/// Uses its own flag, separate from update_recursion_protect, so a reset can run while a
		/// save or delete is in progress; disposeAll is passed to both holders.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var protect = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkiddn.Reset(disposeAll);
					_list_conferenceplaceproperties_fkidconferenceplaceextension.Reset(disposeAll);
				}
			}
			finally { reset_recursion_protect = protect; }
		}
		#endregion

		#region GENERATED_BATCH_SAVE_SEQUENCE
		internal override void before_batch_upsert(WBatchUpdater update)
		{
			// The check avoids reading fkiddn when it was never loaded or changed, because the
			// getter would otherwise trigger a native read just to add an unchanged DN to the
			// batch.
			if (this._fkiddn.IsValueCreated || this._fkiddn.IsValueChanged)
				fkiddn.apply_changes(update);
		}
		internal override void after_batch_delete(WBatchUpdater update) {
			// Unlike the upsert hook this runs unconditionally, so it loads the DN if it was not
			// yet read.
			fkiddn.apply_delete(update);
		}
		#endregion

		#region DN_IMPLEMENTATION

		public bool Equals(DN other)
		{
			// Compares the DN objects, not the extension wrappers; other is cast to INativeDN, and
			// a null other gives null as the argument to the DN's Equals.
			return this.fkiddn.Equals(((INativeDN)other)?.fkiddn);
		}
		#endregion

		internal static Wconferenceplaceextension CreateNew(string number)
		{
			// Creates the native object from a null parameter list, then links a new DN. For
			// example, CreateNew("800") makes a DN with Number "800" whose back-list holds exactly
			// this extension, so both sides agree before the first save.
			var ce = new Wconferenceplaceextension((ParamListHolder)null);
			ce.fkiddn = Wdn.CreateNew(number);
			ce.fkiddn.list_conferenceplaceextension_fkiddn = new Wconferenceplaceextension[] {ce};
			return ce;
		}
		public bool Refresh()
		{
			// An ID of 0 returns false without any native call; otherwise the DN's batch refresh
			// must succeed before this record is refreshed, and a failure stops the chain.
			return this.ID != 0 && fkiddn.refreshBatch() && this.refresh();
		}
		public void Save()
		{
			// The batch label joins the type name, the hash code and the Number, which reads the
			// DN.
			using (var wbu = new WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'"))
			{
				wbu.apply_changes(this);
				using (var res = wbu.Commit())
				{
					// Reloading from the commit result updates this wrapper with what the batch
					// stored.
					res.ReloadFromBatch(this);
				}
			}
		}
		public void Delete()
		{
			// The object returned by DeleteBatch is disposed straight away; the using block has no
			// body of its own.
			using (WBatchUpdater.DeleteBatch(this, this)) { }
		}

		#region DN_PROXYIMPLEMENTATION
		/// <summary>
		/// Each member in this region forwards to fkiddn, so the first call loads the DN, and all
		/// of them depend on a DN being linked.
		/// </summary>
		public PhoneBookEntry CreatePhoneBookEntry()
		{
			return fkiddn.CreatePhoneBookEntry();
		}
		public bool DeleteProperty(string name)
		{
			return fkiddn.DeleteProperty(name);
		}
		public PhoneBookEntry[] FindContacts(string number, UInt32 min_len = UInt32.MaxValue)
		{
			return fkiddn.FindContacts(number, min_len);
		}
		public ActiveConnection[] GetActiveConnections()
		{
			return fkiddn.GetActiveConnections();
		}
		public PhoneBookEntry[] GetPhoneBookEntries()
		{
			return fkiddn.GetPhoneBookEntries();
		}
		public DNProperty[] GetProperties()
		{
			return fkiddn.GetProperties();
		}
		public DNProperty GetPropertyByName(string name)
		{
			return fkiddn.GetPropertyByName(name);
		}
		public DNProperty GetPropertyByName(string name, bool last_modified_value)
		{
			return fkiddn.GetPropertyByName(name, last_modified_value);
		}
		public string GetPropertyValue(string name)
		{
			return fkiddn.GetPropertyValue(name);
		}
		public Queue[] GetQueues()
		{
			return fkiddn.GetQueues();
		}
		public string[] GetRegistrarContacts()
		{
			return fkiddn.GetRegistrarContacts();
		}
		public RegistrarRecord[] GetRegistrarContactsEx()
		{
			return fkiddn.GetRegistrarContactsEx();
		}
		public RingGroup[] GetRingGroups()
		{
			return fkiddn.GetRingGroups();
		}
		public Tenant GetTenant()
		{
			return fkiddn.GetTenant();
		}
		public Boolean SetProperty(string name, string value)
		{
			return fkiddn.SetProperty(name, value);
		}
		public bool SetProperty(string name, string value, PropertyType type, string desc)
		{
			return fkiddn.SetProperty(name, value, type, desc);
		}
		public bool IsGateway
		{
			// Any nonzero native value reads as true; for example a stored 2 gives true, while
			// writing true always stores 1 and false stores 0.
			get { return this.isgateway != 0; }
			set { this.isgateway = (value != false) ? 1 : 0; }
		}
		public string AddressNumberOrData0
		{
			get { return fkiddn.AddressNumberOrData0; }
			set { fkiddn.AddressNumberOrData0 = value; }
		}
		public string AddressNumberOrData1
		{
			get { return fkiddn.AddressNumberOrData1; }
			set { fkiddn.AddressNumberOrData1 = value; }
		}
		public string AddressNumberOrData2
		{
			get { return fkiddn.AddressNumberOrData2; }
			set { fkiddn.AddressNumberOrData2 = value; }
		}
		public string AddressNumberOrData3
		{
			get { return fkiddn.AddressNumberOrData3; }
			set { fkiddn.AddressNumberOrData3 = value; }
		}
		public string AddressNumberOrData4
		{
			get { return fkiddn.AddressNumberOrData4; }
			set { fkiddn.AddressNumberOrData4 = value; }
		}
		public string AddressNumberOrData5
		{
			get { return fkiddn.AddressNumberOrData5; }
			set { fkiddn.AddressNumberOrData5 = value; }
		}
		public string AddressNumberOrData6
		{
			get { return fkiddn.AddressNumberOrData6; }
			set { fkiddn.AddressNumberOrData6 = value; }
		}
		public string AddressNumberOrData7
		{
			get { return fkiddn.AddressNumberOrData7; }
			set { fkiddn.AddressNumberOrData7 = value; }
		}
		public string AddressNumberOrData8
		{
			get { return fkiddn.AddressNumberOrData8; }
			set { fkiddn.AddressNumberOrData8 = value; }
		}
		public string AddressNumberOrData9
		{
			get { return fkiddn.AddressNumberOrData9; }
			set { fkiddn.AddressNumberOrData9 = value; }
		}
		public string ContactImage
		{
			get { return fkiddn.ContactImage; }
			set { fkiddn.ContactImage = value; }
		}
		public GroupMember[] GroupMembership
		{
			get { return fkiddn.GroupMembership; }
			set { fkiddn.GroupMembership = value; }
		}
		public Group[] Groups
		{
			get { return fkiddn.Groups; }
			set { fkiddn.Groups = value; }
		}
		public bool IsRegistered
		{
			get { return fkiddn.IsRegistered; }
		}
		public string Number
		{
			get { return fkiddn.Number; }
			set { fkiddn.Number = value; }
		}
		public VMBInformation VoiceMailBox
		{
			get { return fkiddn.VoiceMailBox; }
			set { fkiddn.VoiceMailBox = value; }
		}
		public Schedule Hours
		{
			get { return fkiddn.Hours; }
			set { fkiddn.Hours = value; }
		}
		public RuleHoursType CalendarHoursType
		{
			get { return fkiddn.CalendarHoursType; }
			set { fkiddn.CalendarHoursType = value; }
		}
		public RuleHours CalendarHours
		{
			get { return fkiddn.CalendarHours; }
			set { fkiddn.CalendarHours = value; }
		}
		/// <summary>
		/// Explicit implementation that exposes the internal DN to code holding an INativeDN, as
		/// Equals does with its argument.
		/// </summary>
		Wdn INativeDN.fkiddn => fkiddn;
		public PhoneBookEntry[] PhoneBookEntries => fkiddn.PhoneBookEntries;
		/// <summary>
		/// Goes through GetProperties rather than a DN property, so it runs the same forwarding
		/// call on every read.
		/// </summary>
		public DNProperty[] Properties => GetProperties();
		public QueueAgent[] QueueMembership => fkiddn.QueueMembership;
		public ExternalLineRule[] InOfficeInboundReferences => fkiddn.InOfficeInboundReferences;
		public ExternalLineRule[] OutOfOfficeInboundReferences => fkiddn.OutOfOfficeInboundReferences;
		public ExternalLineRule[] HolidayInboundReferences => fkiddn.HolidayInboundReferences;
		public HolidaysHandling HolidaysActivity
		{
			get { return fkiddn.HolidaysActivity; }
			set { fkiddn.HolidaysActivity = value; }
		}
		public bool DialCodePrefix
		{
			get { return fkiddn.DialCodePrefix; }
			set { fkiddn.DialCodePrefix = value; }
		}
		public string SendTo
		{
			get { return fkiddn.SendTo; }
			set { fkiddn.SendTo = value; }
		}
		public bool RemovePrefixOnDelivery
		{
			get { return fkiddn.RemovePrefixOnDelivery; }
			set { fkiddn.RemovePrefixOnDelivery = value; }
		}
		public bool SystemDN => fkiddn.SystemDN;
		public DestinationStruct HolidaysRoute
		{
			get { return fkiddn.HolidaysRoute; }
			set { fkiddn.HolidaysRoute = value; }
		}
		public DestinationStruct OutOfOfficeHoursRoute
		{
			get { return fkiddn.OutOfOfficeHoursRoute; }
			set { fkiddn.OutOfOfficeHoursRoute = value; }
		}
		public DestinationStruct BreakTimeRoute
		{
			get { return fkiddn.BreakTimeRoute; }
			set { fkiddn.BreakTimeRoute = value; }
		}
		public DestinationStruct OfficeHoursRoute
		{
			get { return fkiddn.OfficeHoursRoute; }
			set { fkiddn.OfficeHoursRoute = value; }
		}
		public string HolidaysRoutePrompt
		{
			get { return fkiddn.HolidaysRoutePrompt; }
			set { fkiddn.HolidaysRoutePrompt = value; }
		}
		public bool HolidaysRoutePromptEnabled
		{
			get { return fkiddn.HolidaysRoutePromptEnabled; }
			set { fkiddn.HolidaysRoutePromptEnabled = value; }
		}
		public string OutOfOfficeHoursRoutePrompt
		{
			get { return fkiddn.OutOfOfficeHoursRoutePrompt; }
			set { fkiddn.OutOfOfficeHoursRoutePrompt = value; }
		}
		public bool OutOfOfficeHoursRoutePromptEnabled
		{
			get { return fkiddn.OutOfOfficeHoursRoutePromptEnabled; }
			set { fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }
		}
		public string BreakTimeRoutePrompt
		{
			get { return fkiddn.BreakTimeRoutePrompt; }
			set { fkiddn.BreakTimeRoutePrompt = value; }
		}
		public bool BreakTimeRoutePromptEnabled
		{
			get { return fkiddn.BreakTimeRoutePromptEnabled; }
			set { fkiddn.BreakTimeRoutePromptEnabled = value; }
		}
		public string OfficeHoursRoutePrompt
		{
			get { return fkiddn.OfficeHoursRoutePrompt; }
			set { fkiddn.OfficeHoursRoutePrompt = value; }
		}
		public bool OfficeHoursRoutePromptEnabled
		{
			get { return fkiddn.OfficeHoursRoutePromptEnabled; }
			set { fkiddn.OfficeHoursRoutePromptEnabled = value; }
		}
		#endregion

		public override string ToString()
		{
			// Appends the DN's Number to the base text, which loads the DN if needed.
			return base.ToString() + ": " + Number;
		}
		public ConferencePlaceExtension CatchData(Wdn dn)
		{
			// Sets the holder's value directly from the supplied DN, so fkiddn then returns that
			// DN without a native read; returning this lets the snapshot builder use the same
			// object.
			_fkiddn.Value = dn;
			return this;
		}
		public bool ResetPrimaryGroup(Group g)
		{
			return this.fkiddn.ResetPrimaryGroup(g);
		}

		/// <summary>
		/// Matches the pointer-array delegate shape that CreateFromIntPtrArray takes and reports
		/// the element count through sz.
		/// </summary>
		private IntPtr zz(out int sz)
		{
			return get_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension(Ptr, out sz);
		}

		/// <summary>
		/// Typed handle that the P/Invoke signatures return; the marshaller creates it through the
		/// parameterless constructor, which may be private.
		/// </summary>
		internal class WconferenceplaceextensionSafeHandle : WbaseT<Wconferenceplaceextension>.TWbaseSafeHandle
		{
			private WconferenceplaceextensionSafeHandle()
			{
			}
			private WconferenceplaceextensionSafeHandle(IntPtr ptr) : base(ptr)
			{
			}
		}
	}
}
