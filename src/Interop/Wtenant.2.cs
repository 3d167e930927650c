using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration.Exceptions;

namespace SOLLAVEX.Configuration.Interop {
	internal class Wtenant : WbaseT<Wtenant>, Tenant {
		internal LazyEx<Wcalendar> _fkidcalendar;

		#region Native init functions
		internal class WtenantSafeHandle : TWbaseSafeHandle {
			private WtenantSafeHandle() : base() { }
			private WtenantSafeHandle(IntPtr ptr) : base(ptr) { }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wtenant.WtenantSafeHandle construct_Wtenant(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wtenant.WtenantSafeHandle construct_Wtenant_by_ID(int ID);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wtenant_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wtenant(IntPtr add);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wtenant(IntPtr obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wtenant_ID(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wtenant(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wtenant(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wtenant(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wtenant(Wbase.WbaseSafeHandle obj, int id);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wtenant(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wtenant(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wtenant_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wcalendar.WcalendarSafeHandle get_Wtenant_fkidcalendar(Wbase.WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wtenant_fkidcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wtenant_by_fkidcalendar(int ID, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wtenant_name(Wbase.WbaseSafeHandle obj, out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wtenant_name(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wtenant.WtenantSafeHandle construct_Wtenant_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wtenant_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		static Wtenant() {
			_construct = new __construct(construct_Wtenant);
			_construct_by_ID = new __construct_by_ID(construct_Wtenant_by_ID);
			_get_all = new __get_array(get_Wtenant_all);
			_release_ptr_array = new __release_ptr_array(ReleaseArray_Wtenant);
			_destruct = new __destruct(destruct_Wtenant);
			_get_ID = new __get_ID(get_Wtenant_ID);
			_save_batch = new __save_batch(save_batch_Wtenant);
			_delete_batch = new __delete_batch(delete_batch_Wtenant);
			_refresh = new __refresh(refresh_Wtenant);
			_reload = new __reload(reload_Wtenant);
			_get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Wtenant);
			_reload_from_batch = new __reload_from_batch(reload_Wtenant_from_batch);
			_reload_batch = new __reload_batch(reload_batch_Wtenant);
		}
		#endregion

		#region Constructors
		public Wtenant() : base() { InitLazyReaders(); }
		internal Wtenant(WtenantSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
		internal Wtenant(ParamListHolder original_data) : this(construct_Wtenant(original_data)) { }
		#endregion
		
		LazyExStandalone<Wcalendar>
			_officeBreakTime = new LazyExStandalone<Wcalendar>(() => {
				var ret = Wcalendar.create_by_dummy(-1);
				if(ret == null) {
					ret = new Wcalendar(null) {
						dummy = -1,
						fkidrulehours = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType(RuleHoursType.SpecificHours),
						HolidaysActivity = HolidaysHandling.Inactive
					};
				}
				return ret;
			});

		#region Class properties
		internal Wcalendar fkidcalendar {
			get { return _fkidcalendar.getValue(_fkidcalendar__initor); }
			set { _fkidcalendar.Value = value; }
		}

		internal static Wtenant[] get_by_fkidcalendar(Wcalendar data) {
			///	<generator_comment>
			///		<type>single_native_method_with_out_param_and_freeResult</type>
			///		<method>get_Wtenant_by_fkidcalendar</method>
			///	</generator_comment>
			return CreateFromIntPtrArray((out int sz) => get_Wtenant_by_fkidcalendar(data?.ID ?? 0, out sz));/// <end_of_generator_comment>
		}

		internal string name {
			get {
				int sz; return StringTOUTFExtention.fromUTF8(get_Wtenant_name(Ptr, out sz), sz);
			}
			set {
				set_Wtenant_name(Ptr, value);
			}
		}

		internal static Wtenant create_by_name(string data) {
			///	<generator_comment>
			///		<type>single_native_method</type>
			///		<method>construct_Wtenant_by_name</method>
			///	</generator_comment>
			WtenantSafeHandle on = construct_Wtenant_by_name(data);
			// After a failed native lookup the active-handle entry is removed and null is
			// returned.
			if(on.IsInvalid) {
				WbaseSafeHandle.remove_active();
			}/// <end_of_generator_comment>
			if(on.IsInvalid) { return null; }
			return new Wtenant(on);
		}

		internal static Wtenant[] get_by_name(string data) {
			///	<generator_comment>
			///		<type>single_native_method_with_out_param_and_freeResult</type>
			///		<method>get_Wtenant_by_name</method>
			///	</generator_comment>
			return CreateFromIntPtrArray((out int sz) => get_Wtenant_by_name(data, out sz));/// <end_of_generator_comment>
		}
		#endregion

		#region Class property initors
		private Wcalendar _fkidcalendar__initor() {
			///	<generator_comment>
			///		<type>single_native_method</type>
			///		<method>get_Wtenant_fkidcalendar</method>
			///	</generator_comment>
			Wcalendar.WcalendarSafeHandle on = get_Wtenant_fkidcalendar(Ptr);
			if(on.IsInvalid) {
				WbaseSafeHandle.remove_active();
			}/// <end_of_generator_comment>
			if(on.IsInvalid) { return null; }
			return new Wcalendar(on);
		}
		#endregion

		#region Class property savers
		private void _fkidcalendar__saver(Wcalendar value) {
			///	<generator_comment>
			///		<type>void_single_native_method</type>
			///		<method>set_Wtenant_fkidcalendar</method>
			///	</generator_comment>
			set_Wtenant_fkidcalendar(Ptr, value == null ? InvalidHandleValue : value.Ptr);/// <end_of_generator_comment>
		}
		#endregion

		#region Core base functions
		private void InitLazyReaders() {
		}

		/// <summary>
		/// The recursion flag stops a cycle of references from saving this object again while a
		/// save is already in progress. The previous value of the flag is restored afterwards.
		/// </summary>
		internal override void save() {
			bool tmp = update_recursion_protect;
			try {
				if(!update_recursion_protect) {
					update_recursion_protect = true;
					_fkidcalendar.SaveNoReset(_fkidcalendar__saver);
				}
			} finally { update_recursion_protect = tmp; }
		}

		/// <summary>
		/// Uses the same recursion guard as save, so that a reset spreading through related objects
		/// ends.
		/// </summary>
		internal override void reset(bool disposeAll = false) {
			bool tmp = reset_recursion_protect;
			try {
				if(!reset_recursion_protect) {
					reset_recursion_protect = true;
					_fkidcalendar.Reset(disposeAll);
				}
			} finally { reset_recursion_protect = tmp; }
		}
		#endregion

		#region Batch functions
		internal override void apply_changes(PhoneSystem.WBatchUpdater update) {
			// Stores an empty "u" value on the tenant's parameter list before the base
			// apply_changes puts the tenant into the batch.
			ParamListHolder.SetFreeString(this, "u", "");
			base.apply_changes(update);
		}

		/// <summary>
		/// A calendar that has been loaded or changed is added to the batch before the tenant row,
		/// so that the tenant's reference to it can be written.
		/// </summary>
		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update) {
			if(_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated) {
				_fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
			}
		}

		/// <summary>
		/// Deleting the tenant also deletes its calendar, and that calendar is loaded first if it
		/// has not been loaded already.
		/// </summary>
		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update) {
		update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
		}
		#endregion

		#region Class API functions
		public OutboundRule[] GetOutboundRules() {
			var ret = WbaseT<Woutboundrule>.All;
			return ret;
		}

		public Extension[] GetExtensions() {
			var ret = WbaseT<Wextension>.All;
			return ret;
		}

		public IVR[] GetIVRs() {
			var ret = WbaseT<Wivr>.All;
			return ret;
		}

		public SpecialMenu[] GetSpecialMenus() {
			var ret = WbaseT<Wspecialmenu>.All;
			return ret;
		}

		public FaxExtension[] GetFaxExtensions() {
			var ret = WbaseT<Wfaxextension>.All;
			return ret;
		}

		public ExternalLine[] GetExternalLines() {
			var ret = WbaseT<Wexternalline>.All;
			return ret;
		}

		public RingGroup[] GetRingGroups() {
			var ret = WbaseT<Wringgroup>.All;
			return ret;
		}

		public Queue[] GetQueues() {
			var ret = WbaseT<Wqueue>.All;
			return ret;
		}

		public ParkExtension[] GetParkExtensions() {
			var ret = WbaseT<Wparkextension>.All;
			return ret;
		}

		public ConferencePlaceExtension[] GetConferencePlaceExtensions() {
			var ret = WbaseT<Wconferenceplaceextension>.All;
			return ret;
		}

		public Group[] GetExtensionGroups() {
			var ret = WbaseT<Wgrp>.All;
			return ret;
		}


		public DN[] GetDN() {
			return WbaseT<Wdn>.All.Select(x => Wdn.BuildEntity(x)).Where(y => y != null).ToArray();
		}

		public PhoneBookEntry[] GetPhoneBookEntries() {
			var ret = Wphonebook.get_by_fkiddn(null);
			return ret;
		}

		public OfficeHoliday[] GetOfficeHolidays() {
			using var grp = new Wgrp(null);
			var ret = Wholiday.get_by_fkidgrp(grp);
			return ret;
		}

		/// <summary>
		/// Both ends of a holiday are built in local time from its stored day, month and seconds. A
		/// year of 0 means the holiday repeats every year and is placed in the year of now. The end
		/// is exclusive.
		/// </summary>
		public bool IsHoliday(DateTimeOffset now) {
			using var t = new Wgrp(null);
			using var holidays = Wholiday.get_by_fkidgrp(t).GetDisposer();
			foreach(var h in holidays) {
				var hyear = h.dtyear;
				var endhyear = h.end_dtyear;
				if(h.dtyear == 0) {
					hyear = now.Year;
					endhyear = now.Year;
				}
				// If the end year comes before the start year, it is raised to the start year so
				// the range cannot run backwards.
				if(endhyear < hyear) endhyear = hyear;
				var dstart = TimeSpan.FromSeconds(h.dtseconds);
				// End seconds are capped at 86399 (23:59:59), because a value of 86400 or more
				// would roll the hours past the day and the DateTime could not be built.
				var dend = TimeSpan.FromSeconds(h.end_dtseconds < 86400 /*24:00*/ ? h.end_dtseconds : 86399);
				// An invalid stored day or month, such as 30 February, makes this constructor
				// throw instead of skipping the holiday.
				DateTimeOffset start_date = new DateTimeOffset(new DateTime(hyear, h.dtmonth, h.dtday, dstart.Hours, dstart.Minutes, dstart.Seconds, DateTimeKind.Local));
				DateTimeOffset end_date = new DateTimeOffset(new DateTime(endhyear, h.end_dtmonth, h.end_dtday, dend.Hours, dend.Minutes, dend.Seconds, DateTimeKind.Local));
				// A recurrent holiday whose end falls before its start spans the turn of the year.
				if(h.dtyear == 0 && end_date < start_date) {
					if(now < end_date) start_date = start_date.AddYears(-1);
					else end_date = end_date.AddYears(1);
				}
				if(now >= start_date && now < end_date) return true;
			}
			return false;
		}

		public TenantProperty GetPropertyByName(string name, bool last_modified_value) {
			// When the value comes from last_modified_value, pending changes take priority. A
			// property waiting for deletion reads as null, and an attached property wins over the
			// stored one.
			if(last_modified_value && HasAttached) {
				var deleted = todelete?.OfType<Wtenantprop>().Where(x => x.name == name).FirstOrDefault();
				if(deleted != null) return null;
				var updated = attached?.OfType<Wtenantprop>().Where(x => x.name == name).FirstOrDefault();
				if(updated == null) return GetPropertyByName(name);
				else return updated;
			} else {
				return GetPropertyByName(name);
			}
		}

		public string GetPropertyValue(string name) => GetPropertyByName(name, true)?.Value;

		/// <summary>
		/// Looks up the stored property only, without regard to pending attach or delete lists.
		/// </summary>
		public TenantProperty GetPropertyByName(string propname) {
			var ret = Wtenantprop.get_by_name(propname).FirstOrDefault();
			return ret;
		}

		public bool Refresh() {
			// Drops the cached break-time calendar so the next read loads it again from the native
			// store.
			_officeBreakTime.Reset();
			return refresh();
		}

		/// <summary>
		/// Treats the last num_digits_at_the_end characters as an odd-meter counter: a digit past
		/// '9' wraps to '0' and carries left. Returns false once every counted position has
		/// wrapped. Example: "1099" with 2 counted digits becomes "1100"? No, it becomes "1000" and
		/// returns false, because the carry would pass into the third character.
		/// </summary>
		private bool incrementStringDigits(ref string str, int num_digits_at_the_end) {
			char[] array = str.ToCharArray();
			int index = array.Length - 1;
			for(int i = 0; i < num_digits_at_the_end; i++, index--)
				if(++array[index] > '9') {
					array[index] = '0';
				} else {
					str = new string(array);
					return true;
				}
			return false;
		}

		/// <summary>
		/// The method returns an available DN (extension) number starting from specified number
		/// </summary>
		/// <param name="startFromNumber">A string of digits, where the last digits are incremented if such DN already exists</param>
		/// <returns>An available DN number for provisioning</returns>
		public string GetNextAvailableDN(string startFromNumber) {
			// Every character of the start number is counted, so "100" runs 100, 101 … 999 and
			// then returns null. Non-digit characters in the counted range are incremented as
			// chars and never compared with '9' until they pass it.
			int num_digits_at_the_end = startFromNumber.Length;
			string newnumber = startFromNumber;
			// Returns the first value with no DN, or null once every combination of the counted
			// digits has been tried.
			do {
				if(Wdn.get_by_value(newnumber).Length == 0) return newnumber;
			} while(incrementStringDigits(ref newnumber, num_digits_at_the_end));
			return null;
		}

		/// <summary>
		/// The method returns an available DN (extension) number by starting from the prefix provided
		/// and having a length provided.
		/// </summary>
		/// <param name="prefix">Some prefix</param>
		/// <param name="length">Length of the DN name to be generated</param>
		/// <returns>An available DN number for provisioning</returns>
		public string GetNextAvailableDN(string prefix, int length) {
			if(prefix == null) {
				throw new ArgumentOutOfRangeException("Prefix cannot be null");
			}
			// A zero length, or a prefix longer than the length, is rejected. A prefix equal to
			// the length leaves no digits to count, so only the prefix itself is tried.
			if(length == 0 || prefix.Length > length) {
				throw new ArgumentOutOfRangeException(string.Format("length of prefix '{0}' is greter then requested length of the DN name ({1})", prefix, length));
			}
			//fill string with zeros
			string start_number = prefix;
			// The generated number is the prefix padded with zeros to the requested length.
			// Example: prefix "8" with length 4 starts at "8000".
			int num_digits_at_the_end = length - prefix.Length;
			start_number += new string('0', num_digits_at_the_end);

			// A single digit 1 to 9 as the prefix lets the carry run into the prefix as well. With
			// "1" and length 3 the search goes 100 … 199 and then carries on through 200 … 999.
			// Under this rule the first character can never wrap back to '0', because that would
			// end the search first.
			if(prefix.Length == 1 && prefix[0] >= '1' && prefix[0] <= '9') {
				num_digits_at_the_end = length;
			}

			do {
				if(Wdn.get_by_value(start_number).Length == 0) return start_number;
			} while(incrementStringDigits(ref start_number, num_digits_at_the_end));
			return null;
		}

		private int ENL {
			get {
				// The ENL parameter gives the length of the numbers generated by the parameterless
				// Create* methods. A missing parameter throws, and a value that is not an integer
				// makes int.Parse throw.
				string ENL_par = PhoneSystem.CoreRoot.GetParameterValue("ENL");
				if(ENL_par == null) throw new SOLLAVEX.Configuration.Exceptions.ENLParameterException("'ENL' parameter is not found");
				return int.Parse(ENL_par);
			}
		}

		/// <summary>
		/// Every Create*(dnName) goes through this method. It rejects a null or empty name and a
		/// name already held by any DN, and only after both checks does it call the factory.
		/// </summary>
		private T CreateDNObject<T>(string dnName, Func<string, T> func) {
			if(string.IsNullOrEmpty(dnName)) throw new DNNameIsNotSpecified();
			if(Wdn.get_by_value(dnName).Length != 0) throw new ObjectAlreadyExistsException(dnName);
			return func(dnName);
		}

		/// <summary>
		/// Create new Extension object associated with this tenant
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New Extension object ready to be configured</returns>
		public Extension CreateExtension(string dnName) {
			return CreateDNObject(dnName, Wextension.CreateNew);
		}

		/// <summary>
		/// Create new Extension object associated with this tenant
		/// </summary>
		/// <returns>New Extension object ready to be configured</returns>
		public Extension CreateExtension() {
			return CreateExtension(GetNextAvailableDN("1", ENL));
		}

		/// <summary>
		/// Create new IVR object associated with this tenant
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New IVR object ready to be configured</returns>
		public IVR CreateIVR(string dnName) {
			return CreateDNObject(dnName, Wivr.CreateNew);
		}

		/// <summary>
		/// Create new IVR object associated with this tenant
		/// </summary>
		/// <returns>New IVR object ready to be configured</returns>
		public IVR CreateIVR() {
			return CreateIVR(GetNextAvailableDN("8", ENL));
		}

		/// <summary>
		/// Create new Ring Group object associated with this tenant
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New RingGroup object ready to be configured</returns>
		public RingGroup CreateRingGroup(string dnName) {
			return CreateDNObject(dnName, Wringgroup.CreateNew);
		}

		/// <summary>
		/// Create new Ring Group object associated with this tenant
		/// </summary>
		/// <returns>New RingGroup object ready to be configured</returns>
		public RingGroup CreateRingGroup() {
			return CreateRingGroup(GetNextAvailableDN("8", ENL));
		}

		/// <summary>
		/// Create new Queue object associated with this tenant
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New Queue object ready to be configured</returns>
		public Queue CreateQueue(string dnName) {
			return CreateDNObject(dnName, Wqueue.CreateNew);
		}

		/// <summary>
		/// Create new Queue object associated with this tenant
		/// </summary>
		/// <returns>New Queue object ready to be configured</returns>
		public Queue CreateQueue() {
			return CreateQueue(GetNextAvailableDN("8", ENL));
		}

		/// <summary>
		/// Create new external line internal number
		/// </summary>
		/// <param name="g">Specify gateway in this Tenant for ExternalLine's DN value generation</param>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New ExternalLine object ready to be configured</returns>
		public ExternalLine CreateExternalLine(Gateway g, string dnName) {
			return CreateDNObject<ExternalLine>(dnName, x => Wexternalline.CreateNew(((INativeGateway)g).fkidgateway, x));
		}

		/// <summary>
		/// Get new external line internal number
		/// </summary>
		/// <param name="g">Specify gateway in this Tenant for ExternalLine's DN value generation</param>
		/// <returns>New ExternalLine object ready to be configured</returns>
		public ExternalLine CreateExternalLine(Gateway g) {
			// External line numbers always have five digits, whatever ENL is set to.
			return CreateExternalLine(g, GetNextAvailableDN("1", 5));
		}

		/// <summary>
		/// Create new conference extension DN in this Tenant
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New ConferencePlaceExtension object ready to be configured</returns>
		public ConferencePlaceExtension CreateConferencePlaceExtension(string dnName) {
			return CreateDNObject(dnName, Wconferenceplaceextension.CreateNew);
		}

		/// <summary>
		/// Create new conference extension DN in this Tenant
		/// </summary>
		/// <returns>New ConferencePlaceExtension object ready to be configured</returns>
		public ConferencePlaceExtension CreateConferencePlaceExtension() {
			return CreateConferencePlaceExtension(GetNextAvailableDN("7", ENL));
		}

		/// <summary>
		/// Create new fax internal number
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New FaxExtension object ready to be configured</returns>
		public FaxExtension CreateFaxExtension(string dnName) {
			return CreateDNObject(dnName, Wfaxextension.CreateNew);
		}

		/// <summary>
		/// Create new fax internal number
		/// </summary>
		/// <returns>New FaxExtension object ready to be configured</returns>
		public FaxExtension CreateFaxExtension() {
			return CreateFaxExtension(GetNextAvailableDN("7", ENL));
		}

		/// <summary>
		/// Create new parking internal number
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New ParkExtension object ready to be configured</returns>
		public ParkExtension CreateParkExtension(string dnName) {
			return CreateDNObject(dnName, Wparkextension.CreateNew);
		}

		/// <summary>
		/// Create new parking internal number
		/// </summary>
		/// <returns>New ParkExtension object ready to be configured</returns>
		public ParkExtension CreateParkExtension() {
			// Park extension numbers are "ParkExt" plus three counted digits, so the range is
			// ParkExt000 to ParkExt999. After that GetNextAvailableDN returns null and
			// CreateDNObject throws DNNameIsNotSpecified.
			var prefix = "ParkExt";
			return CreateParkExtension(GetNextAvailableDN(prefix, prefix.Length+3));
		}

		/// <summary>
		/// Create new Special Menu DN in this Tenant
		/// </summary>
		/// <param name="dnName">DN number (DN_value) of the object</param>
		/// <returns>New SpecialMenu object ready to be configured</returns>
		public SpecialMenu CreateSpecialMenu(string dnName) {
			return CreateDNObject(dnName, Wspecialmenu.CreateNew);
		}

		/// <summary>
		/// Create new Special Menu DN in this Tenant
		/// </summary>
		/// <returns>New SpecialMenu object ready to be configured</returns>
		public SpecialMenu CreateSpecialMenu() {
			return CreateSpecialMenu(GetNextAvailableDN("9", ENL));
		}

		/// <summary>
		/// Create new Group in this Tenant
		/// </summary>
		/// <returns>New Group object ready to be configured</returns>
		public Group CreateGroup() => CreateGroup("New Group", Array.Empty<RoleDescription>());

		/// <summary>
		/// Create new phonebook entry in this Tenant
		/// </summary>
		/// <returns>New PhoneBookEntry object ready to be configured</returns>
		public PhoneBookEntry CreatePhoneBookEntry() {
			return Wphonebook.CreateNew(this);
		}

		public OfficeHoliday CreateOfficeHoliday() {
			return Wholiday.CreateNew(this, "New holiday");
		}

		public OfficeHoliday CreateOfficeHoliday(string name,
			byte daystart, byte monthstart, ushort yearstart = 0, TimeSpan? starttime = null,
			byte dayend = 0, byte monthend = 0, ushort yearend = 0, TimeSpan? endtime = null) {
			if(endtime == null) endtime = new TimeSpan(23, 59, 59);
			if(starttime == null) starttime = new TimeSpan(0, 0, 0);
			// Day, month and year are first copied to the end fields, so a single-day holiday is
			// made when no end is given. The end day and month replace them only when both are
			// non-zero.
			var ret = Wholiday.CreateNew(this, name);
			ret.DayEnd = ret.Day = daystart;
			ret.MonthEnd = ret.Month = monthstart;
			ret.YearEnd = ret.Year = yearstart;
			ret.TimeOfStartDate = starttime.Value;
			ret.TimeOfEndDate = endtime.Value;
			if(dayend != 0 && monthend != 0) {
				ret.DayEnd   = dayend;
				ret.MonthEnd = monthend;
				// The end year is changed only if the start year is non-zero and yearend is later
				// than it. With a yearly holiday (year 0) the end year stays 0.
				if(ret.YearEnd != 0 && yearend > ret.YearEnd) ret.YearEnd = yearend;
			}
			return ret;
		}

		public OfficeHoliday GetHolidayOfToday() {
			// Matches today's day and month only. The time of day and multi-day ranges are not
			// checked here, unlike IsHoliday.
			var now = DateTime.Now;
			return Wholiday.get_by_dtday(now.Day).Where(x => x.dtmonth == now.Month && (x.dtyear == 0 || x.dtyear == now.Year)).FirstOrDefault();
		}

		/// <summary>
		/// The change is staged and is not written until Save. A property waiting for deletion is
		/// taken off the delete list. If the property exists it is reused, otherwise one is created
		/// and attached. Null value and null desc become empty strings, but a null desc does not
		/// overwrite an existing description. Returns true when the property has no ID yet.
		/// </summary>
		public bool SetProperty(string name, string value, PropertyType type, string desc) {
			var deleted = todelete?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();
			var updated = attached?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();
			if(deleted != null) {
				todelete = todelete.Where(x => x != deleted).ToArray();
			}
			if(updated == null) {
				updated = Wtenantprop.create_by_name(name) ?? Wtenantprop.CreateNew(this, name, value ?? "", type, desc ?? "");
				AttachOnSave(updated);
			}
			if(value != updated.value) {
				updated.value = value ?? "";
			}
			if((int)type != updated.propertytype) {
				updated.propertytype = (int)type;
			}
			if(desc != null && updated.description != desc) {
				updated.description = desc;
			}
			return updated.ID == 0;
		}

		public bool SetProperty(string name, string value) => SetProperty(name, value, PropertyType.String, null);

		/// <summary>
		/// Returns false if the property is already waiting for deletion, or if no stored property
		/// exists. A pending attach is dropped either way.
		/// </summary>
		public bool DeleteProperty(string name) {
			var deleted = todelete?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();
			if(deleted == null) {
				var updated = attached?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();
				if(updated != null) {
					attached = attached.Where(x => x != updated);
				}
				var ret = Wtenantprop.create_by_name(name);
				if(ret != null) {
					DeleteOnSave(ret);
					return true;
				}
			}
			return false;
		}

		public OutboundRule CreateOutboundRule() {
			return Woutboundrule.CreateNew(this, "New outbound rule");
		}

		public TenantProperty[] GetProperties() {
			var ret = WbaseT<Wtenantprop>.All;
			return ret;
		}

		public ActiveConnection[] GetActiveConnections() {
			var ret = WbaseT<Wconnection>.All;
			return ret;
		}

		/// <summary>
		/// The tenant and the break-time calendar are committed in one batch. After that, the
		/// tenant is reloaded from the result and the calendar cache is cleared so it is read
		/// again.
		/// </summary>
		public void Save() {
			using(var updater = new PhoneSystem.WBatchUpdater($"Save {this}")) {
				updater.apply_changes(this, _officeBreakTime.Value);
				using(var result = updater.Commit()) {
					result.ReloadFromBatch(this);
					_officeBreakTime.Reset();
				}
			}
		}
		#endregion
		/// <summary>
		/// Deleting of Tenant is not supported as it can cause damage to the DB consistency
		/// 1) The tenant object contains many objects that reference the tenant (gateways, groups, calendars, parameters, etc.)
		/// 2) The tenant object is also a service object that is reserved for system needs of SOLLAVEX, so deleting of it can cause of inappropriate system behavior.
		/// If you really want to delete such object, please, take responsibility for fixing all dependant objects after that.
		/// </summary>
		[Obsolete("Deleting of tenant is not allowed")]
		public void Delete() {
		}

		public override string ToString() {
			return base.ToString() + ": " + Name;
		}
#pragma warning disable 0618
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
#pragma warning restore 0618

		public Schedule BreakTime {
			get => _officeBreakTime.Value.Hours;
			set => _officeBreakTime.Value.Hours = value;
		}

		/// <summary>
		/// A specific-hours schedule with no entries is shown as all hours with holidays inactive.
		/// Only the getter applies this, and the setter stores the value as given.
		/// </summary>
		public Schedule SubstituteEmptyAsAllDaysLong(Schedule original) {
			if(original.HoursType.Type == RuleHoursType.SpecificHours || original.HoursType.Type == RuleHoursType.SpecificHoursExcludingHolidays) {
				if(!original.Any()) {
					return new Schedule(RuleHoursType.AllHours) { HolidaysActivity = HolidaysHandling.Inactive };
				}
			}
			return original;
		}

		public Schedule Hours {
			get => SubstituteEmptyAsAllDaysLong(fkidcalendar.Hours);
			set => fkidcalendar.Hours = value;
		}

		public RuleHoursType CalendarHoursType { get => fkidcalendar.CalendarHoursType; set => fkidcalendar.CalendarHoursType = value; }

		public RuleHours CalendarHours { get => fkidcalendar.CalendarHours; set => fkidcalendar.CalendarHours = value; }

		public PhoneBookEntry[] PhoneBookEntries => GetPhoneBookEntries();

		/// <summary>
		/// Groups are left out, and they are exposed through Groups.
		/// </summary>
		public DN[] DN => GetDN().Extract(x => !(x is Group)).ToArray();

		public Group[] Groups => GetExtensionGroups();

		public OutboundRule[] OutboundRules => GetOutboundRules();

		public TenantProperty[] Properties => GetProperties();

		public OfficeHoliday[] OfficeHolidays => GetOfficeHolidays();

		public HolidaysHandling HolidaysActivity { get => fkidcalendar.HolidaysActivity; set => fkidcalendar.HolidaysActivity = value; }

		public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue) {
			// Entries that come back null are left out of the lookup results.
			var ret = Wphonebook.lookup_phonebook_number(0, number, min_len).Where(x => x != null).ToArray();
			return ret;
		}

		public Group CreateGroup(string name, IEnumerable<RoleDescription> roles = null, IDictionary<DN, string> members = null)
			=> Wgrp.CreateNew(this, GetNextAvailableDN("GRP", 7), name, roles, members?.ToDictionary(x => ((INativeDN)x.Key).fkiddn, x => x.Value));

		public RoutePoint CreateRoutePoint(string dnName, string script) => Wroutepoint.CreateNew(dnName, script);

		public TenantProperty CreateOrGetProperty(string name) => Wtenantprop.create_by_name(name) ?? Wtenantprop.CreateNew(this, name, "", PropertyType.String, "");

		public OfficeHoliday GetOfficeHolidayFor(DateTime now) {
			var array = OfficeHolidays;
			var found = Wholiday.GetOfficeHolidayFor(now, array);
			// The match is returned from a second, fresh read of OfficeHolidays, compared with
			// Equals.
			return OfficeHolidays.ExtractFirstOrDefault(x => x.Equals(found));
		}
		public InboundCallerIDBlockEntry CreateInboundCallerIDBlockEntry(string callerid, string description)
			=> new Winboundcalleridblock(null) { callerid = callerid, description = description };

		public InboundCallerIDBlockEntry[] InboundCallerIDBlock => Winboundcalleridblock.get_by_fkiddn(null).ToArray();
	}
}
