/*
 * The extension record: a DN that belongs to a user, with the user's first and last name and the
 * forwarding profiles that route the user's calls. Built like the other DN wrappers: the native
 * entry points are handed to WbaseT in the static constructor, the owning Wdn sits in the _fkiddn
 * slot, and every DN member forwards to it. Save and Delete run one batch that also carries the
 * DN and the forwarding profiles.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Implements INativeDN so that Equals(DN) can cast another DN to INativeDN and compare owning
    /// Wdn objects. CatchData is its ISnapshotBuilder&lt;Extension, Wdn&gt; member.
    /// </summary>
    internal class Wextension : WbaseT<Wextension>, Extension, INativeDN, ISnapshotBuilder<Extension, Wdn>
    {
        /// <summary>
        /// The owning DN. It is read from the native record on first access through
        /// _fkiddn__initor, or set by the fkiddn setter, CreateNew or CatchData. save passes
        /// _fkiddn__saver to SaveNoReset so the link can be written back.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;
        /// <summary>
        /// The cached forwarding profiles, loaded on first read. Once the list has been replaced,
        /// after_batch_upsert compares it with the stored profiles to decide what to delete and
        /// what to save.
        /// </summary>
        private LazyEx<Wfwdprofile[]> _list_fwdprofile_fkidextension;

        /// <summary>
        /// Every native entry point here uses the Cdecl convention. The first thirteen are handed
        /// to the base class in the static constructor; the rest back the properties of this class.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WextensionSafeHandle construct_Wextension(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern WextensionSafeHandle construct_Wextension_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wextension_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void ReleaseArray_Wextension(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void destruct_Wextension(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_Wextension_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool save_batch_Wextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool delete_batch_Wextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool refresh_Wextension(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wextension(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_batch_Wextension(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_id_from_batch_Wextension(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern bool reload_Wextension_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /// <summary>
        /// Returns an invalid handle when the record has no DN, which _fkiddn__initor checks before
        /// wrapping it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern Wdn.WdnSafeHandle get_Wextension_fkiddn(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wextension_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        /// <summary>
        /// String getters return a pointer and a byte count in sz, which the properties pass to
        /// StringTOUTFExtention.fromUTF8. The matching setters marshal the managed string as UTF-8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wextension_firstname(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wextension_firstname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern int get_Wextension_srtpmode(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wextension_srtpmode(Wbase.WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr get_Wextension_lastname(Wbase.WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] private static extern void set_Wextension_lastname(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        /// <summary>
        /// A typed handle, so construct_Wextension and construct_Wextension_by_ID can return a
        /// handle the base class knows. The interop marshaller creates handles for return values
        /// through the parameterless constructor, and it may be private.
        /// </summary>
        internal class WextensionSafeHandle : WbaseT<Wextension>.TWbaseSafeHandle
        {
            private WextensionSafeHandle()
            {
            }

            private WextensionSafeHandle(IntPtr ptr)
                : base(ptr)
            {
            }
        }

        /// <summary>
        /// Puts the native functions into the base class's delegate slots, through which the base
        /// class constructs, loads, refreshes, batches and reloads extension records.
        /// </summary>
        static Wextension()
        {
            _construct = construct_Wextension;
            _construct_by_ID = construct_Wextension_by_ID;
            _get_all = get_Wextension_all;
            _release_ptr_array = ReleaseArray_Wextension;
            _destruct = destruct_Wextension;
            _get_ID = get_Wextension_ID;
            _save_batch = save_batch_Wextension;
            _delete_batch = delete_batch_Wextension;
            _refresh = refresh_Wextension;
            _reload = reload_Wextension;
            _get_id_from_batch = get_id_from_batch_Wextension;
            _reload_from_batch = reload_Wextension_from_batch;
            _reload_batch = reload_batch_Wextension;
        }

        /// <summary>
        /// Every constructor ends in InitLazyReaders; the ParamListHolder overload reaches it by
        /// chaining to the handle constructor.
        /// </summary>
        public Wextension() : base() { InitLazyReaders(); }
        internal Wextension(WextensionSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
        /// <summary>
        /// CreateNew passes a null list here; the handle that construct_Wextension returns is
        /// wrapped as is.
        /// </summary>
        internal Wextension(ParamListHolder original_data) : this(construct_Wextension(original_data)) { }

        /// <summary>
        /// Creates empty lazy slots. It has to run before any property reads them; reset later
        /// clears these same slots rather than replacing them.
        /// </summary>
        private void InitLazyReaders()
        {
            _fkiddn = new LazyEx<Wdn>();
            _list_fwdprofile_fkidextension = new LazyEx<Wfwdprofile[]>();
        }

        /// <summary>
        /// The getter loads the DN once and then serves the cached Wdn. The setter only replaces
        /// the cached value; the native link is written by _fkiddn__saver when save runs.
        /// </summary>
        public Wdn fkiddn
        {
            get { return _fkiddn.getValue(_fkiddn__initor); }
            set { _fkiddn.Value = value; }
        }

        /// <summary>
        /// An invalid handle means the record has no DN. In that case remove_active is called on
        /// WbaseSafeHandle, no Wdn is built, and null is returned.
        /// </summary>
        private Wdn _fkiddn__initor()
        {
            var handle = get_Wextension_fkiddn(Ptr);
            if (handle.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
                return null;
            }
            return new Wdn(handle);
        }

        /// <summary>
        /// A null DN is written as InvalidHandleValue, which clears the native link instead of
        /// leaving the old one in place.
        /// </summary>
        private void _fkiddn__saver(Wdn value)
        {
            set_Wextension_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Not cached: each read fetches and decodes the native value again, and each write goes
        /// straight to the native object, unlike fkiddn and FwdProfiles.
        /// </summary>
        public string FirstName
        {
            get { int sz; return StringTOUTFExtention.fromUTF8(get_Wextension_firstname(Ptr, out sz), sz); }
            set { set_Wextension_firstname(Ptr, value); }
        }

        public string LastName
        {
            get { int sz; return StringTOUTFExtention.fromUTF8(get_Wextension_lastname(Ptr, out sz), sz); }
            set { set_Wextension_lastname(Ptr, value); }
        }

        /// <summary>
        /// The native integer is cast to the enum unchecked, so a value outside SRTPModeType's
        /// members still comes through as that number.
        /// </summary>
        public SRTPModeType SRTPMode
        {
            get { return (SRTPModeType)get_Wextension_srtpmode(Ptr); }
            set { set_Wextension_srtpmode(Ptr, (int)value); }
        }

        /// <summary>
        /// The forwarding profiles of this extension. A new array takes effect on Save: profiles
        /// left out of it are deleted, the others saved.
        /// </summary>
        public FwdProfile[] FwdProfiles
        {
            // The first read queries the stored profiles of this extension; later reads return the
            // same array until reset or a new array is set.
            get { return _list_fwdprofile_fkidextension.getValue(() => Wfwdprofile.get_by_fkidextension(this)); }
            // Each element must be a Wfwdprofile, or Cast throws InvalidCastException. Null stays
            // null, and after_batch_upsert treats it as an empty list, which deletes every stored
            // profile on Save.
            set { _list_fwdprofile_fkidextension.Value = value?.Cast<Wfwdprofile>().ToArray(); }
        }

        /// <summary>
        /// Builds the profile linked to this extension and sets a new, longer array through
        /// FwdProfiles so that the list counts as changed. For example, 2 loaded profiles become 3,
        /// and the new one is stored on the next Save.
        /// </summary>
        public FwdProfile AddCustomFwdProfile(string name, RoutingType type)
        {
            var profile = Wfwdprofile.CreateNew(this, name, type);
            FwdProfiles = FwdProfiles.Append(profile).ToArray();
            return profile;
        }

        public ExtensionRule CreateForwardingRule() => Wextensionforward.CreateNew(this);

        public PhoneDevice CreatePhoneDevice() => Wextdevice.CreateNew(this);

        /// <summary>
        /// Builds an unsaved extension together with a new DN of the given name. The DN's extension
        /// list is set to this one wrapper, so the DN and the extension refer to each other before
        /// the first Save. Both names start as empty strings.
        /// </summary>
        internal static Wextension CreateNew(string dnName)
        {
            var wextension = new Wextension((ParamListHolder)null)
            {
                fkiddn = Wdn.CreateNew(dnName)
            };
            wextension.fkiddn.list_extension_fkiddn = new Wextension[] { wextension };
            wextension.FirstName = "";
            wextension.LastName = "";
            return wextension;
        }

        /// <summary>
        /// Attaches an already loaded Wdn without a native read, so a later fkiddn access returns
        /// it directly.
        /// </summary>
        public Extension CatchData(Wdn dn)
        {
            _fkiddn.Value = dn;
            return this;
        }

        /// <summary>
        /// Only the DN link is written here; names and SRTP mode already reached the native object
        /// in their setters. update_recursion_protect stops re-entry while this save is running.
        /// The finally block restores the earlier flag value even when the saver throws.
        /// </summary>
        internal override void save()
        {
            bool update_recursion_protect_old = update_recursion_protect;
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
                update_recursion_protect = update_recursion_protect_old;
            }
        }

        /// <summary>
        /// Drops both cached values, so the next read of fkiddn or FwdProfiles goes back to the
        /// native record. The guard and finally follow the same pattern as save.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool reset_recursion_protect_old = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkiddn.Reset(disposeAll);
                    _list_fwdprofile_fkidextension.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = reset_recursion_protect_old;
            }
        }

        /// <summary>
        /// Only a DN that has been read or set is put into the batch; an untouched DN is not loaded
        /// just for this check.
        /// </summary>
        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
                fkiddn.apply_changes(update);
        }

        /// <summary>
        /// Does nothing unless FwdProfiles was replaced. Example: stored profiles have IDs 4, 7 and
        /// 9, and the new array holds profile 4 and a new one. Then 7 and 9 are queued for
        /// deletion, and 4 and the new profile are saved.
        /// </summary>
        internal override void after_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            if (!_list_fwdprofile_fkidextension.IsValueChanged)
                return;
            var kept = _list_fwdprofile_fkidextension.Value ?? Array.Empty<Wfwdprofile>();
            // The stored list comes from a fresh native query, not from the cached array, so
            // profiles that were never loaded are compared too.
            update.apply_delete(Wfwdprofile.get_by_fkidextension(this).Where(x => !kept.Any(k => k.ID == x.ID)).ToArray());
            update.apply_changes(kept);
        }

        internal override void before_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            // Queues every stored profile of this extension, queried afresh, so none is left
            // pointing at a deleted extension.
            update.apply_delete(Wfwdprofile.get_by_fkidextension(this));
        }

        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            // The DN is deleted after the extension record. Reading fkiddn here loads it if it was
            // not loaded yet.
            fkiddn.apply_delete(update);
        }

        public bool Equals(DN other)
        {
            // Compares the owning Wdn objects. A null other yields a null DN to compare against; a
            // DN that is not an INativeDN makes the cast throw InvalidCastException.
            return fkiddn.Equals(((INativeDN)other)?.fkiddn);
        }

        public bool Refresh()
        {
            // Returns false for an unsaved record (ID 0). The DN is refreshed first, and the
            // extension's own refresh is skipped if that fails.
            return ID != 0 && fkiddn.refreshBatch() && refresh();
        }

        public void Save()
        {
            // The batch name combines type, hash code and number, for example "Save
            // Wextension.12345 - '101'", where Number is read from the DN.
            using var batch = new PhoneSystem.WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'");
            // Queuing this object also lets the before and after hooks above add the DN and the
            // forwarding profiles to the same batch.
            batch.apply_changes(this);
            using var result = batch.Commit();
            // Reloads this wrapper from the batch result, so a newly inserted record picks up what
            // the store wrote. The result is disposed before the batch because using declarations
            // end in reverse order.
            result.ReloadFromBatch<Wextension>(this);
        }

        public void Delete()
        {
            // This object is both the owner, which names the batch, and the one object queued for
            // deletion. The delete hooks add the profiles and the DN; the committed result is
            // disposed unread.
            using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this))
            {
            }
        }

        public override string ToString()
        {
            // Reads Number from the DN, so building the text loads fkiddn.
            return base.ToString() + ": " + Number;
        }

        /// <summary>
        /// From here on, every DN member reads or writes the owning Wdn. Because the access loads
        /// fkiddn, Save then puts the DN into its batch through before_batch_upsert.
        /// </summary>
        public string AddressNumberOrData0
        {
            get => fkiddn.AddressNumberOrData0;
            set => fkiddn.AddressNumberOrData0 = value;
        }

        public string AddressNumberOrData1
        {
            get => fkiddn.AddressNumberOrData1;
            set => fkiddn.AddressNumberOrData1 = value;
        }

        public string AddressNumberOrData2
        {
            get => fkiddn.AddressNumberOrData2;
            set => fkiddn.AddressNumberOrData2 = value;
        }

        public string AddressNumberOrData3
        {
            get => fkiddn.AddressNumberOrData3;
            set => fkiddn.AddressNumberOrData3 = value;
        }

        public string AddressNumberOrData4
        {
            get => fkiddn.AddressNumberOrData4;
            set => fkiddn.AddressNumberOrData4 = value;
        }

        public string AddressNumberOrData5
        {
            get => fkiddn.AddressNumberOrData5;
            set => fkiddn.AddressNumberOrData5 = value;
        }

        public string AddressNumberOrData6
        {
            get => fkiddn.AddressNumberOrData6;
            set => fkiddn.AddressNumberOrData6 = value;
        }

        public string AddressNumberOrData7
        {
            get => fkiddn.AddressNumberOrData7;
            set => fkiddn.AddressNumberOrData7 = value;
        }

        public string AddressNumberOrData8
        {
            get => fkiddn.AddressNumberOrData8;
            set => fkiddn.AddressNumberOrData8 = value;
        }

        public string AddressNumberOrData9
        {
            get => fkiddn.AddressNumberOrData9;
            set => fkiddn.AddressNumberOrData9 = value;
        }

        public DestinationStruct BreakTimeRoute
        {
            get => fkiddn.BreakTimeRoute;
            set => fkiddn.BreakTimeRoute = value;
        }

        public string BreakTimeRoutePrompt
        {
            get => fkiddn.BreakTimeRoutePrompt;
            set => fkiddn.BreakTimeRoutePrompt = value;
        }

        public bool BreakTimeRoutePromptEnabled
        {
            get => fkiddn.BreakTimeRoutePromptEnabled;
            set => fkiddn.BreakTimeRoutePromptEnabled = value;
        }

        public string ContactImage
        {
            get => fkiddn.ContactImage;
            set => fkiddn.ContactImage = value;
        }

        public bool DialCodePrefix
        {
            get => fkiddn.DialCodePrefix;
            set => fkiddn.DialCodePrefix = value;
        }

        public GroupMember[] GroupMembership
        {
            get => fkiddn.GroupMembership;
            set => fkiddn.GroupMembership = value;
        }

        public Group[] Groups
        {
            get => fkiddn.Groups;
            set => fkiddn.Groups = value;
        }

        /// <summary>
        /// The read-only members have no setter because the DN gives only read access to them.
        /// </summary>
        public ExternalLineRule[] HolidayInboundReferences => fkiddn.HolidayInboundReferences;

        public DestinationStruct HolidaysRoute
        {
            get => fkiddn.HolidaysRoute;
            set => fkiddn.HolidaysRoute = value;
        }

        public string HolidaysRoutePrompt
        {
            get => fkiddn.HolidaysRoutePrompt;
            set => fkiddn.HolidaysRoutePrompt = value;
        }

        public bool HolidaysRoutePromptEnabled
        {
            get => fkiddn.HolidaysRoutePromptEnabled;
            set => fkiddn.HolidaysRoutePromptEnabled = value;
        }

        public ExternalLineRule[] InOfficeInboundReferences => fkiddn.InOfficeInboundReferences;

        public bool IsRegistered => fkiddn.IsRegistered;

        public string Number
        {
            get => fkiddn.Number;
            set => fkiddn.Number = value;
        }

        public DestinationStruct OfficeHoursRoute
        {
            get => fkiddn.OfficeHoursRoute;
            set => fkiddn.OfficeHoursRoute = value;
        }

        public string OfficeHoursRoutePrompt
        {
            get => fkiddn.OfficeHoursRoutePrompt;
            set => fkiddn.OfficeHoursRoutePrompt = value;
        }

        public bool OfficeHoursRoutePromptEnabled
        {
            get => fkiddn.OfficeHoursRoutePromptEnabled;
            set => fkiddn.OfficeHoursRoutePromptEnabled = value;
        }

        public DestinationStruct OutOfOfficeHoursRoute
        {
            get => fkiddn.OutOfOfficeHoursRoute;
            set => fkiddn.OutOfOfficeHoursRoute = value;
        }

        public string OutOfOfficeHoursRoutePrompt
        {
            get => fkiddn.OutOfOfficeHoursRoutePrompt;
            set => fkiddn.OutOfOfficeHoursRoutePrompt = value;
        }

        public bool OutOfOfficeHoursRoutePromptEnabled
        {
            get => fkiddn.OutOfOfficeHoursRoutePromptEnabled;
            set => fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
        }

        public ExternalLineRule[] OutOfOfficeInboundReferences => fkiddn.OutOfOfficeInboundReferences;

        public PhoneBookEntry[] PhoneBookEntries => fkiddn.PhoneBookEntries;

        public DNProperty[] Properties => fkiddn.Properties;

        public QueueAgent[] QueueMembership => fkiddn.QueueMembership;

        public bool RemovePrefixOnDelivery
        {
            get => fkiddn.RemovePrefixOnDelivery;
            set => fkiddn.RemovePrefixOnDelivery = value;
        }

        public string SendTo
        {
            get => fkiddn.SendTo;
            set => fkiddn.SendTo = value;
        }

        public bool SystemDN => fkiddn.SystemDN;

        public VMBInformation VoiceMailBox
        {
            get => fkiddn.VoiceMailBox;
            set => fkiddn.VoiceMailBox = value;
        }

        /// <summary>
        /// Methods forward to the DN too, so properties, phone book entries and registrations
        /// belong to the DN record; the extension keeps none of this itself.
        /// </summary>
        public PhoneBookEntry CreatePhoneBookEntry() => fkiddn.CreatePhoneBookEntry();
        public bool DeleteProperty(string name) => fkiddn.DeleteProperty(name);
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
        /// <summary>
        /// The schedule and calendar settings are likewise stored on the DN, not on the extension
        /// record.
        /// </summary>
        public Schedule Hours
        {
            get => fkiddn.Hours;
            set => fkiddn.Hours = value;
        }

        public RuleHoursType CalendarHoursType
        {
            get => fkiddn.CalendarHoursType;
            set => fkiddn.CalendarHoursType = value;
        }

        public RuleHours CalendarHours
        {
            get => fkiddn.CalendarHours;
            set => fkiddn.CalendarHours = value;
        }

        public HolidaysHandling HolidaysActivity
        {
            get => fkiddn.HolidaysActivity;
            set => fkiddn.HolidaysActivity = value;
        }

    }
}
