/*
 * Wraps one native route-point record. Nearly every public member forwards to the linked
 * directory-number object (fkiddn). The script code is the exception: it is read and written
 * directly on the native record. The static constructor gives the generic base this type's native
 * entry points, so loading, saving, refreshing, reloading and deleting run through shared base
 * logic. The linked Wdn is held lazily: it is fetched on first use, written back in save(),
 * released in reset(), and added to the same batch before an upsert and after a delete.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wroutepoint : WbaseT<Wroutepoint>,
        RoutePoint, INativeDN, ISnapshotBuilder<RoutePoint, Wdn>
    {
        #region Public methods

        /// <summary>
        /// Compares the directory-number objects reached through INativeDN on both sides, so two
        /// wrappers are equal when Wdn.Equals says their linked numbers match. A null other passes
        /// null to that Equals.
        /// </summary>
        public bool Equals(DN other)
        {
            return ((INativeDN)this).fkiddn.Equals((object)((INativeDN)other)?.fkiddn);
        }

        #region Wrappers
        #region by fkiddn property - user as DN

        /// <summary>
        /// The ten address slots and the members below only forward to the linked Wdn. Touching any
        /// of them on a loaded wrapper goes through the fkiddn getter, which fetches the Wdn from
        /// native the first time.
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
        /// <summary>
        /// Read-only here, because the wrapper only exposes the Wdn's getter.
        /// </summary>
        public bool IsRegistered { get { return fkiddn.IsRegistered; } }
        public string Number { get { return fkiddn.Number; } set { fkiddn.Number = value; } }
        public VMBInformation VoiceMailBox { get { return fkiddn.VoiceMailBox; } set { fkiddn.VoiceMailBox = value; } }
        public Schedule Hours { get { return fkiddn.Hours; } set { fkiddn.Hours = value; } }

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
        /// Returns the linked Wdn's own INativeDN.fkiddn rather than this wrapper's lazy field.
        /// Code that goes through the interface therefore gets the same value from either object.
        /// </summary>
        Wdn INativeDN.fkiddn
        {
            get { return ((INativeDN)fkiddn).fkiddn; }
        }

        /// <summary>
        /// Reads through the Wdn's INativeDN view instead of calling fkiddn.PhoneBookEntries
        /// directly.
        /// </summary>
        public PhoneBookEntry[] PhoneBookEntries => ((INativeDN) fkiddn).fkiddn.PhoneBookEntries;

        /// <summary>
        /// Nothing is cached here: every read calls GetProperties, which asks the linked Wdn again.
        /// </summary>
        public DNProperty[] Properties
        {
            get { return GetProperties(); }
        }
        public QueueAgent[] QueueMembership => fkiddn.QueueMembership;

        public ExternalLineRule[] InOfficeInboundReferences
        {
            get { return fkiddn.InOfficeInboundReferences; }
        }

        public ExternalLineRule[] OutOfOfficeInboundReferences
        {
            get { return fkiddn.OutOfOfficeInboundReferences; }
        }

        public ExternalLineRule[] HolidayInboundReferences
        {
            get { return fkiddn.HolidayInboundReferences; }
        }
        /// <summary>
        /// Unlike the forwarding members, this value lives on the route-point record itself. Each
        /// get crosses into native and decodes UTF-8, and each set writes straight to the native
        /// object.
        /// </summary>
        public string ScriptCode
        {
            get { return scriptcode; }
            set
            {
                scriptcode = value;
            }
        }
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

        /// <summary>
        /// Read-only flag taken from the linked Wdn.
        /// </summary>
        public bool SystemDN => fkiddn.SystemDN;

        #endregion

        #endregion // Public Wrappers

        /// <summary>
        /// Builds an unsaved route point from a null parameter list and attaches a freshly created
        /// Wdn named dnName. The script is written through the native setter at once. Nothing is
        /// persisted until Save.
        /// </summary>
        internal static Wroutepoint CreateNew(string dnName, string script)
        {
            var v2 = new Wroutepoint((ParamListHolder)null)
            {
                fkiddn = Wdn.CreateNew(dnName),
                scriptcode = script
            };
            // Links the new Wdn back to its route point as a one-element list, so the number and
            // the route point refer to each other before the first save.
            v2.fkiddn.list_routepoint_fkiddn = new[] { v2 };
            return v2;
        }
        /// <summary>
        /// An ID of 0 means the record was never saved, so this returns false without calling
        /// native code. Otherwise the linked Wdn is refreshed first, and this record is refreshed
        /// only if that succeeds, because &amp;&amp; short-circuits.
        /// </summary>
        public bool Refresh()
        {
            return ID != 0 && (fkiddn.refreshBatch() && refresh());
        }
        public void Save()
        {
            // The batch label combines the type name, hash code and number. For example, hash 42
            // and number 800 give "Save Wroutepoint.42 - '800'".
            using (var batch = new PhoneSystem.WBatchUpdater(string.Format("Save {2}.{0} - '{1}'", GetHashCode(), Number, GetType().Name)))
            {
                batch.apply_changes(this);
                // The commit result is used to reload this object, so its state reflects what the
                // batch wrote. Both the result and the batch are disposed when the using blocks
                // end.
                using (var result = batch.Commit())
                {
                    result.ReloadFromBatch(this);
                }
            }
        }

        public void Delete()
        {
            // DeleteBatch does all the work, taking this record, its linked Wdn and this record
            // again as Wbase. The empty using body only makes sure the batch is disposed.
            using (var batch = PhoneSystem.WBatchUpdater.DeleteBatch(this, fkiddn, (Wbase)this))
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
        /// min_len defaults to uint.MaxValue and is passed through unchanged.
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
        /// <summary>
        /// Same lookup as the one-argument overload, with last_modified_value forwarded to the Wdn.
        /// </summary>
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
        /// Appending Number loads the linked Wdn if it has not been read yet.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + ": " + Number;
        }

        // Will return this itself and fill fkiddn property
        public RoutePoint CatchData(Wdn dn)
        {
            _fkiddn.Value = dn;
            return this;
        }

        public bool ResetPrimaryGroup(Group g)
        {
            return fkiddn.ResetPrimaryGroup(g);
        }

        /// <summary>
        /// Each schedule period has a route, a prompt and a prompt-enabled flag below, and all of
        /// them are stored on the linked Wdn.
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

        #region Native methods

        #region With-id constructor
        /// <summary>
        /// Every native entry point uses cdecl and lives in tcxpscom_native. CreateNew passes a
        /// null parameter list to this constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="construct_Wroutepoint")]
        private static extern WroutepointSafeHandle construct_Wroutepoint(ParamListHolder original_data);
        #endregion

        #region By-id load-method

        /// <summary>
        /// Loads one record by its ID and returns a handle that may be invalid.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="construct_Wroutepoint_by_ID")]
        private static extern WroutepointSafeHandle construct_Wroutepoint_by_ID(int ID);
        #endregion

        #region Load all

        /// <summary>
        /// Returns a pointer to an array of records, with the element count in sz.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="get_Wroutepoint_all")]
        private static extern System.IntPtr get_Wroutepoint_all(out int sz);

        #endregion

        #region Release array

        /// <summary>
        /// Registered below as the base's release routine for pointer arrays.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wroutepoint(System.IntPtr add);

        #endregion

        #region Destructor

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="destruct_Wroutepoint")]
        private static extern void destruct_Wroutepoint(System.IntPtr obj);

        #endregion

        #region Get id

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="get_Wroutepoint_ID")]
        private static extern int get_Wroutepoint_ID(WbaseSafeHandle obj);

        #endregion
        #region Mass-update method

        /// <summary>
        /// The save and delete entry points take this record and the batch's update list, and
        /// report success as bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="save_batch_Wroutepoint")]
        private static extern bool save_batch_Wroutepoint(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        #endregion

        #region Mass-delete method

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="delete_batch_Wroutepoint")]
        private static extern bool delete_batch_Wroutepoint(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        #endregion

        #region Refresh method

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="refresh_Wroutepoint")]
        private static extern bool refresh_Wroutepoint(WbaseSafeHandle obj);

        #endregion

        #region Reload method

        /// <summary>
        /// There are four reload variants: by ID, from a whole batch result, reading an ID out of a
        /// batch result, and reloading this object from a batch result. All are registered with the
        /// base.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="reload_Wroutepoint")]
        private static extern bool reload_Wroutepoint(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="reload_batch_Wroutepoint")]
        private static extern bool reload_batch_Wroutepoint(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="get_id_from_batch_Wroutepoint")]
        private static extern int get_id_from_batch_Wroutepoint(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="reload_Wroutepoint_from_batch")]
        private static extern bool reload_Wroutepoint_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        #endregion
        #region Reference get/set and method for fkiddn property

        /// <summary>
        /// The getter and setter move the native link between this record and its directory number.
        /// get_Wroutepoint_by_fkiddn returns every route point that uses a given DN ID, as a
        /// pointer plus count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="get_Wroutepoint_fkiddn")]
        private static extern Wdn.WdnSafeHandle get_Wroutepoint_fkiddn(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="set_Wroutepoint_fkiddn")]
        private static extern void set_Wroutepoint_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="get_Wroutepoint_by_fkiddn")]
        private static extern System.IntPtr get_Wroutepoint_by_fkiddn(int ID, out int sz);

        #endregion
        #region Property scriptcode

        /// <summary>
        /// The getter returns a raw pointer and a byte length, which scriptcode decodes with
        /// fromUTF8. The setter marshals the managed string as UTF-8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="get_Wroutepoint_scriptcode")]
        private static extern IntPtr get_Wroutepoint_scriptcode(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", EntryPoint = "set_Wroutepoint_scriptcode", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wroutepoint_scriptcode(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        #endregion
        #region Load-by-scriptcode method

        /// <summary>
        /// Lookups by script code: the first returns one handle, the second an array of matches
        /// with its count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint ="construct_Wroutepoint_by_scriptcode")]
        private static extern WroutepointSafeHandle construct_Wroutepoint_by_scriptcode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wroutepoint_by_scriptcode", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wroutepoint_by_scriptcode([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        #endregion

        #endregion

        #region Constructors and destructors
        /// <summary>
        /// Fills the static delegate slots used by the base, so its generic load, save, delete,
        /// refresh and reload logic calls this type's native functions.
        /// </summary>
        static Wroutepoint()
        {
            _construct = construct_Wroutepoint;
            _construct_by_ID = construct_Wroutepoint_by_ID;
            _get_all = get_Wroutepoint_all;
            _release_ptr_array = ReleaseArray_Wroutepoint;
            _destruct = destruct_Wroutepoint;
            _get_ID = get_Wroutepoint_ID;
            _save_batch = save_batch_Wroutepoint;
            _delete_batch = delete_batch_Wroutepoint;
            _refresh = refresh_Wroutepoint;
            _reload = reload_Wroutepoint;
            _get_id_from_batch = get_id_from_batch_Wroutepoint;
            _reload_from_batch = reload_Wroutepoint_from_batch;
            _reload_batch = reload_batch_Wroutepoint;
        }

        private void InitLazyReaders()
        {
        }

        public Wroutepoint()
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Wraps a handle that was already obtained from native code.
        /// </summary>
        internal Wroutepoint(WroutepointSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates a new native record from the parameter list, then wraps it through the handle
        /// constructor.
        /// </summary>
        internal Wroutepoint(ParamListHolder original_data)
            : this(construct_Wroutepoint(original_data))
        {
        }
        #endregion
        #region Reference get/set and method for fkiddn property
        /// <summary>
        /// The getter loads on demand through _fkiddn__initor. The setter only stores the value in
        /// the lazy holder; the native link is written later, when save() runs _fkiddn__saver.
        /// </summary>
        internal Wdn fkiddn { get { return _fkiddn.getValue(_fkiddn__initor); } set { _fkiddn.Value = value; } }
        internal LazyEx<Wdn> _fkiddn;
        /// <summary>
        /// Asks native code for the linked DN. An invalid handle calls
        /// WbaseSafeHandle.remove_active and yields null, so fkiddn can be null for a record with
        /// no linked number.
        /// </summary>
        private Wdn _fkiddn__initor()
        {
            var v = get_Wroutepoint_fkiddn(this.Ptr);
            if (v.IsInvalid) { WbaseSafeHandle.remove_active(); }
            return v.IsInvalid ? null : new Wdn(v);
        }
        /// <summary>
        /// A null Wdn is sent as InvalidHandleValue, which clears the native link instead of
        /// pointing it at an object.
        /// </summary>
        private void _fkiddn__saver(Wdn value) { set_Wroutepoint_fkiddn(this.Ptr, ((value == null) ? InvalidHandleValue : value.Ptr)); }
        /// <summary>
        /// A null data argument is sent as ID 0.
        /// </summary>
        internal static Wroutepoint[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wroutepoint_by_fkiddn(data?.ID ?? 0, out sz));
        }
        #endregion
        #region Property scriptcode

        /// <summary>
        /// Not cached: each read makes a native call and builds a new string.
        /// </summary>
        internal string scriptcode
        {
            get { IntPtr res = get_Wroutepoint_scriptcode(Ptr, out int sz); return res.fromUTF8(sz); }
            set { set_Wroutepoint_scriptcode(Ptr, value); }
        }
        #endregion

        #region Load-by-scriptcode method
        /// <summary>
        /// Returns null after remove_active when no native record matches the script code;
        /// otherwise wraps the returned handle.
        /// </summary>
        internal static Wroutepoint create_by_scriptcode(string data)
        {
            WroutepointSafeHandle ptr = construct_Wroutepoint_by_scriptcode(data);
            if (ptr.IsInvalid) { WbaseSafeHandle.remove_active(); }
            return ptr.IsInvalid ? null : new Wroutepoint(ptr);
        }
        internal static Wroutepoint[] get_by_scriptcode(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wroutepoint_by_scriptcode(data, out sz));
        }
        #endregion
        #region Destructor

        /// <summary>
        /// The private constructors leave creation to the interop marshaller, which builds these
        /// handles from native return values.
        /// </summary>
        internal class WroutepointSafeHandle : TWbaseSafeHandle
        {
            private WroutepointSafeHandle() { }
            private WroutepointSafeHandle(System.IntPtr ptr) : base(ptr) { }
        }

        #endregion
        #region Deinitialization
        /// <summary>
        /// Writes the lazy fkiddn link to native without resetting the loaded value. While
        /// update_recursion_protect is set, a re-entrant save does nothing. The finally block
        /// restores the previous flag, so the guard only covers this call and anything it triggers.
        /// </summary>
        internal override void save()
        {
            var oldValue = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally { update_recursion_protect = oldValue; }
        }

        /// <summary>
        /// Same guard pattern as save(). disposeAll is passed to the lazy holder's Reset, and the
        /// flag is restored in finally.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var oldValue = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkiddn.Reset(disposeAll);
                }
            }
            finally { reset_recursion_protect = oldValue; }
        }

        #region Batch update methods

        /// <summary>
        /// The linked Wdn's changes are added to the same batch only when it was loaded or
        /// replaced. A number that was never touched is not fetched from native just to be saved
        /// again.
        /// </summary>
        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged) { fkiddn.apply_changes(update); }
        }

        /// <summary>
        /// Always puts the linked Wdn's delete into the same batch, so deleting a route point also
        /// deletes its number. Reading fkiddn here loads it from native if it was never accessed.
        /// </summary>
        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            fkiddn.apply_delete(update);
        }

        #endregion

        #endregion
    }
}
