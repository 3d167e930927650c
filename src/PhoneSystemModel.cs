/*
 * PhoneSystem as IPhoneSystem: connection settings and state, the configuration objects behind
 * their W* wrappers, parameters, statistics, logs, rights, change events and call control. The
 * native core reports changes through one notification callback; PhoneSystem turns them into
 * Inserted, Updated and Deleted, keeps the call storage and the rights cache current from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using SOLLAVEX.PBXAPI;
using static SOLLAVEX.PBXAPI.CallControlAPI;

namespace SOLLAVEX.Configuration
{
    public partial class PhoneSystem : IPhoneSystem, IRegistrarStore
    {
        /// <summary>
        /// The one native library behind all DllImports in this part of the class.
        /// </summary>
        private const string Native = "tcxpscom_native";

        /// <summary>
        /// Cdecl matches the native caller. The entity name arrives as UTF-8, with the record ID
        /// and the operation code cast later to UpdateOperation.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void NotificationCallback([MarshalAs(UnmanagedType.LPUTF8Str)] string entity, int id, int operation);

        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ps_connect([MarshalAs(UnmanagedType.LPUTF8Str)] string host, uint port, [MarshalAs(UnmanagedType.LPUTF8Str)] string user, [MarshalAs(UnmanagedType.LPUTF8Str)] string password, [MarshalAs(UnmanagedType.LPUTF8Str)] string database);
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ps_disconnect();
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ps_connected();
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ps_cm_connected();
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ps_get_info([MarshalAs(UnmanagedType.LPUTF8Str)] string name);
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern void RegisterNotificationListener(NotificationCallback callback);
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ps_notify([MarshalAs(UnmanagedType.LPUTF8Str)] string entity, int id, int operation);
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ps_statistics([MarshalAs(UnmanagedType.LPUTF8Str)] string statClassName, bool initialize);
        [DllImport(Native, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool ps_report_log_event(int entrytype, [MarshalAs(UnmanagedType.LPUTF8Str)] string source, int eventid, [MarshalAs(UnmanagedType.LPUTF8Str)] string groupNumber, [MarshalAs(UnmanagedType.LPUTF8Str)] string text, bool notifyEmailSender);

        /// <summary>
        /// Holding the delegate in a field of the singleton keeps it reachable, so the GC does not
        /// collect it while native code still holds the function pointer made from it.
        /// </summary>
        private readonly NotificationCallback notificationCallback;
        /// <summary>
        /// Built and reset on first use by GetRights or GetOverrides. Until then KeepCachesCurrent
        /// skips all work, and the initial Reset loads the current state anyway.
        /// </summary>
        private readonly Lazy<CommonRightsCache.CommonRightsCache> rights;

        /// <summary>
        /// Private, so the Lazy in root_ creates the only instance. Port stays 0 until set.
        /// KeepCachesCurrent is subscribed here, and multicast events call handlers in subscription
        /// order, so the cache is updated before handlers added later run.
        /// </summary>
        private PhoneSystem()
        {
            Host = "localhost";
            Database = "";
            Username = "";
            Password = "";
            this.notificationCallback = this.OnNativeNotification;
            this.rights = new Lazy<CommonRightsCache.CommonRightsCache>(() => { var r = new CommonRightsCache.CommonRightsCache(); r.Reset(); return r; });
            this.Inserted += this.KeepCachesCurrent;
            this.Updated += this.KeepCachesCurrent;
            this.Deleted += this.KeepCachesCurrent;
        }

        #region connection

        public string Host { get; set; }
        public uint Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Database { get; set; }

        public bool Connected => ps_connected();
        public bool CMConnected => ps_cm_connected();
        public string Version => ps_get_info("version").fromUTF8();
        public string Build => ps_get_info("build").fromUTF8();
        public string ConfigVersion => ps_get_info("configversion").fromUTF8();

        /// <summary>
        /// The native connection, notification listener, call control and call storage are set up
        /// only when a fresh ps_connect succeeds. An existing connection skips all of it. Either
        /// way the result comes from polling Connected until the timeout.
        /// </summary>
        public bool WaitForConnect(TimeSpan timeout)
        {
            if (!Connected && ps_connect(Host, Port, Username, Password, Database))
            {
                RegisterNotificationListener(this.notificationCallback);
                CallControlAPI.Initialize();
                CallStorage.Reload();
            }
            return WaitFor(() => Connected, timeout);
        }

        public bool WaitForCMConnect(TimeSpan timeout) => WaitFor(() => CMConnected, timeout);

        /// <summary>
        /// The condition is checked before the deadline, so a zero timeout still returns true when
        /// it already holds. Example: a 1 second timeout polls about every 10 ms, roughly 100
        /// times, before returning false.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            var until = DateTime.UtcNow + timeout;
            while (!condition())
            {
                if (DateTime.UtcNow >= until)
                    return false;
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Call control is shut down before the native connection closes. When not connected,
        /// nothing is done.
        /// </summary>
        public void Disconnect()
        {
            if (!Connected)
                return;
            CallControlAPI.Shutdown();
            ps_disconnect();
        }

        #endregion

        #region change events

        /// <summary>
        /// The native core names the wrapper class (or the parameter-list class) of a changed
        /// record, its ID and the operation. Inserted and updated records are read back once.
        /// </summary>
        private void OnNativeNotification(string entity, int id, int operation)
        {
            // The handler runs inside a native callback, so any exception is logged here rather
            // than passed back into the native caller.
            try
            {
                var op = (UpdateOperation)operation;
                // Active call records only update CallStorage and raise none of the three events.
                // A deleted connection is taken from CallStorage because the native record is
                // gone.
                if (entity == "CONNECTION")
                {
                    if (op == UpdateOperation.Deleted)
                        CallStorage.Delete(CallStorage.GetActiveConnection(id));
                    else if (Wconnection.create_by_ID(id) is { } connection)
                    {
                        if (op == UpdateOperation.Inserted)
                            CallStorage.Insert(connection);
                        else
                            CallStorage.Update(connection);
                    }
                    return;
                }
                // Data stays null for deletions and for entity names that match no wrapper class.
                object data = null;
                if (op != UpdateOperation.Deleted && WrapperType(entity) is { } type)
                {
                    // Example: entity "Wextension" calls WbaseT<Wextension>.create_by_ID(id).
                    // FlattenHierarchy also finds a static create_by_ID declared further up the
                    // base chain. If no such method is found, data stays null; if MakeGenericType
                    // throws, the catch logs it and no event is raised.
                    data = typeof(WbaseT<>).MakeGenericType(type).GetMethod("create_by_ID", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy)?.Invoke(null, new object[] { id });
                    // A plain DN record is turned by Wdn.BuildEntity into the entity for that DN.
                    if (data is Wdn dn)
                        data = Wdn.BuildEntity(dn);
                }
                // Any operation code other than Inserted or Updated raises Deleted.
                var args = new NotificationEventArgs(entity, id, data, op);
                (op == UpdateOperation.Inserted ? Inserted : op == UpdateOperation.Updated ? Updated : Deleted)?.Invoke(this, args);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// A deletion carries no object, so groups and group members are matched by entity name and
        /// record ID. Inserts and updates are matched by the type of the object read back.
        /// </summary>
        private void KeepCachesCurrent(object sender, NotificationEventArgs e)
        {
            if (!this.rights.IsValueCreated)
                return;
            if (e.Operation == UpdateOperation.Deleted)
            {
                if (e.EntityName == nameof(Wgrp))
                    this.rights.Value.DeleteGroup(e.RecID);
                else if (e.EntityName == nameof(Wdngrp))
                    this.rights.Value.DeleteMember(e.RecID);
            }
            else if (e.ConfObject is Group g)
                this.rights.Value.Update(g);
            else if (e.ConfObject is GroupMember m)
                this.rights.Value.Update(m);
        }

        #endregion

        #region generic access

        /// <summary>
        /// T must be an interface carrying OMMainInterfaceAttribute, which supplies the actual
        /// loading. A type without it throws ArgumentException.
        /// </summary>
        private static OMMainInterfaceAttribute MainInterface<T>() =>
            (OMMainInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(OMMainInterfaceAttribute))
            ?? throw new ArgumentException($"{typeof(T).Name} is not a stored object type");

        public T[] GetAll<T>() where T : class, IOMSnapshot => MainInterface<T>().TakeAll<T>();

        public T GetByID<T>(int id) where T : class, IOMSnapshot => MainInterface<T>().TakeOne<T>(id);

        /// <summary>
        /// Returns false when GetByID yields null, for example for an unknown ID.
        /// </summary>
        public bool TryGetByID<T>(int id, out T snapshot) where T : class, IOMSnapshot
        {
            snapshot = GetByID<T>(id);
            return snapshot != null;
        }

        public T[] GetOnly<T>(params int[] ids) where T : class, IOMSnapshot => MainInterface<T>().TakeOnly<T>(ids);

        /// <summary>
        /// The caller owns the batch: nothing is stored until Commit, and Dispose releases the
        /// native list.
        /// </summary>
        public IOMTransaction CreateBatch(string name) => new WBatchUpdater(name);

        public IOMLookup<Tkey, Tobj> CreateLookup<Tkey, Tobj>(Func<IEnumerable<Tobj>> getall, Func<Tobj, Tkey> keyFilter, string DataClass = null, IEqualityComparer<Tkey> comparer = null)
            where Tkey : class
            where Tobj : class, IOMSnapshot
            => new OMLookupCache<Tkey, Tobj>(getall, keyFilter, DataClass, comparer);

        /// <summary>
        /// The element's local name must name a type in IPhoneSystem's namespace; for example, an
        /// element named Extension resolves to the Extension interface there. Any other name throws
        /// ArgumentException.
        /// </summary>
        public IOMSnapshot CreateFromXML(XElement rootElement, IOMSnapshot owner, SerializationExtension.Context context)
        {
            var type = typeof(IPhoneSystem).Assembly.GetType(typeof(IPhoneSystem).Namespace + "." + rootElement.Name.LocalName)
                ?? throw new ArgumentException($"Unknown object type '{rootElement.Name.LocalName}'");
            return OMClassSerializationData.Create(type).CreateInstance(rootElement, owner, context);
        }

        /// <summary>
        /// ActiveCalls counts distinct call IDs, not legs, so one call with three legs counts once.
        /// </summary>
        public Dictionary<string, string> GetCacheHealthReport() => new Dictionary<string, string>
        {
            ["ActiveHandles"] = Wbase.WbaseSafeHandle.ActiveHandles.ToString(),
            ["ActiveCalls"] = GetActiveConnectionsByCallID().Count.ToString(),
            ["RightsCache"] = this.rights.IsValueCreated ? "ready" : "not started"
        };

        #endregion

        #region configuration objects

        /// <summary>
        /// Null when there are no tenants.
        /// </summary>
        public Tenant GetTenant() => GetTenants().FirstOrDefault();
        public Tenant[] GetTenants() => GetAll<Tenant>();
        /// <summary>
        /// Each DN is turned into its specific entity through Wdn.BuildEntity.
        /// </summary>
        public DN[] GetDN() => Wdn.All.Select(Wdn.BuildEntity).ToArray();
        /// <summary>
        /// A null or empty number returns null without querying the native side.
        /// </summary>
        public DN GetDNByNumber(string number) => string.IsNullOrEmpty(number) ? null : Wdn.BuildEntity(Wdn.create_by_value(number));
        public Extension[] GetExtensions() => GetAll<Extension>();
        public Group[] GetExtensionGroups() => GetAll<Group>();
        public Group GetGroupByName(string name) => Wgrp.create_by_name(name);
        public ExternalLine[] GetExternalLines() => GetAll<ExternalLine>();
        public FaxExtension[] GetFaxExtensions() => GetAll<FaxExtension>();
        public ConferencePlaceExtension[] GetConferencePlaceExtensions() => GetAll<ConferencePlaceExtension>();
        public ParkExtension[] GetParkExtensions() => GetAll<ParkExtension>();
        public IVR[] GetIVRs() => GetAll<IVR>();
        public Queue[] GetQueues() => GetAll<Queue>();
        public RingGroup[] GetRingGroups() => GetAll<RingGroup>();
        public RoutePoint[] GetRoutePoints() => GetAll<RoutePoint>();
        public SpecialMenu[] GetSpecialMenus() => GetAll<SpecialMenu>();
        public OutboundRule[] GetOutboundRules() => GetAll<OutboundRule>();
        public PhoneBookEntry[] GetPhoneBook() => GetAll<PhoneBookEntry>();
        public IEnumerable<PhoneModel> GetPhoneModels() => Wphonedevice.All;
        public PromptSet[] GetPromptSets() => GetAll<PromptSet>();
        public Gateway[] GetGateways() => Wgateway.All.Select(Wgateway.BuildEntity).ToArray();
        /// <summary>
        /// Every gateway whose type is not Provider.
        /// </summary>
        public Gateway[] GetPSTNs() => GetGateways().Where(x => x.Type != GatewayType.Provider).ToArray();
        public VoipProvider[] GetVoipProviders() => GetGateways().OfType<VoipProvider>().ToArray();
        public Codec[] GetCodecs() => Wcodec.All;
        public Codec GetCodecByRFCName(string rfcName) => Wcodec.create_by_codecrfcname(rfcName);
        public Announcement[] GetAllAnnouncements() => Wannouncement.All;
        public AudioFeed[] GetAllAudioFeeds() => Waudiofeed.All;
        public BlackListEntry[] GetBlackListEntries() => Wblacklist.All;
        public IEnumerable<GatewayParameter> GetGatewayParameters() => Wgwpar.All;
        /// <summary>
        /// A linear scan over all gateway parameters; the first one with a matching name wins.
        /// </summary>
        public GatewayParameter GetGatewayParameterByName(string name) => Wgwpar.All.FirstOrDefault(x => x.Name == name);
        public GatewayParameter GetGatewayParameterById(int id) => Wgwpar.create_by_ID(id);
        public IEnumerable<GatewayParameterValue> GetGatewayParameterValues() => Wgwparvalue.All;
        public GatewayParameterValue GetGatewayParameterValueByName(string name) => Wgwparvalue.All.FirstOrDefault(x => x.Name == name);
        public IEnumerable<RuleCallType> GetRuleCallTypes() => Wrulecalltype.All;
        /// <summary>
        /// The enum value is used directly as the record ID.
        /// </summary>
        public RuleCallType GetRuleCallTypeByType(RuleCallTypeType id) => Wrulecalltype.create_by_ID((int)id);
        public IEnumerable<RuleCondition> GetRuleConditions() => Wrulecondition.All;
        public RuleCondition GetRuleConditionByType(RuleConditionType id) => Wrulecondition.create_by_ID((int)id);
        public IEnumerable<RuleHours> GetRuleHourTypes() => Wrulehours.All;
        public RuleHours GetRuleHourTypeByType(RuleHoursType id) => Wrulehours.create_by_ID((int)id);
        public DeviceInfo[] GetDetectedDevices() => Wdevinfo.All;
        internal Codec GetCodecById(int id) => Wcodec.create_by_ID(id);
        internal GatewayParameterValue GetGatewayParameterValueById(int id) => Wgwparvalue.create_by_ID(id);
        /// <summary>
        /// Scans every system DN record. Records without a DN are skipped by the null-conditional
        /// access.
        /// </summary>
        internal bool IsSystemDN(int dnid) => Wsystem_dn.All.Any(x => x.fkiddn?.ID == dnid);

        /// <summary>
        /// Unicast addresses of all local interfaces, with no filtering by interface state or
        /// address family.
        /// </summary>
        public string[] GetNetInterfaces() =>
            System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(x => x.GetIPProperties().UnicastAddresses)
                .Select(x => x.Address.ToString()).ToArray();

        /// <summary>
        /// These create unsaved wrappers from a null list; nothing is stored until each one is
        /// saved.
        /// </summary>
        public Announcement CreateAnnouncement() => new Wannouncement((ParamListHolder)null);
        public AudioFeed CreateAudioFeed() => new Waudiofeed((ParamListHolder)null);
        public BlackListEntry CreateBlackListEntry() => new Wblacklist((ParamListHolder)null);
        public Codec CreateCodec() => new Wcodec((ParamListHolder)null);
        public Gateway CreateGateway() => Wgateway.CreateNew();
        public VoipProvider CreateVoipProvider() => Wprovider.CreateNew();
        public PhoneModel CreatePhoneModel() => Wphonedevice.CreateNew();
        /// <summary>
        /// All four strings are empty until set.
        /// </summary>
        public PromptSet CreatePromptSet() => Wpromptlang.CreateNew("", "", "", "");
        public PromptSet CreatePromptSet(string name, string folder, string languageCode, string cultureCode) => Wpromptlang.CreateNew(name, folder, languageCode, cultureCode);

        /// <summary>
        /// Every entry must be a Wbase wrapper or Cast throws. All entries share one batch, and its
        /// result is disposed without reloading any wrapper.
        /// </summary>
        public void UpdateBlackListEntries(IEnumerable<BlackListEntry> entries)
        {
            using var batch = new WBatchUpdater("Update block list");
            batch.apply_changes(entries.Cast<Wbase>().ToArray());
            using var result = batch.Commit();
        }

        public void DeleteBlackListEntries(IEnumerable<BlackListEntry> entries)
        {
            using var batch = new WBatchUpdater("Delete block list entries");
            batch.apply_delete(entries.Cast<Wbase>().ToArray());
            using var result = batch.Commit();
        }

        #endregion

        #region parameters

        public Parameter CreateParameter() => Wparameter.CreateNew();
        public Parameter GetParameterByName(string name) => Wparameter.create_by_name(name);
        public Parameter[] GetParameters() => Wparameter.All;
        /// <summary>
        /// Null when no parameter has that name.
        /// </summary>
        public string GetParameterValue(string name) => GetParameterByName(name)?.Value;

        public bool SetParameter(string name, string value) => SetParameter(name, value, null, null, null);
        public bool SetParameter(string name, string value, IOMTransaction saver) => SetParameter(name, value, null, null, saver);
        public bool SetParameter(string name, string value, ParameterType? type, string desc) => SetParameter(name, value, type, desc, null);

        /// <summary>
        /// Updates the parameter with that name, or creates it. Type and description are
        /// overwritten only when given. With a saver the parameter is only queued in the caller's
        /// batch; otherwise it is saved at once. Every path that completes returns true.
        /// </summary>
        public bool SetParameter(string name, string value, ParameterType? type, string desc, IOMTransaction saver)
        {
            var p = Wparameter.create_by_name(name) ?? Wparameter.CreateNew();
            p.Name = name;
            p.Value = value;
            if (type != null)
                p.Type = type.Value;
            if (desc != null)
                p.Description = desc;
            if (saver != null)
                saver.AppendUpdate(p);
            else
                p.Save();
            return true;
        }

        /// <summary>
        /// Returns false when no parameter has that name. With a deleter the parameter is handed to
        /// that snapshot's DeleteOnSave instead of being deleted at once.
        /// </summary>
        public bool DeleteParameter(string name, IOMSnapshot deleter = null)
        {
            var p = Wparameter.create_by_name(name);
            if (p == null)
                return false;
            if (deleter != null)
                ((Wbase)deleter).DeleteOnSave(p);
            else
                p.Delete();
            return true;
        }

        /// <summary>
        /// Names without a stored parameter are skipped; the rest are deleted in one batch.
        /// </summary>
        public void DeleteParameters(IEnumerable<string> names)
        {
            using var batch = new WBatchUpdater("Delete parameters");
            batch.apply_delete(names.Select(Wparameter.create_by_name).Where(x => x != null).ToArray());
            using var result = batch.Commit();
        }

        /// <summary>
        /// With a value, the parameter is changed and saved. Without one, nothing changes and only
        /// an Updated notification is sent for its ID, returning what ps_notify reports. An unknown
        /// name returns false.
        /// </summary>
        public bool NotifyParameterUpdate(string name, string update_value = null)
        {
            var p = Wparameter.create_by_name(name);
            if (p == null)
                return false;
            if (update_value != null)
            {
                p.Value = update_value;
                p.Save();
                return true;
            }
            return ps_notify(nameof(Wparameter), p.ID, (int)UpdateOperation.Updated);
        }

        [Obsolete("No longer used in PBX")]
        public Dictionary<string, string> GetGlobalParams() => GetParameters().ToDictionary(x => x.Name, x => x.Value);

        [Obsolete("No longer used in PBX")]
        public void SetGlobalParams(Dictionary<string, string> prms)
        {
            foreach (var p in prms)
                SetParameter(p.Key, p.Value);
        }

        /// <summary>
        /// The two built-in profile names and the routing type each one maps to.
        /// </summary>
        public Dictionary<string, RoutingType> DefaultProfiles { get; } = new Dictionary<string, RoutingType>
        {
            ["Available"] = RoutingType.Available,
            ["Away"] = RoutingType.Away
        };

        #endregion

        #region statistics, logs, rights

        public Statistics CreateStatistics(string name) => CreateStatistics("STATISTICS", name);
        public Statistics CreateStatistics(string statClassName, string name) => new Wstatistics(statClassName) { __name = name };
        public Statistics[] InitializeStatistics() => InitializeStatistics("STATISTICS");

        /// <summary>
        /// The result of ps_statistics is not checked; the records are read back afterwards in
        /// either case.
        /// </summary>
        public Statistics[] InitializeStatistics(string statClassName)
        {
            ps_statistics(statClassName, true);
            return GetAllStatisticsRecords(statClassName);
        }

        public void DeinitializeStatistics(string statClassName) => ps_statistics(statClassName, false);
        public Statistics[] GetAllStatisticsRecords(string statClassName) => Wstatistics.GetAllStatistics(statClassName);
        /// <summary>
        /// A linear search comparing each record's GetHashCode with the given value.
        /// </summary>
        public Statistics GetByID(string type, int hashcode) => Wstatistics.GetAllStatistics(type).FirstOrDefault(x => x.GetHashCode() == hashcode);

        public void GetInternalStat(InternalStat internalStat) => internalStat.ActiveHandles = Wbase.WbaseSafeHandle.ActiveHandles;

        /// <summary>
        /// GetTotalMemory(false) does not force a collection first, and Collections counts
        /// generation 0 collections only.
        /// </summary>
        public void GetInternalHeapStat(InternalHeapStat heapStat)
        {
            heapStat.TotalMemory = GC.GetTotalMemory(false);
            heapStat.Collections = GC.CollectionCount(0);
        }

        public void ReportLogEvent(LogEventEntryType entrytype, string source, int eventid, string[] prms, bool notifyEmailSender = false) =>
            ReportLogEvent(entrytype, source, eventid, null, prms, notifyEmailSender);

        /// <summary>
        /// The parameters are joined with newlines, so ["a", "b"] becomes "a\nb", and null becomes
        /// empty text. A false native result throws PBXIsNotConnected.
        /// </summary>
        public void ReportLogEvent(LogEventEntryType entrytype, string source, int eventid, string groupNumber, string[] prms, bool notifyEmailSender = false)
        {
            if (!ps_report_log_event((int)entrytype, source, eventid, groupNumber, string.Join("\n", prms ?? Array.Empty<string>()), notifyEmailSender))
                throw new PBXIsNotConnected();
        }

        /// <summary>
        /// Events are sent in order; the first failure throws, and later events are not sent.
        /// </summary>
        public void ReportLogEvents(params SOLLAVEXLogEvent[] events)
        {
            foreach (var e in events)
                ReportLogEvent(e.entrytype, e.source, e.eventid, e.groupNumber, e.prms, e.notifyEmailSender);
        }

        /// <summary>
        /// The first rights query builds the cache, after which KeepCachesCurrent keeps it in step
        /// with change notifications.
        /// </summary>
        public CommonRightsCache.RightsDescriptor GetRights(Group group, string role) => this.rights.Value.GetRights(group, role);
        public CommonRightsCache.RightsDescriptor GetRights(GroupMember member) => this.rights.Value.GetRights(member);
        public CommonRightsCache.RightsDescriptor GetOverrides(GroupMember member) => this.rights.Value.GetOverrides(member);

        #endregion

        #region registrar, voice mail

        /// <summary>
        /// PhoneSystem is its own registrar store.
        /// </summary>
        public IRegistrarStore Registrar => this;

        /// <summary>
        /// True when any registration row has this DN ID.
        /// </summary>
        public bool IsRegistered(int dnID) => WParamListHolder<Wregistration>.SelectBy("dnid", dnID).Any();

        /// <summary>
        /// Each voice mailbox record is deleted one by one, not in a shared batch.
        /// </summary>
        public void CleanUpVoiceMailBoxInformation()
        {
            foreach (var box in Wvmboxinfo.All)
                box.delete();
        }

        #endregion

        #region call control

        /// <summary>
        /// Reloaded on each fresh connect and then kept current by OnNativeNotification.
        /// </summary>
        public OMCallCollector CallStorage { get; } = new OMCallCollector();

        public ActiveConnection[] GetActiveConnections() => Wconnection.All;

        /// <summary>
        /// CallID is cast to uint for the key. Each list keeps the order in which
        /// GetActiveConnections returned the legs.
        /// </summary>
        public Dictionary<uint, List<ActiveConnection>> GetActiveConnectionsByCallID() =>
            GetActiveConnections().GroupBy(x => (uint)x.CallID).ToDictionary(x => x.Key, x => x.ToList());

        public ActiveConnection[] GetCallParticipants(int callid) => GetActiveConnections().Where(x => x.CallID == callid).ToArray();
        public ActiveConnection[] GetCallParticipants(ActiveConnection ac) => GetCallParticipants(ac.CallID);

        /// <summary>
        /// Blocks until the request finishes and disposes its result unread.
        /// GetAwaiter().GetResult() rethrows a failure as its own exception, not as an
        /// AggregateException.
        /// </summary>
        private static void Complete(Task<CallControlResult> request)
        {
            using var result = request.GetAwaiter().GetResult();
        }

        /// <summary>
        /// The parameters are disposed after the call completes, even when it throws.
        /// </summary>
        private static void Request(CallManagerSlots slot, string name, RPCParameters parameters)
        {
            using (parameters)
                Complete(CallToPBXAsync(slot, parameters, name));
        }

        /// <summary>
        /// The three IDs that name one leg: the connection, its call and its leg within the call.
        /// </summary>
        private static RPCParameters OnConnection(ActiveConnection ac) => new RPCParameters
        {
            { P_CA_ACTIVE_CONNECTION_ID, ac.ID },
            { P_CA_CALL_ID, ac.CallID },
            { P_CA_LEG_ID, ac.CallConnectionID }
        };

        public void MakeCall(string from_number, string number_to) => Complete(MakeCallAsync(from_number, number_to));
        public void MakeCall(RegistrarRecord from_device, string destination) => Complete(from_device.MakeCallAsync(destination));

        /// <summary>
        /// The caller's parameters are added after the DN entry, in dictionary order.
        /// </summary>
        public void MakeCall(string dnNumber, Dictionary<string, string> parameters)
        {
            var request = new RPCParameters { { P_CA_DN, dnNumber } };
            foreach (var p in parameters)
                request.Add(p.Key, p.Value);
            Request(CallManagerSlots.SLOT_CA_MAKE_CALL, "MakeCall", request);
        }

        public void PickupCall(string dn, ActiveConnection toTake) => Complete(GetDNByNumber(dn).PickupCallbackAsync(toTake));
        public void PickupCall(RegistrarRecord the_device, ActiveConnection toTake) => Complete(the_device.PickupCallbackAsync(toTake));

        /// <summary>
        /// Picks the first connection ringing at dnFrom. An unknown number or no ringing call
        /// throws ArgumentException.
        /// </summary>
        public void PickupCall(string dn, string dnFrom)
        {
            var ringing = GetDNByNumber(dnFrom)?.GetActiveConnections().FirstOrDefault(x => x.Status == ConnectionStatus.Ringing)
                ?? throw new ArgumentException($"No call rings at {dnFrom}", nameof(dnFrom));
            PickupCall(dn, ringing);
        }

        public void DivertCall(ActiveConnection connection, string destination, bool VMBox) => Complete(connection.DivertAsync(destination, VMBox));
        public void DivertCall(int CallID, string dn, string destination, bool VMBox) => DivertCall(Leg(CallID, dn), destination, VMBox);

        public void TransferCall(ActiveConnection transferrer, string number_to)
        {
            var request = OnConnection(transferrer);
            request.Add(P_CA_TO, number_to);
            Request(CallManagerSlots.SLOT_CA_TRANSFER_CALL, "TransferCall", request);
        }

        /// <summary>
        /// CallID is not used; the transferrer already names the leg.
        /// </summary>
        public void TransferCall(int CallID, ActiveConnection transferrer, string number_to) => TransferCall(transferrer, number_to);
        public void TransferCall(int CallID, string dn, string number_to) => TransferCall(Leg(CallID, dn), number_to);

        public void DropCall(ActiveConnection ac) => Complete(ac.DropAsync());
        public void DropCall(ActiveConnection ac, DropRingingAction ringing_action) => Complete(ac.DropAsync(ringing_action));
        public void DropCall(int CallID, string dn) => DropCall(Leg(CallID, dn));

        public void JoinCalls(string dn, string deviceContact, ActiveConnection PartyOf, ActiveConnection ToReplace)
        {
            var request = OnConnection(ToReplace);
            request.Add(P_CA_DN, dn);
            request.Add(P_CA_DEVICECONTACT, deviceContact);
            request.Add(P_CA_PARTY_OF_CONNECTION_ID, PartyOf.ID);
            Request(CallManagerSlots.SLOT_CA_JOIN_CALLS, "JoinCalls", request);
        }

        /// <summary>
        /// Sent as the generic RecordCall command, with the flag sent as "1" or "0".
        /// </summary>
        public void RecordCall(int CallID, string dn, bool YesNo) =>
            InvokeCommand("RecordCall", new Dictionary<string, string> { [P_CA_CALL_ID] = CallID.ToString(), [P_CA_DN] = dn, ["CA_record"] = YesNo ? "1" : "0" });

        /// <summary>
        /// Any leg of the call is chosen. oneWayAudio selects Listen, otherwise full barge-in.
        /// </summary>
        public void BargeinCall(int CallID, string dn, bool oneWayAudio) =>
            BargeinCall(dn, Leg(CallID, null), oneWayAudio ? PBXConnection.BargeInMode.Listen : PBXConnection.BargeInMode.BargeIn);

        public void BargeinCall(string dn, ActiveConnection connection, PBXConnection.BargeInMode mode) =>
            Complete(GetDNByNumber(dn).BargeInCallbackAsync(connection, mode));

        /// <summary>
        /// Targets the one registration of the DN whose contact matches; First throws
        /// InvalidOperationException when none matches.
        /// </summary>
        public void BargeinCall(string dn, ActiveConnection connection, PBXConnection.BargeInMode mode, string deviceContact) =>
            Complete(WParamListHolder<Wregistration>.SelectBy("dnid", GetDNByNumber(dn).ID).First(x => x.Contact == deviceContact).BargeInCallbackAsync(connection, mode));

        public void Listen(int CallID, string dn) => BargeinCall(dn, Leg(CallID, null), PBXConnection.BargeInMode.Listen);
        /// <summary>
        /// The leg belonging to wisperTo is the one whispered to, and dn is the number that joins
        /// in Whisper mode.
        /// </summary>
        public void WhisperTo(int callID, string dn, string wisperTo) => BargeinCall(dn, Leg(callID, wisperTo), PBXConnection.BargeInMode.Whisper);

        public void HandsFreeIntercomAnswer(ActiveConnection connection) =>
            Request(CallManagerSlots.SLOT_CA_INTERCOM_ANSWER, "HandsFreeIntercomAnswer", OnConnection(connection));

        /// <summary>
        /// The command name goes first, then the caller's parameters in dictionary order.
        /// </summary>
        public void InvokeCommand(string commandName, Dictionary<string, string> parameters)
        {
            var request = new RPCParameters { { P_CA_COMMAND, commandName } };
            foreach (var p in parameters)
                request.Add(p.Key, p.Value);
            Request(CallManagerSlots.SLOT_CA_INVOKE, "InvokeCommand", request);
        }

        /// <summary>
        /// The request is disposed when the method returns, after the call has completed.
        /// </summary>
        public void ServiceCall(string serviceName, Dictionary<string, string> serviceParameters)
        {
            using var request = new RPCParameters();
            foreach (var p in serviceParameters)
                request.Add(p.Key, p.Value);
            Complete(ServiceCallAsync(serviceName, request));
        }

        /// <summary>
        /// An unknown number, or a DN that is not an external line, throws ArgumentException before
        /// any request is sent.
        /// </summary>
        public void RefreshRegistration(string lineDN) =>
            Complete((GetDNByNumber(lineDN) as ExternalLine ?? throw new ArgumentException($"{lineDN} is not an external line", nameof(lineDN))).RefreshRegistrationAsync());

        public void PushSBC(int sbcid, string data, bool update) => Wsbcruntime.create_by_ID(sbcid).Push(data, update);

        /// <summary>
        /// Returns true whenever the request completes; a failure surfaces as an exception instead.
        /// </summary>
        public bool AttachConnectionData(ActiveConnection ac, Dictionary<string, string> dataset)
        {
            Complete(ac.AttachConnectionDataAsync(dataset));
            return true;
        }

        /// <summary>
        /// The leg of a call that belongs to the given number; any leg of the call when dn is null.
        /// </summary>
        private ActiveConnection Leg(int callID, string dn) =>
            GetCallParticipants(callID).FirstOrDefault(x => dn == null || x.DN?.Number == dn)
            ?? throw new ArgumentException($"Call {callID} has no participant {dn}");

        #endregion
    }
}
