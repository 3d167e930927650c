/*
 * Wraps one native conference-room record behind a safe handle, and hands its native entry points
 * to the generic base class in the static constructor. Two links load lazily on first read: the
 * linked number record (fkiddn) and the array of room property records. save writes both links
 * back, reset clears both, and delete removes the property list. Save builds a batch, applies this
 * object's changes, commits, and reloads this object from the result. before_batch_upsert and
 * after_batch_delete add the number record's own changes or deletion to that batch. Most public
 * members forward to the number record, so using them loads it first; isgateway is a value of this
 * record itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
	// ======================================================================================================

	internal class Wconferenceplaceextension : WbaseT<Wconferenceplaceextension>, ConferencePlaceExtension, DN, INativeDN, ISnapshotBuilder<ConferencePlaceExtension, Wdn>
	{
		// ------------------------------------------------------------------------------------------------

		internal class WconferenceplaceextensionSafeHandle : WbaseT<Wconferenceplaceextension>.TWbaseSafeHandle
		{ 
			/// <summary>
			/// The parameterless constructor is the one the P/Invoke marshaller needs to build this
			/// handle type when a native function returns it. The pointer constructor wraps a
			/// pointer that already exists.
			/// </summary>
			private WconferenceplaceextensionSafeHandle() { }
			private WconferenceplaceextensionSafeHandle(System.IntPtr ptr):base(ptr) { }
		}

		// ------------------------------------------------------------------------------------------------

		static Wconferenceplaceextension () {
			// WbaseT is generic over this type, so these static delegate fields belong to this
			// record type alone. The static constructor fills them before the first instance or
			// static member is used.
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

		/// <summary>
		/// Both constructors call InitLazyReaders, whose body is empty here, so the lazy holders
		/// need no setup at construction.
		/// </summary>
		public Wconferenceplaceextension() { InitLazyReaders(); }
		internal Wconferenceplaceextension (Wconferenceplaceextension.WconferenceplaceextensionSafeHandle nativeObjPtr):base(nativeObjPtr) { InitLazyReaders(); }

		/// <summary>
		/// CreateNew calls this with a null parameter list, and that null goes straight to the
		/// native constructor.
		/// </summary>
		internal Wconferenceplaceextension(ParamListHolder original_data) : this(construct_Wconferenceplaceextension(original_data)) { }

		

		/// <summary>
		/// Reading the property runs the initor only while the holder has no value yet. Assigning
		/// it stores the array in the holder, and save later writes it back through the saver.
		/// </summary>
		private LazyEx<Wconferenceplaceproperties[]> _list_conferenceplaceproperties_fkidconferenceplaceextension;
		internal Wconferenceplaceproperties[] list_conferenceplaceproperties_fkidconferenceplaceextension { get { return _list_conferenceplaceproperties_fkidconferenceplaceextension.getValue(_list_conferenceplaceproperties_fkidconferenceplaceextension__initor); } set { _list_conferenceplaceproperties_fkidconferenceplaceextension.Value = value; } } 


		/// <summary>
		/// The holder is internal, and before_batch_upsert checks its IsValueCreated and
		/// IsValueChanged flags, not the loaded value. This decides whether the number record joins
		/// a batch.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal Wdn fkiddn { get { return _fkiddn.getValue(_fkiddn__initor); } set { _fkiddn.Value = value; } } 






		
		// ------------------------------------------------------------------------------------------------

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WconferenceplaceextensionSafeHandle construct_Wconferenceplaceextension (ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WconferenceplaceextensionSafeHandle construct_Wconferenceplaceextension_by_ID (Int32 ID);
		/// <summary>
		/// This returns a pointer to a native array with its length in sz. The matching
		/// ReleaseArray entry is registered with the base class alongside it.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wconferenceplaceextension_all (out Int32 sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void ReleaseArray_Wconferenceplaceextension (IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern void destruct_Wconferenceplaceextension(IntPtr obj);
		/// <summary>
		/// Passing the SafeHandle, rather than a raw IntPtr, makes the marshaller hold a reference
		/// on the handle for the length of the call.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Int32 get_Wconferenceplaceextension_ID(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Boolean save_batch_Wconferenceplaceextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Boolean delete_batch_Wconferenceplaceextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Boolean refresh_Wconferenceplaceextension(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Boolean reload_Wconferenceplaceextension (Wbase.WbaseSafeHandle obj, Int32 id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Boolean reload_batch_Wconferenceplaceextension(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Int32 get_id_from_batch_Wconferenceplaceextension(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] static extern Boolean reload_Wconferenceplaceextension_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		
		
		#region LinkRoutines: fkidconferenceplaceextension target declarations

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension(Wbase.WbaseSafeHandle obj, out Int32 sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension(Wbase.WbaseSafeHandle obj, IntPtr[] data, Int32 sz);
		#endregion
		
		
		
		#region LinkRoutines: fkiddn target declarations

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wconferenceplaceextension_fkiddn(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wconferenceplaceextension_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		#endregion
		#region LinkRoutines: fkiddn search by routines
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr get_Wconferenceplaceextension_by_fkiddn (Int32 ID, out Int32 sz);
		#endregion
	
		/// <summary>
		/// A null number record becomes ID 0, so the native search runs for key 0 and does not
		/// throw. The result is whatever array the native side returns for that key.
		/// </summary>
		internal static Wconferenceplaceextension[] get_by_fkiddn (Wdn data)
		{
			return Wconferenceplaceextension.CreateFromIntPtrArray((out Int32 sz) => get_Wconferenceplaceextension_by_fkiddn (data == null ? 0 : data.ID, out sz));
		}
		

		
		
		#region SimpleValuePropertyTypes: `int` property
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_Wconferenceplaceextension_isgateway(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wconferenceplaceextension_isgateway(Wbase.WbaseSafeHandle obj, Int32 data);
		#endregion
		#region search by routines: isgateway
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WconferenceplaceextensionSafeHandle construct_Wconferenceplaceextension_by_isgateway (Int32 search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr get_Wconferenceplaceextension_by_isgateway (Int32 search_for, out Int32 sz);
		#endregion

		/// <summary>
		/// Each read and write here calls the native getter or setter directly. Unlike the links,
		/// this value has no lazy holder and no saver.
		/// </summary>
		internal int isgateway {
			get { return get_Wconferenceplaceextension_isgateway (Ptr); }
			set { set_Wconferenceplaceextension_isgateway (Ptr, value); }
		}
		/// <summary>
		/// An invalid handle means the lookup found nothing. remove_active is called before
		/// returning null, the same pattern _fkiddn__initor uses.
		/// </summary>
		internal static Wconferenceplaceextension create_by_isgateway (Int32 data) {
			var p = construct_Wconferenceplaceextension_by_isgateway (data);
			if (p.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Wconferenceplaceextension (p);
		}
		internal static Wconferenceplaceextension[] get_by_isgateway (Int32 search_for) {
			return Wconferenceplaceextension.CreateFromIntPtrArray( (out Int32 sz) => get_Wconferenceplaceextension_by_isgateway (search_for, out sz));
		}
		#region LinkRoutines: fkidconferenceplaceextension target directives

		/// <summary>
		/// Each property wrapper built from the native array gets its back-link set to this object
		/// through InitWith. Reading that link on a property then returns this instance instead of
		/// loading the owner again.
		/// </summary>
		private Wconferenceplaceproperties[] _list_conferenceplaceproperties_fkidconferenceplaceextension__initor() {
			return WbaseT<Wconferenceplaceproperties>.CreateFromIntPtrArray(
				(out Int32 sz) => get_list_conferenceplaceproperties(out sz),
				(Wconferenceplaceproperties x) => { x._fkidconferenceplaceextension.InitWith(this); }
			);
		}


		/// <summary>
		/// Each element is saved before its pointer is taken, so the native list receives records
		/// that have already been written. DangerousGetHandle adds no reference, so KeepAlive keeps
		/// the array, and through it every element and its handle, reachable until the native call
		/// returns. A null array sends a null pointer and a count of 0.
		/// </summary>
		private void _list_conferenceplaceproperties_fkidconferenceplaceextension__saver(Wconferenceplaceproperties[] value) {
			if (value != null) foreach (Wconferenceplaceproperties p in value) p.save();
			set_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension(Ptr, value == null ? null : value.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value == null ? 0 : value.Length);
			GC.KeepAlive(value);
		}
		#endregion
		#region LinkRoutines: fkiddn target directives

		/// <summary>
		/// The native getter returns an invalid handle when no number record is linked, and the
		/// property then reads as null.
		/// </summary>
		private Wdn _fkiddn__initor() {
			var p = get_Wconferenceplaceextension_fkiddn(Ptr);
			if (p.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
			return p.IsInvalid ? null : new Wdn(p);
		}


		/// <summary>
		/// Assigning null sends InvalidHandleValue, which asks the native side to clear the link
		/// rather than point it at a record.
		/// </summary>
		private void _fkiddn__saver(Wdn value) {
			set_Wconferenceplaceextension_fkiddn(Ptr, value==null ? Wbase.InvalidHandleValue : value.Ptr);
		}
		#endregion
		private void InitLazyReaders() {
		}

		/// <summary>
		/// The flag turns a re-entrant call into a no-op, so a cycle through linked records ends
		/// here. The number link is written before the property list.
		/// </summary>
		internal override void save() {
			if (update_recursion_protect) return;
			try {
				update_recursion_protect = true;
				_fkiddn.SaveNoReset(_fkiddn__saver);
				_list_conferenceplaceproperties_fkidconferenceplaceextension.SaveNoReset(_list_conferenceplaceproperties_fkidconferenceplaceextension__saver);
			} finally { update_recursion_protect = false; }
		}
		/// <summary>
		/// Only the property list is removed here. The number record is deleted separately, in
		/// after_batch_delete.
		/// </summary>
		internal override void delete () {
			if (update_recursion_protect) return;
			try {
				update_recursion_protect = true;
				deletelist(_list_conferenceplaceproperties_fkidconferenceplaceextension, _list_conferenceplaceproperties_fkidconferenceplaceextension__saver, _list_conferenceplaceproperties_fkidconferenceplaceextension__initor);
			} finally { update_recursion_protect = false; }
		}
		/// <summary>
		/// A separate reset flag lets reset run while save or delete is in progress, and still
		/// stops reset from re-entering itself.
		/// </summary>
		internal override void reset (bool disposeAll = false)
		{
			if (reset_recursion_protect) return;
			try {
				reset_recursion_protect = true;
				_fkiddn.Reset(disposeAll);
				_list_conferenceplaceproperties_fkidconferenceplaceextension.Reset(disposeAll);
			} finally { reset_recursion_protect = false; }
		}

		/// <summary>
		/// A link that was never read or assigned is skipped. This avoids loading the number record
		/// from native memory just to write back unchanged data.
		/// </summary>
		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
			if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged) fkiddn.apply_changes(update);
		}
		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
		{
			// Unlike the upsert hook, this reads fkiddn whether or not it was loaded, so a
			// deletion always loads the number record and adds its deletion to the batch.
			fkiddn.apply_delete(update);
		}

		/// <summary>
		/// Two DN objects count as equal when their linked number records are equal. A null other
		/// passes null into the number record's Equals.
		/// </summary>
		public bool Equals(DN other)
		{
			return ((INativeDN)this).fkiddn.Equals(((INativeDN)other)?.fkiddn);
		}

		/// <summary>
		/// The new number record gets a one-element back-list holding this wrapper, so the room and
		/// its number refer to each other before anything is saved.
		/// </summary>
		internal static Wconferenceplaceextension CreateNew(string number)
		{
			var w = new Wconferenceplaceextension((ParamListHolder)null) {
				fkiddn = Wdn.CreateNew(number),
			}; 

			w.fkiddn.list_conferenceplaceextension_fkiddn = new [] { w };

			return w;
		}

		public bool Refresh()
		{
			// ID 0 means the record is not in the store yet, so this returns false without any
			// native call. If the number record's refresh returns false, the short-circuit skips
			// this record's own refresh.
			return ID != 0 && (fkiddn.refreshBatch() && refresh());
		}

		public void Save()
		{
			// The batch label combines type name, hash code and number, for example "Save
			// Wconferenceplaceextension.4711 - '800'". Reading Number here loads the number
			// record.
			using (var batch = new PhoneSystem.WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'"))
			{
				batch.apply_changes(this);
				using (var result = batch.Commit()) {
					// Reloading from the commit result updates this object with what the batch
					// committed, including a new record's data.
					result.ReloadFromBatch(this);
				}
			}
		}

		public void Delete()
		{
			// The empty using block only disposes the batch that DeleteBatch returns. This object
			// is passed as both of its arguments.
			using ( PhoneSystem.WBatchUpdater.DeleteBatch(this, this) ) { }
		}

		public PhoneBookEntry CreatePhoneBookEntry()
		{
			// From here on, most members forward to the number record, loading it on first use.
			// Setters change that loaded record, and before_batch_upsert then adds it to the next
			// Save.
			return fkiddn.CreatePhoneBookEntry();
		}

		public bool DeleteProperty(string name)
		{
			return fkiddn.DeleteProperty(name);
		}

		public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue)
		{
			// The default min_len of uint.MaxValue is passed through unchanged. How it limits
			// matching is decided by the number record.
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

		public bool SetProperty(string name, string value)
		{
			return fkiddn.SetProperty(name, value);
		}

		public bool SetProperty(string name, string value, PropertyType type, string desc)
		{
			return fkiddn.SetProperty(name, value, type, desc);
		}

		public bool IsGateway {
			// Any nonzero stored value reads as true, but writing true always stores 1. A stored 2
			// therefore reads true and is saved back as 1.
			get { return isgateway != 0; }
			set { isgateway = value ? 1 : 0; }
		}

		public string AddressNumberOrData0 {
			get {
				return fkiddn.AddressNumberOrData0;
			}
			set {
				fkiddn.AddressNumberOrData0 = value;
			}
		}

		public string AddressNumberOrData1 {
			get {
				return fkiddn.AddressNumberOrData1;
			}
			set {
				fkiddn.AddressNumberOrData1 = value;
			}
		}

		public string AddressNumberOrData2 {
			get {
				return fkiddn.AddressNumberOrData2;
			}
			set {
				fkiddn.AddressNumberOrData2 = value;
			}
		}

		public string AddressNumberOrData3 {
			get {
				return fkiddn.AddressNumberOrData3;
			}
			set {
				fkiddn.AddressNumberOrData3 = value;
			}
		}

		public string AddressNumberOrData4 {
			get {
				return fkiddn.AddressNumberOrData4;
			}
			set {
				fkiddn.AddressNumberOrData4 = value;
			}
		}

		public string AddressNumberOrData5 {
			get {
				return fkiddn.AddressNumberOrData5;
			}
			set {
				fkiddn.AddressNumberOrData5 = value;
			}
		}

		public string AddressNumberOrData6 {
			get {
				return fkiddn.AddressNumberOrData6;
			}
			set {
				fkiddn.AddressNumberOrData6 = value;
			}
		}

		public string AddressNumberOrData7 {
			get {
				return fkiddn.AddressNumberOrData7;
			}
			set {
				fkiddn.AddressNumberOrData7 = value;
			}
		}

		public string AddressNumberOrData8 {
			get {
				return fkiddn.AddressNumberOrData8;
			}
			set {
				fkiddn.AddressNumberOrData8 = value;
			}
		}

		public string AddressNumberOrData9 {
			get {
				return fkiddn.AddressNumberOrData9;
			}
			set {
				fkiddn.AddressNumberOrData9 = value;
			}
		}

		public string ContactImage {
			get {
				return fkiddn.ContactImage;
			}
			set {
				fkiddn.ContactImage = value;
			}
		}

		public GroupMember[] GroupMembership {
			get {
				return fkiddn.GroupMembership;
			}
			set {
				fkiddn.GroupMembership = value;
			}
		}

		public Group[] Groups {
			get {
				return fkiddn.Groups;
			}
			set {
				fkiddn.Groups = value;
			}
		}

		/// <summary>
		/// Read-only, because registration is reported by the number record rather than set through
		/// this wrapper.
		/// </summary>
		public bool IsRegistered {
			get {
				return fkiddn.IsRegistered;
			}
		}

		public string Number {
			get {
				return fkiddn.Number;
			}
			set {
				fkiddn.Number = value;
			}
		}

		public VMBInformation VoiceMailBox {
			get {
				return fkiddn.VoiceMailBox;
			}
			set {
				fkiddn.VoiceMailBox = value;
			}
		}

		public Schedule Hours {
			get {
				return fkiddn.Hours;
			}
			set {
				fkiddn.Hours = value;
			}
		}

		public RuleHoursType CalendarHoursType
		{
			get
			{
				return fkiddn.CalendarHoursType;
			}
			set
			{
				fkiddn.CalendarHoursType = value;
			}
		}

		public RuleHours CalendarHours {
			get {
				return fkiddn.CalendarHours;
			}
			set {
				fkiddn.CalendarHours = value;
			}
		}

		/// <summary>
		/// The explicit implementation gives Equals and other INativeDN users the underlying number
		/// wrapper without adding it to the public surface.
		/// </summary>
		Wdn INativeDN.fkiddn {
			get {
				return fkiddn;
			}
		}

		public PhoneBookEntry[] PhoneBookEntries {
			get {
				return fkiddn.PhoneBookEntries;
			}
		}

		public DNProperty[] Properties {
			get {
				// This calls GetProperties on every read and caches nothing, so each access asks
				// the number record again.
				return GetProperties();
			}
		}

		public QueueAgent[] QueueMembership {
			get {
				return fkiddn.QueueMembership;
			}
		}

		public ExternalLineRule[] InOfficeInboundReferences {
			get {
				return fkiddn.InOfficeInboundReferences;
			}
		}

		public ExternalLineRule[] OutOfOfficeInboundReferences {
			get {
				return fkiddn.OutOfOfficeInboundReferences;
			}
		}

		public ExternalLineRule[] HolidayInboundReferences {
			get {
				return fkiddn.HolidayInboundReferences;
			}
		}

		public HolidaysHandling HolidaysActivity
		{
			get
			{
				return fkiddn.HolidaysActivity;
			}
			set
			{
				fkiddn.HolidaysActivity = value;
			}
		}

		public bool DialCodePrefix
		{
			get
			{
				return fkiddn.DialCodePrefix;
			}
			set
			{
				fkiddn.DialCodePrefix = value;
			}
		}

		public string SendTo
		{
			get
			{
				return fkiddn.SendTo;
			}
			set
			{
				fkiddn.SendTo = value;
			}
		}

		public bool RemovePrefixOnDelivery
		{
			get
			{
				return fkiddn.RemovePrefixOnDelivery;
			}
			set
			{
				fkiddn.RemovePrefixOnDelivery = value;
			}
		}

		public bool SystemDN
		{
			get
			{
				return fkiddn.SystemDN;
			}
		}

    public DestinationStruct HolidaysRoute
    {
      // The four routes and their prompt fields below live on the number record, so saving them
      // depends on that record joining the batch.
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

		public override string ToString()
		{
			// Number is read from the number record, so ToString on a fresh wrapper loads that
			// link.
			return base.ToString() + ": " + this.Number;
		}

		/// <summary>
		/// Stores a number record that is already at hand through the same holder the fkiddn setter
		/// uses, so no native read happens. It returns this to satisfy the snapshot builder
		/// interface.
		/// </summary>
		public ConferencePlaceExtension CatchData(Wdn dn) { _fkiddn.Value = dn; return this; }

		/// <summary>
		/// A named method the property initor calls through its lambda, so that lambda can pass the
		/// out parameter straight to the native getter.
		/// </summary>
		private IntPtr get_list_conferenceplaceproperties (out int sz) { return get_Wconferenceplaceextension_list_conferenceplaceproperties_fkidconferenceplaceextension (Ptr, out sz); }

		public bool ResetPrimaryGroup(Group g)
		{
			return fkiddn.ResetPrimaryGroup(g);
		}
	}
	
	// ======================================================================================================
}
