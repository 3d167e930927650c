/*
 * Exposes one tenant record from the native store to managed code, and creates and looks up the
 * objects that hang off it. The static constructor registers this type's native exports with the
 * generic base, so load, save, delete and reload calls reach the right functions. The linked
 * calendar is loaded lazily and written back in save(). New directory numbers come from
 * GetNextAvailableDN, which counts up the trailing digits of a candidate string until
 * Wdn.get_by_value finds no match. Property edits first check the pending attached and todelete
 * lists, and Save commits the tenant and the break-time calendar in one batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Dynamic;
using SOLLAVEX.Configuration.Exceptions;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// Ptr, attached, todelete and the recursion flags used below come from the generic base, which
	/// also dispatches through the delegates set in the static constructor.
	/// </summary>
	internal class Wtenant: WbaseT<Wtenant>, Tenant
	{
		/// <summary>
		/// Typed safe handle, so the native constructors can return a handle the marshaller builds
		/// through the private constructors.
		/// </summary>
		internal class WtenantSafeHandle: TWbaseSafeHandle
		{
			private WtenantSafeHandle(): base() {}
			private WtenantSafeHandle(IntPtr ptr):base(ptr) {}
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WtenantSafeHandle construct_Wtenant(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WtenantSafeHandle construct_Wtenant_by_ID(int ID);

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

		/// <summary>
		/// Holds the linked calendar. It is read through _fkidcalendar__initor on first access and
		/// written back through _fkidcalendar__saver when save() runs.
		/// </summary>
		internal LazyEx<Wcalendar> _fkidcalendar;
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wcalendar.WcalendarSafeHandle get_Wtenant_fkidcalendar(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wtenant_fkidcalendar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wtenant_by_fkidcalendar(int ID, out int sz);

		internal Wcalendar fkidcalendar
		{
			get { return _fkidcalendar.getValue(_fkidcalendar__initor); }
			set { _fkidcalendar.Value = value; }
		}

		internal static Wtenant[] get_by_fkidcalendar(Wcalendar data)
		{
			// A null calendar is sent as ID 0.
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wtenant_by_fkidcalendar((data?.ID) ?? 0, out sz); });
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wtenant_name(Wbase.WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wtenant_name(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		internal string name
		{
			// The native getter returns a pointer and a byte count, which are decoded as UTF-8.
			get { int sz; return get_Wtenant_name(Ptr, out sz).fromUTF8(sz); }
			set { set_Wtenant_name(Ptr, value); }
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WtenantSafeHandle construct_Wtenant_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wtenant_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		internal static Wtenant create_by_name(string data)
		{
			var nativeObjPtr = construct_Wtenant_by_name(data);
			// An invalid handle gives null, but remove_active is called first;
			// _fkidcalendar__initor follows the same pattern.
			if (nativeObjPtr.IsInvalid)
				WbaseSafeHandle.remove_active();
			return nativeObjPtr.IsInvalid ? null : new Wtenant(nativeObjPtr);
		}

		internal static Wtenant[] get_by_name(string data)
		{
			return CreateFromIntPtrArray(delegate (out int sz) { return get_Wtenant_by_name(data, out sz); });
		}

		static Wtenant()
		{
			// These assignments must be in place before any base operation runs; the static
			// constructor guarantees that they run before the type is first used.
			_construct = construct_Wtenant;
			_construct_by_ID = construct_Wtenant_by_ID;
			_get_all = get_Wtenant_all;
			_release_ptr_array = ReleaseArray_Wtenant;
			_destruct = destruct_Wtenant;
			_get_ID = get_Wtenant_ID;
			_save_batch = save_batch_Wtenant;
			_delete_batch = delete_batch_Wtenant;
			_refresh = refresh_Wtenant;
			_reload = reload_Wtenant;
			_get_id_from_batch = get_id_from_batch_Wtenant;
			_reload_from_batch = reload_Wtenant_from_batch;
			_reload_batch = reload_batch_Wtenant;
		}

		private Wcalendar _fkidcalendar__initor()
		{
			var nativeObjPtr = get_Wtenant_fkidcalendar(Ptr);
			if (nativeObjPtr.IsInvalid)
				WbaseSafeHandle.remove_active();
			return nativeObjPtr.IsInvalid ? null : new Wcalendar(nativeObjPtr);
		}

		private void _fkidcalendar__saver(Wcalendar value)
		{
			// Assigning null clears the link by passing InvalidHandleValue.
			set_Wtenant_fkidcalendar(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		private void InitLazyReaders()
		{
		}

		/// <summary>
		/// Break-time calendar: the stored calendar whose dummy is -1. If there is none, an unsaved
		/// one is built with specific hours and holidays inactive. Refresh and Save reset it, so
		/// the next Value reads it again.
		/// </summary>
		private LazyExStandalone<Wcalendar> _officeBreakTime = new(() =>
			{
				var res = Wcalendar.create_by_dummy(-1);
				if (res == null)
				{
					res = new Wcalendar((ParamListHolder)null);
					res.dummy = -1;
					res.fkidrulehours = (Wrulehours)PhoneSystem.CoreRoot.GetRuleHourTypeByType(RuleHoursType.SpecificHours);
					res.HolidaysActivity = HolidaysHandling.Inactive;
				}
				return res;
			});

		public Wtenant() : base()
		{ InitLazyReaders(); }

		internal Wtenant(Wtenant.WtenantSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{ InitLazyReaders(); }

		internal Wtenant(ParamListHolder original_data): this(construct_Wtenant(original_data))
		{
		}

		internal override void save()
		{
			// The flag is set while the calendar is being saved, so a nested save() on this object
			// does nothing. It is restored in finally, even when the native write throws.
			var orig = update_recursion_protect;
			try
			{
				if (!update_recursion_protect)
				{
					update_recursion_protect = true;
					_fkidcalendar.SaveNoReset(_fkidcalendar__saver);
				}
			}
			finally
			{
				update_recursion_protect = orig;
			}
		}

		internal override void reset(bool disposeAll = false)
		{
			// Uses the same re-entrancy guard as save(), with its own flag.
			var orig = reset_recursion_protect;
			try
			{
				if (!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkidcalendar.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = orig;
			}
		}

		internal override void apply_changes(PhoneSystem.WBatchUpdater update)
		{
			// Clears the free string "u" on this record before the base queues it into the batch.
			ParamListHolder.SetFreeString(this, "u", "");
			base.apply_changes(update);
		}

		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
			// The calendar is queued only if it was loaded or changed, so an untouched calendar is
			// not fetched just to be written back.
			if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
			{
				_fkidcalendar.getValue(_fkidcalendar__initor)?.apply_changes(update);
			}
		}

		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
		{
			// Deleting the tenant also queues its calendar for deletion; getValue loads the
			// calendar first if it has not been read yet.
			update.Delete(_fkidcalendar.getValue(_fkidcalendar__initor));
		}

		#region ICalendarHolder

		// ICalendarHolder
		public OutboundRule[] GetOutboundRules()
		{
			// This getter and the ones after it return every stored record of the type, with no
			// filter on this tenant.
			return Woutboundrule.All;
		}

		public Extension[] GetExtensions()
		{
			return Wextension.All;
		}

		public IVR[] GetIVRs()
		{
			return Wivr.All;
		}

		public SpecialMenu[] GetSpecialMenus()
		{
			return Wspecialmenu.All;
		}

		public FaxExtension[] GetFaxExtensions()
		{
			return Wfaxextension.All;
		}

		public ExternalLine[] GetExternalLines()
		{
			return Wexternalline.All;
		}

		public RingGroup[] GetRingGroups()
		{
			return Wringgroup.All;
		}

		public Queue[] GetQueues()
		{
			return Wqueue.All;
		}

		public ParkExtension[] GetParkExtensions()
		{
			return Wparkextension.All;
		}

		public ConferencePlaceExtension[] GetConferencePlaceExtensions()
		{
			return Wconferenceplaceextension.All;
		}

		public Group[] GetExtensionGroups()
		{
			return Wgrp.All;
		}

		public DN[] GetDN()
		{
			// BuildEntity maps each raw DN to its typed entity; results that come back null are
			// dropped.
			return Wdn.All.Select(x => Wdn.BuildEntity(x)).Where(y => y != null).ToArray();
		}

		public PhoneBookEntry[] GetPhoneBookEntries()
		{
			// Passing null selects entries by an empty DN link.
			return Wphonebook.get_by_fkiddn(null);
		}

		public OfficeHoliday[] GetOfficeHolidays()
		{
			// An unsaved, empty group is used as the key, so only holidays with an empty group
			// link are returned; the group is disposed after the query.
			using (Wgrp emptyGrp = new Wgrp((ParamListHolder)null))
				return Wholiday.get_by_fkidgrp(emptyGrp);
		}

		public bool IsHoliday(DateTimeOffset now)
		{
			using (Wgrp emptyGrp = new Wgrp((ParamListHolder)null))
				using (var holidays = Wholiday.get_by_fkidgrp(emptyGrp).GetDisposer())
				{
					foreach (Wholiday holiday in holidays)
					{
						int yearStart = holiday.dtyear;
						int yearEnd = holiday.end_dtyear;
						// Year 0 means the holiday repeats every year, so both ends are placed in
						// the year of now.
						if (holiday.dtyear == 0)
						{
							yearStart = now.Year;
							yearEnd = now.Year;
						};
						// An end year before the start year is clamped to the start year.
						if (yearEnd < yearStart)
						{
							yearEnd = yearStart;
						};
						TimeSpan timeStart = TimeSpan.FromSeconds(holiday.dtseconds);
						// End seconds are capped at 86399 because DateTime cannot take hour 24;
						// for example, 86400 becomes 23:59:59.
						TimeSpan timeEnd = TimeSpan.FromSeconds(holiday.end_dtseconds < 24 * 3600 ? holiday.end_dtseconds : 24 * 3600 - 1);
						DateTimeOffset dateTimeOffsetStart = new DateTimeOffset(new DateTime(yearStart, holiday.dtmonth, holiday.dtday, timeStart.Hours, timeStart.Minutes, timeStart.Seconds, DateTimeKind.Local));
						DateTimeOffset dateTimeOffsetEnd = new DateTimeOffset(new DateTime(yearEnd, holiday.end_dtmonth, holiday.end_dtday, timeEnd.Hours, timeEnd.Minutes, timeEnd.Seconds, DateTimeKind.Local));
						// A yearly holiday whose end falls before its start spans the turn of the year.
						if (holiday.dtyear == 0 && dateTimeOffsetEnd < dateTimeOffsetStart)
						{
							if (now < dateTimeOffsetEnd)
								dateTimeOffsetStart = dateTimeOffsetStart.AddYears(-1);
							else
								dateTimeOffsetEnd = dateTimeOffsetEnd.AddYears(1);
						}
						// The start is inclusive and the end is exclusive; both are built as local
						// time.
						if ((now >= dateTimeOffsetStart) && (now < dateTimeOffsetEnd))
						{
							return true;
						}
					};
				}

			return false;
		}

		public TenantProperty GetPropertyByName(string name, bool last_modified_value)
		{
			// When last_modified_value is set and changes are pending, a property queued for
			// deletion yields null. Otherwise a pending attached property of that name wins over
			// the stored one.
			if (last_modified_value && HasAttached)
			{
				return todelete?.OfType<Wtenantprop>().Where(x => x.name == name).FirstOrDefault() == null
					? attached?.OfType<Wtenantprop>().Where(x => x.name == name).FirstOrDefault() ?? GetPropertyByName(name)
					: null;
			}
			else
				return GetPropertyByName(name);
		}

		public string GetPropertyValue(string name)
		{
			return GetPropertyByName(name, true)?.Value;
		}

		public TenantProperty GetPropertyByName(string propname)
		{
			// Returns the first stored property with that name, or null if there is none.
			return Wtenantprop.get_by_name(propname).FirstOrDefault();
		}

		public bool Refresh()
		{
			_officeBreakTime.Reset();
			return refresh();
		}

		/// <summary>
		/// Treats the last num_digits_at_the_end characters as a decimal counter with carry. For
		/// example, "1099" with 3 digits steps to "1100". For "199" with 2 digits both positions
		/// overflow, so it returns false and str is left unchanged. A count of 0 returns false at
		/// once.
		/// </summary>
		private bool incrementStringDigits(ref string str, int num_digits_at_the_end)
		{
			var charr = str.ToCharArray();
			int index = charr.Length - 1;
			for (int i = 0; i < num_digits_at_the_end; ++i)
			{
				// A character that goes past '9' counts as overflow, so a letter in the counted
				// span stops the count.
				if (++charr[index] <= '9')// recalc prefix only in case of change
				{
					str = new string(charr);
					return true;
				}
				else
				{
					if (i == (num_digits_at_the_end - 1)) // overflow - last iteration
					{
						return false;
					}
					charr[index--] = '0';
				}
			}

			return false;
		}

		/// <returns>first available DN or null otherwise</returns>
		public string GetNextAvailableDN(string startFromNumber)
		{
			// Every character is counted, so "100" is tried as 100, 101 and so on up to 999, and
			// null comes back after that.
			int num_digits = startFromNumber.Length;

			string str = startFromNumber;
			do
			{
				if (Wdn.get_by_value(str).Length == 0)
					return str;
			}
			while (incrementStringDigits(ref str, num_digits));

			return null;
		}

		/// <summary>
		/// Found an avaliable number started from some prefix (inclusing the prefix). Returning fully recalced (with prefix) new DN.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public string GetNextAvailableDN(string prefix, int length)
		{
			if (prefix == null)
				throw new ArgumentOutOfRangeException("Prefix cannot be null");
			if (length == 0 || prefix.Length > length)
				throw new ArgumentOutOfRangeException($"length of prefix '{prefix}' is greter then requested length of the DN name ({length})");

			// The prefix is padded with zeros to the full length, and only the padded digits are
			// counted. For example, prefix "GRP" with length 7 runs from GRP0000 to GRP9999, while
			// a prefix as long as length is only checked once.
			string str = prefix;
			// zeroize new prefix first - to avoid recalcing of zeroed frefix at every inner cycle GetNextAvailableDN call.
			int remained_digits = length - prefix.Length;
			str += new string('0', remained_digits);

			// Patch for NotPrefix-Free exception. Same as in all code exception for nice feature
			// Also patch behaviour of calling the method - can't just rewrite [length] - some places call this to determine new string to show in UI fields
			if ((prefix.Length == 1) && (prefix[0] >= '1') && (prefix[0] <= '9'))
				remained_digits = length;

			do
			{
				if (Wdn.get_by_value(str).Length == 0)
					return str;
			}
			while (incrementStringDigits(ref str, remained_digits));

			return null;
		}

		private int ENL
		{
			get
			{
				// Read from the core parameters on each access. A missing value throws
				// ENLParameterException, and int.Parse throws on non-numeric text.
				var enl = PhoneSystem.CoreRoot.GetParameterValue("ENL");
				if (enl == null)
				{
					throw new SOLLAVEX.Configuration.Exceptions.ENLParameterException("'ENL' parameter is not found");
				}
				return int.Parse(enl);
			}
		}

		private T CreateDNObject<T>(string dnName, Func<string, T> func)
		{
			// A null number from GetNextAvailableDN ends up here and throws DNNameIsNotSpecified;
			// a number already in use throws ObjectAlreadyExistsException.
			if (string.IsNullOrEmpty(dnName))
			{
				throw new DNNameIsNotSpecified();
			}
			Wdn[] wDNs = Wdn.get_by_value(dnName);
			if (wDNs.Length > 0)
			{
				throw new ObjectAlreadyExistsException(dnName);
			}
			return func(dnName);
		}

		public Extension CreateExtension(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wextension.CreateNew(x));
		}

		public Extension CreateExtension()
		{
			// With ENL 3, the search starts at "100".
			return CreateExtension(GetNextAvailableDN("1", ENL));
		}

		public IVR CreateIVR(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wivr.CreateNew(x));
		}

		public IVR CreateIVR()
		{
			return CreateIVR(GetNextAvailableDN("8", ENL));
		}

		public RingGroup CreateRingGroup(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wringgroup.CreateNew(x));
		}

		public RingGroup CreateRingGroup()
		{
			return CreateRingGroup(GetNextAvailableDN("8", ENL));
		}

		public Queue CreateQueue(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wqueue.CreateNew(x));
		}

		public Queue CreateQueue()
		{
			return CreateQueue(GetNextAvailableDN("8", ENL));
		}

		public ExternalLine CreateExternalLine(Gateway g, string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wexternalline.CreateNew(((INativeGateway)g).fkidgateway, x));
		}

		public ExternalLine CreateExternalLine(Gateway g)
		{
			// External lines use a fixed five-digit width starting at "10000" rather than ENL.
			return CreateExternalLine(g, GetNextAvailableDN("1", 5));
		}

		public ConferencePlaceExtension CreateConferencePlaceExtension(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wconferenceplaceextension.CreateNew(x));
		}

		public ConferencePlaceExtension CreateConferencePlaceExtension()
		{
			return CreateConferencePlaceExtension(GetNextAvailableDN("7", ENL));
		}

		public FaxExtension CreateFaxExtension(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wfaxextension.CreateNew(x));
		}

		public FaxExtension CreateFaxExtension()
		{
			return CreateFaxExtension(GetNextAvailableDN("7", ENL));
		}

		public ParkExtension CreateParkExtension(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wparkextension.CreateNew(x));
		}

		public ParkExtension CreateParkExtension()
		{
			string str = "ParkExt";
			// Runs from ParkExt000 to ParkExt999.
			return CreateParkExtension(GetNextAvailableDN(str, str.Length + 3));
		}

		public SpecialMenu CreateSpecialMenu(string dnName)
		{
			return this.CreateDNObject(dnName, (string x) => Wspecialmenu.CreateNew(x));
		}

		public SpecialMenu CreateSpecialMenu()
		{
			return CreateSpecialMenu(GetNextAvailableDN("9", ENL));
		}

		public Group CreateGroup()
		{
			return CreateGroup("New Group", Array.Empty<RoleDescription>());
		}

		public PhoneBookEntry CreatePhoneBookEntry()
		{
			return Wphonebook.CreateNew(this);
		}

		public OfficeHoliday CreateOfficeHoliday()
		{
			return Wholiday.CreateNew(this, "New holiday");
		}

		public OfficeHoliday CreateOfficeHoliday(string name, byte daystart, byte monthstart, ushort yearstart = 0, TimeSpan? starttime = null, byte dayend = 0, byte monthend = 0, ushort yearend = 0, TimeSpan? endtime = null)
		{
			Wholiday holiday;
			// The defaults span the whole day, and the end date starts out equal to the start
			// date.
			var tmp_endtime = endtime ?? new TimeSpan(23, 59, 59);
			var tmp_starttime = starttime ?? new TimeSpan(0, 0, 0);
			holiday = Wholiday.CreateNew(this, name);
			holiday.DayEnd = holiday.Day = daystart;
			holiday.MonthEnd = holiday.Month = monthstart;
			holiday.YearEnd = holiday.Year = yearstart;
			holiday.TimeOfStartDate = tmp_starttime;
			holiday.TimeOfEndDate = tmp_endtime;
			// The end date changes only when both dayend and monthend are nonzero. The end year is
			// raised only when the start year is nonzero and yearend is later, so a yearly holiday
			// (year 0) stays year 0.
			if ((dayend != 0) && (monthend != 0))
			{
				holiday.DayEnd = dayend;
				holiday.MonthEnd = monthend;
				if (holiday.YearEnd != 0)
				{
					if (yearend > holiday.YearEnd)
					{
						holiday.YearEnd = yearend;
					}
				}
			}
			return holiday;
		}

		public OfficeHoliday GetHolidayOfToday()
		{
			var now = DateTime.Now;
			// Matches only on the start day and month, in year 0 or the current year, so later
			// days of a multi-day holiday are not found.
			return Wholiday.get_by_dtday(now.Day).Where(x => x.dtmonth == now.Month && (x.dtyear == 0 || x.dtyear == now.Year)).FirstOrDefault();
		}

		public bool SetProperty(string name, string value, PropertyType type, string desc)
		{
			// A pending deletion of the same name is cancelled. If no pending property exists, the
			// stored one is reused or a new one is created, and either is attached for the next
			// save.
			var deleted = todelete?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();
			var updated = attached?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();

			if (deleted != null)
				todelete = todelete.Where(x => x != deleted).ToArray();
			if (updated == null)
			{
				var prop = Wtenantprop.create_by_name(name)
					?? Wtenantprop.CreateNew(this, name, value ?? "", type, desc ?? "");
				AttachOnSave(prop);
				updated = prop;
			}
			// Fields are written only when they differ; a null value is stored as "", and a null
			// desc leaves the description as it is.
			if (value != updated.value)
			{
				updated.value = value ?? "";
			}
			if ((int)type != updated.propertytype)
			{
				updated.propertytype = (int)type;
			}
			if ((desc != null) && (updated.description != desc))
			{
				updated.description = desc;
			}

			// True when the property has no ID yet, that is, when it is not yet stored.
			return updated.ID == 0;
		}

		public bool SetProperty(string name, string value)
		{
			return this.SetProperty(name, value, PropertyType.String, null);
		}

		public bool DeleteProperty(string name)
		{
			// Returns false if the name is already queued for deletion. Otherwise any pending
			// attached copy is dropped, and true is returned only when a stored property exists
			// and is queued for deletion.
			var deleted = todelete?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();
			if (deleted == null)
			{
				var updated = attached?.OfType<Wtenantprop>().Where(x => x.Name == name).FirstOrDefault();
				if (updated != null)
					attached = attached.Where(x => x != updated);
				var existing_prop = Wtenantprop.create_by_name(name);
				if (existing_prop != null)
				{
					DeleteOnSave(existing_prop);
					return true;
				}
			}
			
			return false;
		}

		public OutboundRule CreateOutboundRule()
		{
			return Woutboundrule.CreateNew(this, "New outbound rule");
		}

		public TenantProperty[] GetProperties()
		{
			return Wtenantprop.All;
		}

		public ActiveConnection[] GetActiveConnections()
		{
			return Wconnection.All;
		}

		public void Save()
		{
			// The tenant and the break-time calendar go into one batch. After commit, this object
			// is reloaded from the batch result and the break-time holder is reset, so the next
			// read fetches stored data.
			using (var updater = new PhoneSystem.WBatchUpdater($"Save {this}"))
			{
				updater.apply_changes(this, _officeBreakTime.Value);
				using (var res = updater.Commit())
				{
					res.ReloadFromBatch(this);
					_officeBreakTime.Reset();
				}
			}
		}

		[Obsolete("Deleting of tenant is not allowed")]
		public void Delete()
		{
		}
		#endregion

		public override string ToString()
		{
			return base.ToString() + ": " + Name;
		}

		public string Name
		{
			get => name;
			set => name = value;
		}
		/// <summary>
		/// Edits to the break-time calendar reach the store only through Save, which includes it in
		/// the batch.
		/// </summary>
		public Schedule BreakTime
		{
			get => _officeBreakTime.Value.Hours;
			set => _officeBreakTime.Value.Hours = value;
		}
		/* FS#18323 - We take both AllDaysLong as all data default state, 
		 * so if current state is startHour=00:00:00-24:59:59 it doesn't changes anything - same behaviour
		 */
		public Schedule SubstituteEmptyAsAllDaysLong(Schedule original)
		{
			// A specific-hours schedule with no entries is replaced by a new all-hours schedule
			// with holidays inactive; the original is left untouched.
			if (((original.HoursType.Type == RuleHoursType.SpecificHours) || (original.HoursType.Type == RuleHoursType.SpecificHoursExcludingHolidays))
				&& (!original.Any()))
				return new Schedule(RuleHoursType.AllHours)
				{
					HolidaysActivity = HolidaysHandling.Inactive
				};

			return original;
		}

		public Schedule Hours
		{
			// Reads the linked calendar lazily; the setter stores the schedule as given, without
			// the substitution.
			get => SubstituteEmptyAsAllDaysLong(fkidcalendar.Hours);
			set => fkidcalendar.Hours = value;
		}

		public RuleHoursType CalendarHoursType
		{
			get => fkidcalendar.CalendarHoursType;
			set => fkidcalendar.CalendarHoursType = value;
		}

		public RuleHours CalendarHours
		{
			get => fkidcalendar.CalendarHours;
			set => fkidcalendar.CalendarHours = value;
		}

		public PhoneBookEntry[] PhoneBookEntries
		{
			get => GetPhoneBookEntries();
		}

		public DN[] DN
		{
			// The predicate passed to Extract is true for entries that are not groups.
			get => GetDN().Extract(x => !(x is Group)).ToArray();
		}

		public Group[] Groups
		{
			get => GetExtensionGroups();
		}

		public OutboundRule[] OutboundRules
		{
			get => GetOutboundRules();
		}

		public TenantProperty[] Properties
		{
			get => GetProperties();
		}

		public OfficeHoliday[] OfficeHolidays { get => GetOfficeHolidays(); }

		public HolidaysHandling HolidaysActivity
		{
			get => fkidcalendar.HolidaysActivity;
			set => fkidcalendar.HolidaysActivity = value;
		}

		public PhoneBookEntry[] FindContacts(string number, uint min_len = UInt32.MaxValue)
		{
			// Looks up with owner 0 and drops null results.
			return Wphonebook.lookup_phonebook_number(0, number, min_len).Where(x => x != null).ToArray();
		}

		public Group CreateGroup(string name, IEnumerable<RoleDescription> roles = null, IDictionary<DN, string> members = null)
		{
			// Groups get the first free number from GRP0000 upward. Member keys are turned into
			// native DN objects for the factory.
			return Wgrp.CreateNew(this, GetNextAvailableDN("GRP", 7), name, roles, members != null ? members.ToDictionary(x => ((INativeDN)x.Key).fkiddn, x => x.Value) : null);
		}

		public RoutePoint CreateRoutePoint(string dnName, string script)
		{
			return Wroutepoint.CreateNew(dnName, script);
		}

		public TenantProperty CreateOrGetProperty(string name)
		{
			// Unlike SetProperty, this does not attach the new property for saving.
			return Wtenantprop.create_by_name(name)
				?? Wtenantprop.CreateNew(this, name, "", PropertyType.String, "");
		}

		public OfficeHoliday GetOfficeHolidayFor(DateTime now)
		{
			var all_holidays = this.OfficeHolidays;
			var found = Wholiday.GetOfficeHolidayFor(now, all_holidays);
			// The result is taken from a second read of OfficeHolidays and matched with Equals
			// against the holiday found in the first read.
			return this.OfficeHolidays.ExtractFirstOrDefault(x => x.Equals(found));
		}
		public InboundCallerIDBlockEntry CreateInboundCallerIDBlockEntry(string callerid, string description)
		{
			// Returns an unsaved record that is not attached to any batch.
			return new Winboundcalleridblock((ParamListHolder)null) { callerid = callerid, description = description };
		}

		/// <summary>
		/// Selects entries by an empty DN link.
		/// </summary>
		public InboundCallerIDBlockEntry[] InboundCallerIDBlock => Winboundcalleridblock.get_by_fkiddn(null).ToArray();
	}
}
