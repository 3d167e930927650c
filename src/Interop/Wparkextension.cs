/*
 * Wraps a native park-extension record as a managed object whose data lives almost entirely in a
 * linked directory-number object (Wdn), fetched lazily through a native handle. The static
 * constructor fills the base class's static delegate slots with this type's native entry points,
 * so inherited create, load, save, refresh and delete logic reaches the right native functions.
 * Nearly every public property and method forwards to fkiddn, so the first such access on an
 * instance can trigger a native fetch. Save builds a batch, commits it and reloads this object
 * from the result. Delete runs a delete batch, and after_batch_delete queues deletion of the
 * linked directory number in the same batch.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Wparkextension : WbaseT<Wparkextension>, ParkExtension, DN, INativeDN, ISnapshotBuilder<ParkExtension, Wdn>
	{
		/// <summary>
		/// Handle type the native constructors return; the marshaller needs a parameterless
		/// constructor to create SafeHandle subclasses for return values, which is why the private
		/// constructors exist.
		/// </summary>
		internal class WparkextensionSafeHandle : TWbaseSafeHandle
		{
			private WparkextensionSafeHandle() : base() { }
			private WparkextensionSafeHandle(IntPtr ptr) : base(ptr) { }
		}
		#region native methods
		/// <summary>
		/// CreateNew reaches this through the managed constructor with a null parameter list.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "construct_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern WparkextensionSafeHandle construct_Wparkextension(ParamListHolder original_data);

		[DllImport("tcxpscom_native", EntryPoint = "construct_Wparkextension_by_ID", CallingConvention = CallingConvention.Cdecl)]
		private static extern WparkextensionSafeHandle construct_Wparkextension_by_ID(int ID);

		/// <summary>
		/// Returns a native array pointer with its element count in sz; the static constructor
		/// pairs it with ReleaseArray_Wparkextension as _release_ptr_array so the array can be
		/// released after wrapping.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "get_Wparkextension_all", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wparkextension_all(out int sz);

		[DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wparkextension(IntPtr add);


		[DllImport("tcxpscom_native", EntryPoint = "destruct_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wparkextension(IntPtr obj);

		[DllImport("tcxpscom_native", EntryPoint = "get_Wparkextension_ID", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wparkextension_ID(WbaseSafeHandle obj);


		[DllImport("tcxpscom_native", EntryPoint = "save_batch_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wparkextension(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wparkextension(WbaseSafeHandle obj, WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", EntryPoint = "refresh_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wparkextension(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", EntryPoint = "reload_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wparkextension(WbaseSafeHandle obj, int id);

		[DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wparkextension(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wparkextension", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wparkextension(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", EntryPoint = "reload_Wparkextension_from_batch", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wparkextension_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);


		/// <summary>
		/// Can return an invalid handle; _fkiddn__initor turns that into a null directory number.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "get_Wparkextension_fkiddn", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wparkextension_fkiddn(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", EntryPoint = "set_Wparkextension_fkiddn", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wparkextension_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);



		/// <summary>
		/// Same pointer-plus-count array protocol as get_Wparkextension_all, limited to records
		/// linked to the given directory number ID.
		/// </summary>
		[DllImport("tcxpscom_native", EntryPoint = "get_Wparkextension_by_fkiddn", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wparkextension_by_fkiddn(int ID, out int sz);
		#endregion native methods

		/// <summary>
		/// Lazy holder for the linked directory number: it loads on first read through
		/// _fkiddn__initor, reports IsValueCreated and IsValueChanged for batch saving, and writes
		/// back through _fkiddn__saver in save().
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
		internal Wdn fkiddn
		{
			get { return _fkiddn.getValue(_fkiddn__initor); }
			set { _fkiddn.Value = value; }
		}

		/// <summary>
		/// A null data passes ID 0 to the native lookup; CreateFromIntPtrArray receives the lambda
		/// as its way to get the pointer and count.
		/// </summary>
		internal static Wparkextension[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wparkextension_by_fkiddn(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Runs once per type before first use, so every instance and every inherited static helper
		/// sees these native bindings.
		/// </summary>
		static Wparkextension()
		{
			_construct = (data) => construct_Wparkextension(data);
			_construct_by_ID = (ID) => construct_Wparkextension_by_ID(ID);
			_get_all = get_Wparkextension_all;
			_release_ptr_array = ReleaseArray_Wparkextension;
			_destruct = destruct_Wparkextension;
			_get_ID = get_Wparkextension_ID;
			_save_batch = save_batch_Wparkextension;
			_delete_batch = (obj, updateList) => delete_batch_Wparkextension(obj, updateList);
			_refresh = refresh_Wparkextension;
			_reload = reload_Wparkextension;
			_get_id_from_batch = get_id_from_batch_Wparkextension;
			_reload_from_batch = reload_Wparkextension_from_batch;
			_reload_batch = (updateResult) => reload_batch_Wparkextension(updateResult);
		}
		public Wparkextension()
		{
			InitLazyReaders();
		}
		internal Wparkextension(WparkextensionSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}
		/// <summary>
		/// Builds the native record from original_data first, then wraps the returned handle
		/// through the handle constructor.
		/// </summary>
		internal Wparkextension(ParamListHolder original_data) : this(construct_Wparkextension(original_data))
		{
		}


		/// <summary>
		/// When the returned handle is invalid, WbaseSafeHandle.remove_active() is called and null
		/// is returned instead of a Wdn, so callers reading fkiddn must expect null for a record
		/// with no linked directory number.
		/// </summary>
		private Wdn _fkiddn__initor()
		{
			var _fkiddn__nativePtr = get_Wparkextension_fkiddn(Ptr);
			if (_fkiddn__nativePtr.IsInvalid)
				WbaseSafeHandle.remove_active();
			if (_fkiddn__nativePtr.IsInvalid)
				return null;
			else
				return new Wdn(_fkiddn__nativePtr);
		}
		/// <summary>
		/// A null value is sent as Wbase.InvalidHandleValue rather than a handle.
		/// </summary>
		void _fkiddn__saver(Wdn value)
		{
			set_Wparkextension_fkiddn(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
		}
		private void InitLazyReaders()
		{
		}

		/// <summary>
		/// The flag stops a nested save() on this same object from running while one is in
		/// progress; the finally block restores the earlier value even if the saver throws, so a
		/// failed save does not leave later saves disabled.
		/// </summary>
		internal override void save()
		{
			var recursion_protect = update_recursion_protect;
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
				update_recursion_protect = recursion_protect;
			}
		}

		/// <summary>
		/// Same re-entry guard as save(), applied to reset; disposeAll is handed unchanged to the
		/// lazy holder.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			var recursion_protect = reset_recursion_protect;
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
				reset_recursion_protect = recursion_protect;
			}
		}
		/// <summary>
		/// Only a directory number that was loaded or assigned is pushed into the batch; an
		/// untouched one is skipped, so saving does not force a native fetch of it.
		/// </summary>
		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
			if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
				fkiddn.apply_changes(update);
		}
		/// <summary>
		/// Reads fkiddn without checking whether it was loaded, so deleting loads the directory
		/// number if needed and queues its deletion in the same batch.
		/// </summary>
		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
		{

			fkiddn.apply_delete(update);

		}
		/// <summary>
		/// Compares the underlying directory numbers through INativeDN; a null other passes null to
		/// Wdn.Equals.
		/// </summary>
		public bool Equals(DN other)
		{
			return (((INativeDN)this).fkiddn).Equals(((INativeDN)other)?.fkiddn);
		}



		/// <summary>
		/// This property and the ones below forward to fkiddn, so reading or writing any of them
		/// changes the directory number's state, not a field of this object.
		/// </summary>
		public string AddressNumberOrData0 { get { return fkiddn.AddressNumberOrData0; } set { fkiddn.AddressNumberOrData0 = value; } }
		public string AddressNumberOrData1 { get { return fkiddn.AddressNumberOrData1; } set { fkiddn.AddressNumberOrData1 = value; } }
		public string AddressNumberOrData2 { get { return fkiddn.AddressNumberOrData2; } set { fkiddn.AddressNumberOrData2 = value; } }
		public string AddressNumberOrData3 { get { return fkiddn.AddressNumberOrData3; } set { fkiddn.AddressNumberOrData3 = value; } }
		public string AddressNumberOrData4 { get { return fkiddn.AddressNumberOrData4; } set { fkiddn.AddressNumberOrData4 = value; } }
		public string AddressNumberOrData5 { get { return fkiddn.AddressNumberOrData5; } set { fkiddn.AddressNumberOrData5 = value; } }
		public string AddressNumberOrData6 { get { return fkiddn.AddressNumberOrData6; } set { fkiddn.AddressNumberOrData6 = value; } }
		public string AddressNumberOrData7 { get { return fkiddn.AddressNumberOrData7; } set { fkiddn.AddressNumberOrData7 = value; } }
		public string AddressNumberOrData8 { get { return fkiddn.AddressNumberOrData8; } set { fkiddn.AddressNumberOrData8 = value; } }
		public string AddressNumberOrData9 { get { return fkiddn.AddressNumberOrData9; } set { fkiddn.AddressNumberOrData9 = value; } }
		public string ContactImage { get { return fkiddn.ContactImage; } set { fkiddn.ContactImage = value; } }
		public GroupMember[] GroupMembership { get { return fkiddn.GroupMembership; } set { fkiddn.GroupMembership = value; } }
		public Group[] Groups { get { return fkiddn.Groups; } set { fkiddn.Groups = value; } }
		public bool IsRegistered { get { return fkiddn.IsRegistered; } }
		public string Number { get { return fkiddn.Number; } set { fkiddn.Number = value; } }
		public VMBInformation VoiceMailBox { get { return fkiddn.VoiceMailBox; } set { fkiddn.VoiceMailBox = value; } }
		public Schedule Hours { get { return fkiddn.Hours; } set { fkiddn.Hours = value; } }
		public RuleHoursType CalendarHoursType { get { return fkiddn.CalendarHoursType; } set { fkiddn.CalendarHoursType = value; } }
		public RuleHours CalendarHours { get { return fkiddn.CalendarHours; } set { fkiddn.CalendarHours = value; } }
		/// <summary>
		/// Explicit INativeDN member returns the directory number's own INativeDN.fkiddn, not
		/// fkiddn itself; PhoneBookEntries reads through that same path.
		/// </summary>
		Wdn INativeDN.fkiddn { get { return ((INativeDN)fkiddn).fkiddn; } }
		public PhoneBookEntry[] PhoneBookEntries { get { return ((INativeDN)fkiddn).fkiddn.PhoneBookEntries; } }
		/// <summary>
		/// Calls GetProperties on every read, so each access goes through to the directory number
		/// again.
		/// </summary>
		public DNProperty[] Properties { get { return GetProperties(); } }
		public QueueAgent[] QueueMembership { get { return fkiddn.QueueMembership; } }
		public ExternalLineRule[] InOfficeInboundReferences { get { return fkiddn.InOfficeInboundReferences; } }
		public ExternalLineRule[] OutOfOfficeInboundReferences { get { return fkiddn.OutOfOfficeInboundReferences; } }
		public ExternalLineRule[] HolidayInboundReferences { get { return fkiddn.HolidayInboundReferences; } }
		public HolidaysHandling HolidaysActivity { get { return fkiddn.HolidaysActivity; } set { fkiddn.HolidaysActivity = value; } }
		public bool DialCodePrefix { get { return fkiddn.DialCodePrefix; } set { fkiddn.DialCodePrefix = value; } }
		public string SendTo { get { return fkiddn.SendTo; } set { fkiddn.SendTo = value; } }
		public bool RemovePrefixOnDelivery { get { return fkiddn.RemovePrefixOnDelivery; } set { fkiddn.RemovePrefixOnDelivery = value; } }
		public bool SystemDN { get { return fkiddn.SystemDN; } }

		#region extension conception static methods
		/// <summary>
		/// Builds an unsaved record: a native object from a null parameter list, a new directory
		/// number named dnName, and a back link from that directory number as a one-element list
		/// holding this record; nothing reaches storage until Save.
		/// </summary>
		internal static Wparkextension CreateNew(string dnName)
		{
			var dn = new Wparkextension((ParamListHolder)null);
			dn.fkiddn = Wdn.CreateNew(dnName);
			dn.fkiddn.list_parkextension_fkiddn = new[] { dn };
			return dn;
		}



		#endregion extension conception static methods

		#region extension conception public/internal methods 
		/// <summary>
		/// Short-circuits: ID 0 returns false with no native calls, and this record is refreshed
		/// only if the directory number's batch refresh returned true.
		/// </summary>
		public bool Refresh()
		{
			return ID != 0 && fkiddn.refreshBatch() && refresh();
		}
		/// <summary>
		/// The batch label uses format slots out of order, type name then hash code then Number,
		/// giving e.g. "Save Wparkextension.12345 - '700'"; reading Number here loads fkiddn. After
		/// Commit the result reloads this object, and both the result and the updater are disposed
		/// by the using blocks.
		/// </summary>
		public void Save()
		{
			using (var update = new PhoneSystem.WBatchUpdater(String.Format("Save {2}.{0} - '{1}'", GetHashCode(), Number, GetType().Name)))
			{
				update.apply_changes(new Wbase[] { this });
				using (var updateResult = update.Commit())
				{
					updateResult.ReloadFromBatch(this);
				}
			}
		}
		/// <summary>
		/// DeleteBatch does all the work; the empty using body exists only to dispose the returned
		/// result.
		/// </summary>
		public void Delete()
		{
			using (var updateResult = PhoneSystem.WBatchUpdater.DeleteBatch(this, new Wbase[] { this }))
			{

			}
		}

		public PhoneBookEntry CreatePhoneBookEntry()
		{
			return fkiddn.CreatePhoneBookEntry();
		}

		public bool DeleteProperty(string name)
		{
			return fkiddn.DeleteProperty(name);
		}

		/// <summary>
		/// The default 0xFFFFFFFF is uint.MaxValue; the value is passed unchanged to the directory
		/// number's search.
		/// </summary>
		public PhoneBookEntry[] FindContacts(string number, uint min_len = 0xFFFFFFFF)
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

		public bool SetProperty(string name, string value)
		{
			return fkiddn.SetProperty(name, value);
		}

		public bool SetProperty(string name, string value, PropertyType type, string desc)
		{
			return fkiddn.SetProperty(name, value, type, desc);
		}
		#endregion extension conception public/internal methods 

		/// <summary>
		/// Appends Number to the base text, so calling ToString can load the directory number.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + ": " + Number;
		}

		/// <summary>
		/// Puts the given directory number straight into the lazy holder, so a later read of fkiddn
		/// returns it without a native fetch; returns this so the call can be chained.
		/// </summary>
		public ParkExtension CatchData(Wdn dn)
		{
			_fkiddn.Value = dn;
			return this;
		}

		public bool ResetPrimaryGroup(Group g)
		{
			return fkiddn.ResetPrimaryGroup(g);
		}

		/// <summary>
		/// The routing and prompt properties below forward to fkiddn in the same way, one pair per
		/// time period.
		/// </summary>
		public DestinationStruct HolidaysRoute { get { return fkiddn.HolidaysRoute; } set { fkiddn.HolidaysRoute = value; } }
		public DestinationStruct OutOfOfficeHoursRoute { get { return fkiddn.OutOfOfficeHoursRoute; } set { fkiddn.OutOfOfficeHoursRoute = value; } }
		public DestinationStruct BreakTimeRoute { get { return fkiddn.BreakTimeRoute; } set { fkiddn.BreakTimeRoute = value; } }
		public DestinationStruct OfficeHoursRoute { get { return fkiddn.OfficeHoursRoute; } set { fkiddn.OfficeHoursRoute = value; } }
		public string HolidaysRoutePrompt { get { return fkiddn.HolidaysRoutePrompt; } set { fkiddn.HolidaysRoutePrompt = value; } }
		public bool HolidaysRoutePromptEnabled { get { return fkiddn.HolidaysRoutePromptEnabled; } set { fkiddn.HolidaysRoutePromptEnabled = value; } }
		public string OutOfOfficeHoursRoutePrompt { get { return fkiddn.OutOfOfficeHoursRoutePrompt; } set { fkiddn.OutOfOfficeHoursRoutePrompt = value; } }
		public bool OutOfOfficeHoursRoutePromptEnabled { get { return fkiddn.OutOfOfficeHoursRoutePromptEnabled; } set { fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; } }
		public string BreakTimeRoutePrompt { get { return fkiddn.BreakTimeRoutePrompt; } set { fkiddn.BreakTimeRoutePrompt = value; } }
		public bool BreakTimeRoutePromptEnabled { get { return fkiddn.BreakTimeRoutePromptEnabled; } set { fkiddn.BreakTimeRoutePromptEnabled = value; } }
		public string OfficeHoursRoutePrompt { get { return fkiddn.OfficeHoursRoutePrompt; } set { fkiddn.OfficeHoursRoutePrompt = value; } }
		public bool OfficeHoursRoutePromptEnabled { get { return fkiddn.OfficeHoursRoutePromptEnabled; } set { fkiddn.OfficeHoursRoutePromptEnabled = value; } }
	}
}
