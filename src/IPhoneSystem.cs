/*
 * Declares the phone system façade, which connects to a server, hands out configuration snapshots
 * and drives live calls. Connection settings are set first, then Connected, CMConnected or the
 * WaitFor methods report readiness. Configuration objects come from the Get and Create families or
 * from the generic GetAll, GetOnly, GetByID and TryGetByID. Changes can be grouped through
 * CreateBatch. Call control identifies a call either by ActiveConnection or by an int call ID plus
 * a DN string. Inserted, Updated and Deleted report notifications through
 * NotificationEventHandler.
 */
using System;
using System.Collections.Generic;
using static SOLLAVEX.Configuration.PhoneSystem;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using SOLLAVEX.PBXAPI;

namespace SOLLAVEX.Configuration;

#region IPhoneSystem

public interface IPhoneSystem
{
    string Build { get; }
    OMCallCollector CallStorage { get; }
    /// <summary>
    /// CMConnected is reported apart from Connected and has its own wait, WaitForCMConnect.
    /// </summary>
    bool CMConnected { get; }
    string ConfigVersion { get; }

    bool Connected { get; }
    /// <summary>
    /// Database, Host, Password, Port and Username are the only settable members. Port is a uint,
    /// so a negative port cannot be expressed.
    /// </summary>
    string Database { get; set; }
    /// <summary>
    /// Maps string keys to RoutingType. RoutingType.Undefined is 0, so a default RoutingType value
    /// reads as Undefined.
    /// </summary>
    Dictionary<string, RoutingType> DefaultProfiles { get; }
    string Host { get; set; }
    string Password { get; set; }
    uint Port { get; set; }
    /// <summary>
    /// Registrar answers IsRegistered by a DN's numeric id through IRegistrarStore.
    /// </summary>
    IRegistrarStore Registrar { get; }
    string Username { get; set; }
    string Version { get; }

    /// <summary>
    /// All three events share NotificationEventHandler, so one handler method can subscribe to
    /// inserts, updates and deletes.
    /// </summary>
    event NotificationEventHandler Deleted;
    event NotificationEventHandler Inserted;
    event NotificationEventHandler Updated;

    bool AttachConnectionData(ActiveConnection ac, Dictionary<string, string> dataset);
    /// <summary>
    /// The ID-and-DN form takes a oneWayAudio switch. The ActiveConnection forms take a
    /// BargeInMode, and the last one adds a device contact.
    /// </summary>
    void BargeinCall(int CallID, string dn, bool oneWayAudio);
    void BargeinCall(string dn, ActiveConnection connection, PBXConnection.BargeInMode mode);
    void BargeinCall(string dn, ActiveConnection connection, PBXConnection.BargeInMode mode, string deviceContact);
    void CleanUpVoiceMailBoxInformation();
    Announcement CreateAnnouncement();
    AudioFeed CreateAudioFeed();
    /// <summary>
    /// The name labels the batch. The returned IOMTransaction collects AppendUpdate and
    /// AppendDelete calls until Commit, and the SetParameter overloads with a saver accept it too.
    /// </summary>
    IOMTransaction CreateBatch(string name);
    BlackListEntry CreateBlackListEntry();
    Codec CreateCodec();
    /// <summary>
    /// Rebuilds a snapshot from an XElement, given the owning snapshot and a serialization context.
    /// </summary>
    IOMSnapshot CreateFromXML(XElement rootElement, IOMSnapshot owner, SerializationExtension.Context context);
    Gateway CreateGateway();
    /// <summary>
    /// Builds an IOMLookup from getall, which returns all objects, and keyFilter, which maps each
    /// object to its key. DataClass and comparer default to null. The type constraints repeat those
    /// on IOMLookup, so the result type is always well formed.
    /// </summary>
    IOMLookup<Tkey, Tobj> CreateLookup<Tkey, Tobj>(Func<IEnumerable<Tobj>> getall, Func<Tobj, Tkey> keyFilter,
        string DataClass = null, IEqualityComparer<Tkey> comparer = null)
        where Tkey : class
        where Tobj : class, IOMSnapshot;
    Parameter CreateParameter();
    PhoneModel CreatePhoneModel();
    PromptSet CreatePromptSet();

