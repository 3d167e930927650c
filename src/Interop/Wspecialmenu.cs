/*
 * Wraps a native special-menu record and routes every directory-number member to the Wdn record it
 * owns, held in a lazily loaded field. The static constructor hands the native entry points to the
 * generic base, which uses them for construction, lookup, batch save, delete and reload. The DN
 * getter and setter natives are called only from this class's lazy reader and saver. Saving runs
 * through a batch updater, and deleting a menu always adds its DN to the same delete batch. Save
 * and reset return early when re-entered and restore their guard flag afterwards.
 */
using System;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration.Interop
{
	/// <summary>
	/// Implements SpecialMenu and INativeDN by forwarding to fkiddn. It implements ISnapshotBuilder
	/// through CatchData, which takes an already loaded Wdn.
	/// </summary>
	internal class Wspecialmenu : WbaseT<Wspecialmenu>, SpecialMenu, INativeDN, ISnapshotBuilder<SpecialMenu, Wdn>
	{
		/// <summary>
		/// Holds the owned DN. Reading fkiddn loads it from native code on first access, and the
		/// fkiddn setter or CatchData replace it. The shown path that writes it back to native code
		/// is save, through _fkiddn__saver.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WspecialmenuSafeHandle construct_Wspecialmenu(ParamListHolder original_data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern WspecialmenuSafeHandle construct_Wspecialmenu_by_ID(int ID);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wspecialmenu_all(out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void ReleaseArray_Wspecialmenu(IntPtr add);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void destruct_Wspecialmenu(IntPtr obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_Wspecialmenu_ID(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool save_batch_Wspecialmenu(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool delete_batch_Wspecialmenu(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool refresh_Wspecialmenu(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_Wspecialmenu(Wbase.WbaseSafeHandle obj, int id);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_batch_Wspecialmenu(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern int get_id_from_batch_Wspecialmenu(ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern bool reload_Wspecialmenu_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern Wdn.WdnSafeHandle get_Wspecialmenu_fkiddn(Wbase.WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern void
			set_Wspecialmenu_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		static extern IntPtr get_Wspecialmenu_by_fkiddn(int ID, out int sz);

		/// <summary>
		/// Stores the native functions in the delegates the generic base calls, so the base's batch
		/// save, delete, refresh and reload act on special-menu records.
		/// </summary>
		static Wspecialmenu()
		{
			_construct = construct_Wspecialmenu;
			_construct_by_ID = construct_Wspecialmenu_by_ID;
			_get_all = get_Wspecialmenu_all;
			_release_ptr_array = ReleaseArray_Wspecialmenu;
			_destruct = destruct_Wspecialmenu;
			_get_ID = get_Wspecialmenu_ID;
			_save_batch = save_batch_Wspecialmenu;
			_delete_batch = delete_batch_Wspecialmenu;
			_refresh = refresh_Wspecialmenu;
			_reload = reload_Wspecialmenu;
			_get_id_from_batch = get_id_from_batch_Wspecialmenu;
			_reload_from_batch = reload_Wspecialmenu_from_batch;
			_reload_batch = reload_batch_Wspecialmenu;
		}

		public Wspecialmenu()
		{
			InitLazyReaders();
		}

		internal Wspecialmenu(WspecialmenuSafeHandle nativeObjPtr) : base(nativeObjPtr)
		{
			InitLazyReaders();
		}

		/// <summary>
		/// CreateNew passes null here before it attaches a new DN.
		/// </summary>
		internal Wspecialmenu(ParamListHolder original_data) : this(construct_Wspecialmenu(original_data))
		{
		}

		internal Wdn
		fkiddn
		{
			get	{ return _fkiddn.getValue(_fkiddn__initor); }
			set	{ _fkiddn.Value = value; }
		}


		/// <summary>
		/// Finds every special menu whose DN has the given record's ID; a null argument queries
		/// with ID 0.
		/// </summary>
		internal static Wspecialmenu[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray((out int sz) => get_Wspecialmenu_by_fkiddn(data?.ID ?? 0, out sz));
		}

		/// <summary>
		/// Reads the DN handle from native code on first access. On an invalid handle it calls
		/// remove_active and yields null, and the DN proxies below would then throw
		/// NullReferenceException.
		/// </summary>
		Wdn _fkiddn__initor()
		{
			Wdn.WdnSafeHandle res = get_Wspecialmenu_fkiddn(Ptr);
			if (res.IsInvalid)
				Wbase.WbaseSafeHandle.remove_active();
			return res.IsInvalid ? null : new Wdn(res);
		}
		/// <summary>
		/// Writes the pending DN back, passing InvalidHandleValue to stand for a DN set to null.
		/// </summary>
		void _fkiddn__saver(Wdn value)
		{
			set_Wspecialmenu_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}
		void InitLazyReaders()
		{
		}

		/// <summary>
		/// Re-entry while a save is under way returns at once. The finally restores the previous
		/// flag rather than false, so an outer save that is still running keeps its guard.
		/// </summary>
		internal override void save()
		{
			bool old = update_recursion_protect;
			try
			{
				if (update_recursion_protect)
					return;
				update_recursion_protect = true;			
				_fkiddn.SaveNoReset(_fkiddn__saver);		
			}
			finally
			{
				update_recursion_protect = old;
			}
		}

		/// <summary>
		/// Uses the same guard pattern as save and passes disposeAll on to the lazy DN field.
		/// </summary>
		internal override void reset(bool disposeAll= false)
		{
			bool old = reset_recursion_protect;
			try
			{
				if (reset_recursion_protect)
					return;
				reset_recursion_protect = true;			
				_fkiddn.Reset(disposeAll);		
			}
			finally
			{
				reset_recursion_protect = old;
			}
		}


		/// <summary>
		/// Adds DN changes to the batch only when the DN was loaded or reassigned, so an untouched
		/// menu does not read its DN from native code just to save it.
		/// </summary>
		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
			if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
				fkiddn.apply_changes(update);
		}

		/// <summary>
		/// Deleting a menu always deletes its DN in the same batch; if the DN was never read, the
		/// getter loads it first.
		/// </summary>
		internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
		{
			fkiddn.apply_delete(update);
		}


		#region IOMSpecialMenu implementation


		#region DN proxy methods

		/// <summary>
		/// Two records are equal when their underlying Wdn records are equal. A null other passes
		/// null to Wdn.Equals, and a DN that is not an INativeDN throws InvalidCastException at the
		/// cast.
		/// </summary>
		public bool Equals(DN other)
		{
			return fkiddn.Equals(((INativeDN)other)?.fkiddn);
		}

		/// <summary>
		/// Each member in this region reads or writes the same member of the owned DN, so the
		/// values live on the Wdn record.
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
		/// The explicit implementation lets wrappers reach the owned Wdn, as Equals does for the
		/// other side.
		/// </summary>
		Wdn INativeDN.fkiddn { get { return fkiddn; } }


		#endregion


		#region IDN implementation

		public PhoneBookEntry[] PhoneBookEntries { get { return fkiddn.PhoneBookEntries; } }
		/// <summary>
		/// Reads the DN's properties through GetProperties, not through the DN's Properties member.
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

		#endregion

		/// <summary>
		/// Builds an unsaved menu with a new DN named dnName and links that DN back to this menu
		/// through list_specialmenu_fkiddn.
		/// </summary>
		internal static Wspecialmenu CreateNew(string dnName)
		{
			var result = new Wspecialmenu((ParamListHolder) null);
			result.fkiddn = Wdn.CreateNew(dnName);
			result.fkiddn.list_specialmenu_fkiddn = new[] {result};
			return result;
		}

		/// <summary>
		/// Returns false at once for ID 0. Otherwise it refreshes the DN first, and
		/// short-circuiting runs the menu's own refresh only if that succeeds.
		/// </summary>
		public bool Refresh()
		{
			return ID != 0 && fkiddn.refreshBatch() && refresh();
		}

		/// <summary>
		/// The batch name comes from ToString, which reads Number and may load the DN.
		/// apply_changes queues this menu, then Commit runs the batch and ReloadFromBatch copies
		/// the committed state back into this object.
		/// </summary>
		public void Save()
		{
			using (var updater = new PhoneSystem.WBatchUpdater($"Save {this}"))
			{
				updater.apply_changes(this);
				using (var result = updater.Commit())
				{
					result.ReloadFromBatch(this);
				}
			}
		}

		/// <summary>
		/// All the work happens inside DeleteBatch, which is given this menu and its DN; the empty
		/// block only disposes what it returns. Reading fkiddn here loads the DN if needed.
		/// </summary>
		public void Delete()
		{
			using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this, fkiddn))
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
		/// The default min_len of uint.MaxValue is passed on unchanged, so the DN's own handling of
		/// that value applies.
		/// </summary>
		public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue)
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

		/// <summary>
		/// Reads Number from the DN, so on a menu whose DN is not yet loaded this triggers the
		/// native DN read.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + ": "+Number;
		}
		#endregion

		/// <summary>
		/// Lets a snapshot builder attach an already loaded DN: the lazy field takes it as its
		/// value, as the fkiddn setter does. It returns the same object.
		/// </summary>
		public SpecialMenu CatchData(Wdn dn)
		{
			_fkiddn.Value = dn;
			return this;
		}

		public bool ResetPrimaryGroup(Group g)
		{
			return fkiddn.ResetPrimaryGroup(g);
		}


		#region HolidaysHandling implementation

		/// <summary>
		/// The route and prompt members of HolidaysHandling are also stored on the DN and only
		/// forwarded here.
		/// </summary>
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

		#region class WspecialmenuSafeHandle
		/// <summary>
		/// The private constructors serve the P/Invoke marshaller, which creates this handle type
		/// when a native function returns it.
		/// </summary>
		internal class WspecialmenuSafeHandle : TWbaseSafeHandle
		{
			private WspecialmenuSafeHandle() {}
			private WspecialmenuSafeHandle(IntPtr ptr) : base(ptr) {}
		}
		#endregion
	}
}