    PromptSet CreatePromptSet(string name, string folder, string languageCode, string cultureCode);
    Statistics CreateStatistics(string name);
    Statistics CreateStatistics(string statClassName, string name);
    VoipProvider CreateVoipProvider();
    void DeinitializeStatistics(string statClassName);
    void DeleteBlackListEntries(IEnumerable<BlackListEntry> entries);
    /// <summary>
    /// Returns bool and takes an optional deleter snapshot that defaults to null; DeleteParameters
    /// removes many names in one call.
    /// </summary>
    bool DeleteParameter(string name, IOMSnapshot deleter = null);
    void DeleteParameters(IEnumerable<string> names);
    void Disconnect();
    void DivertCall(ActiveConnection connection, string destination, bool VMBox);
    void DivertCall(int CallID, string dn, string destination, bool VMBox);
    void DropCall(ActiveConnection ac);
    /// <summary>
    /// Adds a DropRingingAction to the connection-only form; the third form names the call by ID
    /// and DN.
    /// </summary>
    void DropCall(ActiveConnection ac, DropRingingAction ringing_action);
    void DropCall(int CallID, string dn);
    ActiveConnection[] GetActiveConnections();
    /// <summary>
    /// Keys are uint call IDs, while DropCall, Listen and the other ID-based methods take int. A
    /// key must be converted before it is passed back to them.
    /// </summary>
    public Dictionary<uint, List<ActiveConnection>> GetActiveConnectionsByCallID();
    /// <summary>
    /// GetAll, GetOnly, GetByID and TryGetByID all require T to be a class implementing
    /// IOMSnapshot. GetOnly takes params ids, so GetOnly&lt;Queue&gt;(3, 7) names exactly two IDs.
    /// TryGetByID follows the bool-plus-out pattern.
    /// </summary>
    T[] GetAll<T>() where T : class, IOMSnapshot;
    Announcement[] GetAllAnnouncements();

    AudioFeed[] GetAllAudioFeeds();
    Statistics[] GetAllStatisticsRecords(string statClassName);
    BlackListEntry[] GetBlackListEntries();
    /// <summary>
    /// This non-generic GetByID takes a type string and a hashcode rather than an id, and only
    /// returns Statistics.
    /// </summary>
    Statistics GetByID(string type, int hashcode);
    T GetByID<T>(int id) where T : class, IOMSnapshot;
    Dictionary<string, string> GetCacheHealthReport();
    ActiveConnection[] GetCallParticipants(ActiveConnection ac);
    ActiveConnection[] GetCallParticipants(int callid);
    Codec GetCodecByRFCName(string rfcName);
    Codec[] GetCodecs();
    ConferencePlaceExtension[] GetConferencePlaceExtensions();
    DeviceInfo[] GetDetectedDevices();
    DN[] GetDN();
    DN GetDNByNumber(string number);
    Group[] GetExtensionGroups();
    Extension[] GetExtensions();
    ExternalLine[] GetExternalLines();
    FaxExtension[] GetFaxExtensions();
    GatewayParameter GetGatewayParameterByName(string name);
    IEnumerable<GatewayParameter> GetGatewayParameters();
    GatewayParameterValue GetGatewayParameterValueByName(string name);
    IEnumerable<GatewayParameterValue> GetGatewayParameterValues();
    Gateway[] GetGateways();
    /// <summary>
    /// Obsolete with the note that the PBX no longer uses it; SetGlobalParams below carries the
    /// same note.
    /// </summary>
    [Obsolete("No longer used in PBX")]
    Dictionary<string, string> GetGlobalParams();
    Group GetGroupByName(string name);
    void GetInternalHeapStat(InternalHeapStat heapStat);
    void GetInternalStat(InternalStat internalStat);
    IVR[] GetIVRs();
    string[] GetNetInterfaces();
    T[] GetOnly<T>(params int[] ids) where T : class, IOMSnapshot;
    OutboundRule[] GetOutboundRules();
    /// <summary>
    /// GetOverrides and both GetRights forms return the same RightsDescriptor type that GroupMember
    /// exposes as Overrides and CumulativeRights. GetRights(Group, string) asks by role name with
    /// no member object.
    /// </summary>
    CommonRightsCache.RightsDescriptor GetOverrides(GroupMember member);
    Parameter GetParameterByName(string name);
    Parameter[] GetParameters();
    string GetParameterValue(string name);
    ParkExtension[] GetParkExtensions();
    PhoneBookEntry[] GetPhoneBook();
    IEnumerable<PhoneModel> GetPhoneModels();
    PromptSet[] GetPromptSets();
    Gateway[] GetPSTNs();
    Queue[] GetQueues();
    CommonRightsCache.RightsDescriptor GetRights(Group group, string role);
    CommonRightsCache.RightsDescriptor GetRights(GroupMember member);
    RingGroup[] GetRingGroups();
    RoutePoint[] GetRoutePoints();
    RuleCallType GetRuleCallTypeByType(RuleCallTypeType id);
    IEnumerable<RuleCallType> GetRuleCallTypes();
    RuleCondition GetRuleConditionByType(RuleConditionType id);
    IEnumerable<RuleCondition> GetRuleConditions();
    RuleHours GetRuleHourTypeByType(RuleHoursType id);
    IEnumerable<RuleHours> GetRuleHourTypes();
    SpecialMenu[] GetSpecialMenus();
    Tenant GetTenant();
    Tenant[] GetTenants();
    VoipProvider[] GetVoipProviders();
    void HandsFreeIntercomAnswer(ActiveConnection connection);
    Statistics[] InitializeStatistics();
    Statistics[] InitializeStatistics(string statClassName);

    void InvokeCommand(string commandName, Dictionary<string, string> parameters);

    void JoinCalls(string dn, string deviceContact, ActiveConnection PartyOf, ActiveConnection ToReplace);
    void Listen(int CallID, string dn);
    void MakeCall(RegistrarRecord from_device, string destination);
    void MakeCall(string dnNumber, Dictionary<string, string> parameters);
    void MakeCall(string from_number, string number_to);
    /// <summary>
    /// update_value defaults to null, so NotifyParameterUpdate(name) passes no explicit value.
    /// </summary>
    bool NotifyParameterUpdate(string name, string update_value = null);
    void PickupCall(RegistrarRecord the_device, ActiveConnection toTake);
    void PickupCall(string dn, ActiveConnection toTake);
    void PickupCall(string dn, string dnFrom);
    void PushSBC(int sbcid, string data, bool update);
    void RecordCall(int CallID, string dn, bool YesNo);
    void RefreshRegistration(string lineDN);
    /// <summary>
    /// Both forms default notifyEmailSender to false, and the second inserts a groupNumber before
    /// the parameter array. ReportLogEvents sends several prepared events in one call.
    /// </summary>
    void ReportLogEvent(LogEventEntryType entrytype, string source, int eventid, string[] prms,
        bool notifyEmailSender = false);

    void ReportLogEvent(LogEventEntryType entrytype, string source, int eventid, string groupNumber, string[] prms,
        bool notifyEmailSender = false);

    void ReportLogEvents(params SOLLAVEXLogEvent[] events);
    void ServiceCall(string serviceName, Dictionary<string, string> serviceParameters);

    [Obsolete("No longer used in PBX")]
    void SetGlobalParams(Dictionary<string, string> prms);

    /// <summary>
    /// The overloads add, step by step, a transaction saver and a nullable ParameterType with a
    /// description. Passing null for type gives no ParameterType in the call.
    /// </summary>
    bool SetParameter(string name, string value);
    bool SetParameter(string name, string value, IOMTransaction saver);
    bool SetParameter(string name, string value, ParameterType? type, string desc);
    bool SetParameter(string name, string value, ParameterType? type, string desc, IOMTransaction saver);

    void TransferCall(ActiveConnection transferrer, string number_to);
    void TransferCall(int CallID, ActiveConnection transferrer, string number_to);
    void TransferCall(int CallID, string dn, string number_to);
    bool TryGetByID<T>(int id, out T snapshot) where T : class, IOMSnapshot;
    void UpdateBlackListEntries(IEnumerable<BlackListEntry> entries);
    /// <summary>
    /// Each wait takes a TimeSpan limit and returns a bool.
    /// </summary>
    bool WaitForCMConnect(TimeSpan timeout);
    bool WaitForConnect(TimeSpan timeout);
    void WhisperTo(int callID, string dn, string wisperTo);
}

#endregion

#region IRegistrarStore

/// <summary>
/// IsRegistered takes a DN's numeric id, not a DN object.
/// </summary>
public interface IRegistrarStore
{
    bool IsRegistered(int dnID);
}

#endregion
