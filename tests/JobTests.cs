/*
 * Exercises the configuration library end to end through the shared PhoneSystem.Root: connecting,
 * storing configuration objects and their child items, parameters, batches, change notifications,
 * lookups, XML round trips, rights, statistics, call control and the registrar. Every test begins
 * with Connected, and most add extensions through NewExtension, so the objects they use are
 * already saved. Since all tests share the one static root, its settings and its events, the
 * assembly attribute runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Interop;
using SOLLAVEX.PBXAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test per job of the library, each through PhoneSystem.Root against the native core's
/// stand-in. The stand-in's store lives as long as the test process, so each test uses its own
/// numbers and names.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Sets host, port and user on the shared root on every call and fails the test unless the
    /// connection is up within five seconds; calling it again after Disconnect reconnects, which
    /// the first test relies on.
    /// </summary>
    internal static PhoneSystem Connected()
    {
        var ps = PhoneSystem.Root;
        ps.Host = "localhost";
        ps.Port = 5480;
        ps.Username = "admin";
        Assert.True(ps.WaitForConnect(TimeSpan.FromSeconds(5)));
        return ps;
    }

    /// <summary>
    /// Saves right after creating, so the number can be found by lookups and used as a call party
    /// or member.
    /// </summary>
    internal static Extension NewExtension(string number)
    {
        var ext = Connected().GetTenant().CreateExtension(number);
        ext.Save();
        return ext;
    }

    [Fact]
    public void ConnectReportsTheCoreAndDisconnects()
    {
        var ps = Connected();
        Assert.True(ps.WaitForCMConnect(TimeSpan.FromSeconds(1)));
        Assert.False(string.IsNullOrEmpty(ps.Version));
        Assert.False(string.IsNullOrEmpty(ps.Build));
        // ConfigVersion is a numeric string; saving one new extension must raise it.
        var before = int.Parse(ps.ConfigVersion);
        NewExtension("110");
        Assert.True(int.Parse(ps.ConfigVersion) > before);
        // After Disconnect the CM wait must fail within 50 ms, and Connected must bring the same
        // root back so later tests find it connected.
        ps.Disconnect();
        Assert.False(ps.Connected);
        Assert.False(ps.WaitForCMConnect(TimeSpan.FromMilliseconds(50)));
        Assert.True(Connected().Connected);
    }

    [Fact]
    public void ExtensionIsCreatedSavedReadChangedAndDeleted()
    {
        var ps = Connected();
        var ext = ps.GetTenant().CreateExtension("100");
        ext.FirstName = "Ada";
        ext.LastName = "Lovelace";
        ext.SetProperty("LANGUAGE", "en");
        ext.Save();
        // Reads the extension back by number instead of reusing ext, then checks names, the
        // LANGUAGE property and both listings.
        var back = (Extension)ps.GetDNByNumber("100");
        Assert.Equal("Ada", back.FirstName);
        Assert.Equal("en", back.GetPropertyByName("LANGUAGE").Value);
        Assert.Contains(ps.GetExtensions(), x => x.Number == "100");
        Assert.Contains(ps.GetDN(), x => x.Number == "100");
        back.LastName = "King";
        back.Save();
        Assert.Equal("King", ((Extension)ps.GetDNByNumber("100")).LastName);
        // After Delete, lookup by number returns null rather than throwing.
        back.Delete();
        Assert.Null(ps.GetDNByNumber("100"));
    }

    /// <summary>
    /// Round trip for any storable: Save must give a nonzero ID, the object must show in GetAll,
    /// TryGetByID and GetOnly by that ID, and after Delete TryGetByID must fail. Callers pass
    /// unsaved objects, since the first step saves.
    /// </summary>
    private static void StoredListedAndDeleted<T>(T obj) where T : class, IOMStorable
    {
        var ps = PhoneSystem.Root;
        obj.Save();
        Assert.NotEqual(0, obj.ID);
        Assert.Contains(ps.GetAll<T>(), x => x.ID == obj.ID);
        Assert.True(ps.TryGetByID<T>(obj.ID, out var back));
        Assert.Equal(obj.ID, back.ID);
        Assert.Single(ps.GetOnly<T>(obj.ID));
        obj.Delete();
        Assert.False(ps.TryGetByID<T>(obj.ID, out _));
    }

    [Fact]
    public void OtherConfigurationObjectsAreStoredListedAndDeleted()
    {
        var ps = Connected();
        var t = ps.GetTenant();
        StoredListedAndDeleted(t.CreateQueue("120"));
        StoredListedAndDeleted(t.CreateRingGroup("121"));
        StoredListedAndDeleted(t.CreateIVR("122"));
        StoredListedAndDeleted(t.CreateParkExtension("123"));
        StoredListedAndDeleted(t.CreateFaxExtension("124"));
        StoredListedAndDeleted(t.CreateConferencePlaceExtension("125"));
        StoredListedAndDeleted(t.CreateSpecialMenu("126"));
        StoredListedAndDeleted(t.CreateRoutePoint("127", "script"));
        StoredListedAndDeleted(t.CreateGroup("Support"));
        StoredListedAndDeleted(t.CreateOutboundRule());
        StoredListedAndDeleted(t.CreatePhoneBookEntry());
        StoredListedAndDeleted(t.CreateOfficeHoliday("New year", 1, 1));
        StoredListedAndDeleted(ps.CreateGateway());
        StoredListedAndDeleted(ps.CreateVoipProvider());
        StoredListedAndDeleted(ps.CreateCodec());
        StoredListedAndDeleted(ps.CreatePromptSet("Set", "set", "en", "US"));
        StoredListedAndDeleted(ps.CreateAnnouncement());
        StoredListedAndDeleted(ps.CreateAudioFeed());
        StoredListedAndDeleted(ps.CreateBlackListEntry());
        // Only one tenant exists, so each GetTenant call in these tests refers to it.
        Assert.Single(ps.GetTenants());
        Assert.NotEmpty(ps.GetRuleHourTypes());
        // Checks the tenant's defaults before they are changed: all-hours working hours, specific
        // calendar hours and default holiday handling.
        Assert.Equal(RuleHoursType.AllHours, t.Hours.HoursType.Type);
        Assert.Equal(RuleHoursType.SpecificHours, t.CalendarHoursType);
        Assert.Equal(RuleHoursType.SpecificHours, t.CalendarHours.Type);
        Assert.Equal(HolidaysHandling.Default, t.HolidaysActivity);
        // Monday 9:00 to 17:00 with holidays active; after saving, the tenant read again must
        // report an equal schedule and the Active holiday mode.
        var hours = new Schedule(RuleHoursType.SpecificHours) { HolidaysActivity = HolidaysHandling.Active };
        hours.Add(DayOfWeek.Monday, TimeSpan.FromHours(9), TimeSpan.FromHours(17));
        t.Hours = hours;
        t.Save();
        Assert.Equal(hours, ps.GetTenant().Hours);
        Assert.Equal(HolidaysHandling.Active, ps.GetTenant().HolidaysActivity);
        // An out-of-office-hours schedule with no intervals counts as active at the current time.
        Assert.True(new Schedule(RuleHoursType.OutOfOfficeHours).IsActiveTime(DateTime.Now));
        // The holiday runs from 24 December to 2 January, across the year end, so 1 January 2027
        // and 28 December 2026 must both fall in it. The New year holiday made above was already
        // deleted, so the name found must be Winter.
        var winter = t.CreateOfficeHoliday("Winter", 24, 12, dayend: 2, monthend: 1);
        winter.Save();
        Assert.True(t.IsHoliday(new DateTimeOffset(new DateTime(2027, 1, 1, 12, 0, 0, DateTimeKind.Local))));
        Assert.Equal("Winter", t.GetOfficeHolidayFor(new DateTime(2026, 12, 28, 12, 0, 0, DateTimeKind.Local))?.Name);
    }

    [Fact]
    public void MembersItemsAndRulesAreSavedWithTheirOwner()
    {
        var ps = Connected();
        var t = ps.GetTenant();
        var agent = NewExtension("128");
        var queue = t.CreateQueue("129");
        queue.Save();
        // Agents are created from the saved queue and assigned as a whole array; after the second
        // save the queue read back must hold one agent, extension 128.
        queue.QueueAgents = new[] { queue.CreateAgent(agent) };
        queue.Save();
        Assert.Equal("128", ((Queue)ps.GetDNByNumber("129")).QueueAgents.Single().DN.Number);
        var ring = t.CreateRingGroup("132");
        ring.Members = new DN[] { agent };
        ring.Save();
        Assert.Equal("128", ((RingGroup)ps.GetDNByNumber("132")).Members.Single().Number);
        var ivr = t.CreateIVR("133");
        ivr.Forwards = new[] { ivr.CreateIVRForward(1, IVRForwardType.Extension, agent) };
        ivr.Save();
        Assert.Equal("128", ((IVR)ps.GetDNByNumber("133")).Forwards.Single().ForwardDN.Number);
        var gateway = ps.CreateGateway();
        gateway.Name = "Trunk";
        gateway.Save();
        // An external line on the saved gateway, number 10000, whose routing rules are assigned as
        // an array and saved with the line.
        var line = t.CreateExternalLine(gateway, "10000");
        var rule = line.CreateRoutingRule();
        rule.RuleName = "Main DID";
        line.RoutingRules = new[] { rule };
        line.Save();
        Assert.Equal("Main DID", ((ExternalLine)ps.GetDNByNumber("10000")).RoutingRules.Single().RuleName);
        // Setting RoutingRules to null and saving must leave an empty list on re-read, not null.
        line.RoutingRules = null;
        line.Save();
        Assert.Empty(((ExternalLine)ps.GetDNByNumber("10000")).RoutingRules);
        var device = agent.CreatePhoneDevice();
        device.MAC = "0004F2A1B2C3";
        // The device is never saved on its own; a one-update batch commits it, after which it has
        // a nonzero ID, and the commit result is disposed at once.
        ps.CreateBatch("device").AppendUpdate(device).Commit().Dispose();
        Assert.NotEqual(0, device.ID);
        Assert.Equal("0004F2A1B2C3", device.MAC);
    }

    [Fact]
    public void ParametersAreSetReadNotifiedAndDeleted()
    {
        var ps = Connected();
        Assert.True(ps.SetParameter("P_ONE", "1"));
        // SetParameter returns true on success; the second form also sets type and description.
        Assert.True(ps.SetParameter("P_TWO", "2", ParameterType.Int32, "second"));
        Assert.Equal("1", ps.GetParameterValue("P_ONE"));
        Assert.Equal("second", ps.GetParameterByName("P_TWO").Description);
        Assert.Contains(ps.GetParameters(), x => x.Name == "P_TWO");
        var updated = new List<int>();
        // The handler is attached only around NotifyParameterUpdate, which must raise Updated with
        // the parameter's record ID although its value did not change.
        NotificationEventHandler onUpdate = (s, e) => updated.Add(e.RecID);
        ps.Updated += onUpdate;
        Assert.True(ps.NotifyParameterUpdate("P_ONE"));
        ps.Updated -= onUpdate;
        Assert.Contains(ps.GetParameterByName("P_ONE").ID, updated);
        Assert.True(ps.DeleteParameter("P_ONE"));
        // DeleteParameters removes several names at once; afterwards both lookups by name and by
        // value return null.
        ps.DeleteParameters(new[] { "P_TWO" });
        Assert.Null(ps.GetParameterByName("P_ONE"));
        Assert.Null(ps.GetParameterValue("P_TWO"));
    }

    [Fact]
    public void BatchReachesTheStoreOnCommit()
    {
        var ps = Connected();
        var old = NewExtension("130");
        var a = ps.GetTenant().CreateExtension("131");
        var batch = ps.CreateBatch("two changes");
        // AppendUpdate and AppendDelete return the batch so calls chain, and neither change
        // reaches the store before Commit, as the next two asserts show.
        batch.AppendUpdate(a).AppendDelete(ps.GetDNByNumber("130"));
        Assert.Null(ps.GetDNByNumber("131"));
        Assert.NotNull(ps.GetDNByNumber("130"));
        // The commit result is disposed at the end of the test by using.
        using var result = batch.Commit();
        // The explanation begins with the batch name followed by the counts of the commit.
        Assert.StartsWith("two changes: 3 inserted", result.Explanation);
        Assert.NotNull(ps.GetDNByNumber("131"));
        Assert.Null(ps.GetDNByNumber("130"));
    }

    [Fact]
    public void ChangeEventsNameTheClassAndTheRecord()
    {
        var ps = Connected();
        var seen = new List<string>();
        NotificationEventHandler log = (s, e) => seen.Add(e.ToString());
        ps.Inserted += log;
        ps.Updated += log;
        ps.Deleted += log;
        var ext = NewExtension("140");
        ext.FirstName = "Grace";
        ext.Save();
        ext.Delete();
        ps.Inserted -= log;
        ps.Updated -= log;
        ps.Deleted -= log;
        // Each notification prints as kind, entity name and record ID joined by dots, so one
        // extension's insert, update and delete give three distinct strings.
        Assert.Contains($"Inserted.Wextension.{ext.ID}", seen);
        Assert.Contains($"Updated.Wextension.{ext.ID}", seen);
        Assert.Contains($"Deleted.Wextension.{ext.ID}", seen);
    }

    [Fact]
    public void LookupsFollowTheStore()
    {
        var ps = Connected();
        // A cache keyed by extension number and filled from GetExtensions; an extension saved
        // after the cache exists must be found, so the cache follows inserts.
        using var byNumber = (OMLookupCache<string, Extension>)ps.CreateLookup<string, Extension>(() => ps.GetExtensions(), x => x.Number);
        NewExtension("150");
        Assert.Single(byNumber.Lookup("150"));
        var entry = ps.GetTenant().CreatePhoneBookEntry();
        entry.PhoneNumber = "+44 20 7946 0150";
        entry.Save();
        // With a minimum length of 9, 02079460150 matches the stored +44 20 7946 0150; without
        // that argument the same number finds nothing.
        Assert.Single(ps.GetTenant().FindContacts("02079460150", 9));
        Assert.Empty(ps.GetTenant().FindContacts("02079460150"));
        var dn = ps.GetDNByNumber("150");
        // SetProperty returns true when it takes the value; the DN is cast to IOMStorable to save
        // it.
        Assert.True(dn.SetProperty("COLOR", "green"));
        ((IOMStorable)dn).Save();
        Assert.Equal("green", ps.GetDNByNumber("150").GetPropertyValue("COLOR"));
        // The cache health report is a keyed collection that must include ActiveHandles.
        Assert.Contains("ActiveHandles", ps.GetCacheHealthReport().Keys);
    }

    [Fact]
    public void ObjectIsSerializedAndBuiltAgainFromXml()
    {
        var ps = Connected();
        var ext = ps.GetTenant().CreateExtension("160");
        ext.SetProperty("DEPARTMENT", "R&D");
        ext.Save();
        var context = new SerializationExtension.Context();
        // The snapshot serializes to an element named Extension with a Number child; changing that
        // child to 161 and rebuilding with the same context gives a new extension that, once
        // saved, still carries R&D, ampersand included.
        var xml = ((IOMSnapshot)ps.GetDNByNumber("160")).SerializeObject(context, null, null);
        Assert.Equal("Extension", xml.Name.LocalName);
        xml.Element("Number").Value = "161";
        var copy = (IOMStorable)ps.CreateFromXML(xml, ps.GetTenant(), context);
        copy.Save();
        Assert.Equal("R&D", ps.GetDNByNumber("161").GetPropertyValue("DEPARTMENT"));
    }

    [Fact]
    public void RightsComeFromTheGroupRole()
    {
        var ps = Connected();
        var group = ps.GetTenant().CreateGroup("Sales");
        group.Save();
        // GroupMembers is an array, so the new member is appended to a copy that replaces it
        // before the second save.
        group.GroupMembers = group.GroupMembers.Append(group.CreateGroupMember(NewExtension("170"))).ToArray();
        group.Save();
        var member = ps.GetGroupByName("Sales").GroupMembers.Single();
        // A member's rights and overrides both name the users role; the group's rights for that
        // role leave allowToChangePresence unset, while the member's effective rights resolve it
        // to false.
        Assert.Equal("users", ps.GetRights(member).rolename);
        Assert.Equal("users", ps.GetOverrides(member).rolename);
        Assert.Null(ps.GetRights(group, "users").allowToChangePresence);
        Assert.False(ps.GetRights(member).allowToChangePresence);
    }

    [Fact]
    public void StatisticsAndLogsAreKept()
    {
        var ps = Connected();
        ps.InitializeStatistics("QUEUECALLS");
        var stat = ps.CreateStatistics("QUEUECALLS", "q1");
        // The value is set by indexer and written through update on the Wstatistics cast;
        // DeinitializeStatistics then removes every record of that kind.
        stat["answered"] = "3";
        ((Wstatistics)stat).update();
        var record = ps.GetAllStatisticsRecords("QUEUECALLS").Single();
        Assert.Equal("3", record["answered"]);
        ps.DeinitializeStatistics("QUEUECALLS");
        Assert.Empty(ps.GetAllStatisticsRecords("QUEUECALLS"));
        var stats = new InternalStat();
        // Both internal statistics calls fill the object passed in rather than returning one.
        ps.GetInternalStat(stats);
        Assert.True(stats.ActiveHandles > 0);
        var heap = new InternalHeapStat();
        ps.GetInternalHeapStat(heap);
        Assert.True(heap.TotalMemory > 0);
        // Neither log call is followed by an assert; the test only requires that they do not
        // throw.
        ps.ReportLogEvent(PhoneSystem.LogEventEntryType.Warning, "tests", 7, new[] { "disk" });
        ps.ReportLogEvents(new SOLLAVEXLogEvent("tests", false) { entrytype = PhoneSystem.LogEventEntryType.Information, prms = new[] { "ok" } });
    }

    [Fact]
    public void CallsAreMadePickedUpAndDropped()
    {
        var ps = Connected();
        NewExtension("180");
        NewExtension("181");
        NewExtension("182");
        // Calling 181 from 180 leaves 181 ringing; 182 picks that connection up, so the
        // participants become 180 and 182.
        ps.MakeCall("180", "181");
        var ringing = ps.GetActiveConnections().Single(x => x.DN.Number == "181");
        Assert.Equal(ConnectionStatus.Ringing, ringing.Status);
        ps.PickupCall("182", ringing);
        Assert.Equal(new[] { "180", "182" }, ps.GetCallParticipants(ringing.CallID).Select(x => x.DN.Number).OrderBy(x => x));
        // Only public_topic is checked afterwards on the connection read back by ID.
        ps.AttachConnectionData(ringing, new Dictionary<string, string> { ["public_topic"] = "billing", ["private"] = "x" });
        Assert.Equal("billing", ps.GetByID<ActiveConnection>(ringing.ID)["public_topic"]);
        ps.RecordCall(ringing.CallID, "180", true);
        // RecordCall with true must set recordstate to 1.
        Assert.Equal("1", ps.GetByID<ActiveConnection>(ringing.ID)["recordstate"]);
        ps.DropCall(ringing);
        Assert.Empty(ps.GetCallParticipants(ringing.CallID));
        // An unknown caller number makes MakeCall throw OperationFailed, whose reason text names
        // 999.
        var failure = Assert.Throws<OperationFailed>(() => ps.MakeCall("999", "180"));
        Assert.Contains("999", failure.TheResult.ReasonText);
    }

    [Fact]
    public async Task CallsAreDivertedTransferredJoinedAndMonitored()
    {
        var ps = Connected();
        foreach (var n in new[] { "183", "184", "185", "186" })
            NewExtension(n);
        ps.MakeCall("183", "184");
        var call = ps.GetActiveConnections().Single(x => x.DN.Number == "184");
        // The answering party moves 184 to 185 by divert, to 186 by number, back to 185 by DN,
        // then to 186 by transfer; routing to unknown 999 must throw.
        ps.DivertCall(call.CallID, "184", "185", false);
        Assert.Equal("185", ps.GetByID<ActiveConnection>(call.ID).DN.Number);
        (await call.RouteToAsync("186")).Dispose();
        Assert.Equal("186", ps.GetByID<ActiveConnection>(call.ID).DN.Number);
        (await call.RouteToAsync(new DestinationStruct(ps.GetDNByNumber("185")))).Dispose();
        Assert.Equal("185", ps.CallStorage.GetActiveConnection(call.CallID, call.CallConnectionID).DN.Number);
        await Assert.ThrowsAsync<OperationFailed>(() => call.RouteToAsync("999"));
        ps.TransferCall(call.CallID, "185", "186");
        Assert.Equal("186", ps.GetByID<ActiveConnection>(call.ID).DN.Number);
        ps.HandsFreeIntercomAnswer(ps.GetByID<ActiveConnection>(call.ID));
        Assert.Equal(ConnectionStatus.Connected, ps.GetByID<ActiveConnection>(call.ID).Status);
        ps.Listen(call.CallID, "185");
        ps.WhisperTo(call.CallID, "184", "186");
        // After 185 listens and 184 whispers, the call counts four participants: these two plus
        // the two parties talking.
        Assert.Equal(4, ps.GetCallParticipants(call.CallID).Length);
        ps.MakeCall("184", "185");
        var other = ps.GetActiveConnections().First(x => x.CallID != call.CallID && x.DN.Number == "185");
        // Joining moves the second call's connection into the first call, so its CallID becomes
        // the first call's.
        ps.JoinCalls("185", null, ps.GetByID<ActiveConnection>(call.ID), other);
        Assert.Equal(call.CallID, ps.GetByID<ActiveConnection>(other.ID).CallID);
        // MakeCall also accepts a parameter dictionary, here giving only the destination.
        ps.MakeCall("186", new Dictionary<string, string> { [CallControlAPI.P_CA_TO] = "183" });
        Assert.Throws<OperationFailed>(() => ps.InvokeCommand("Unknown", new Dictionary<string, string>()));
        ps.DropCall(call);
    }

    [Fact]
    public void ActiveConnectionsAreKeptByTheCallCollector()
    {
        var ps = Connected();
        NewExtension("190");
        NewExtension("191");
        var states = new List<OMCallCollector.CallStateSnapshot>();
        var removed = new List<int>();
        // The first callback receives each call's state snapshot, the second the ID of each
        // removed call.
        ps.CallStorage.AddCallMonitor((id, state) => states.Add(state), (id, state) => removed.Add(id));
        var before = DateTime.UtcNow;
        ps.MakeCall("190", "191");
        var after = DateTime.UtcNow;
        var call = ps.GetActiveConnections().First(x => x.DN.Number == "190").CallID;
        // Each participant's LastChangeStatus must fall between UTC readings taken just before and
        // after MakeCall.
        Assert.All(ps.GetCallParticipants(call), x => Assert.InRange(x.LastChangeStatus, before, after));
        // Connections are grouped by call ID cast to uint; this call has two.
        Assert.Equal(2, ps.GetActiveConnectionsByCallID()[(uint)call].Count);
        Assert.Contains(states, x => x.ID == call);
        // Connection 1 of the call exists until DropCall for 190 ends it and fires the removal
        // callback.
        Assert.NotNull(ps.CallStorage.GetActiveConnection(call, 1));
        ps.DropCall(call, "190");
        Assert.Contains(call, removed);
        Assert.Null(ps.CallStorage.GetActiveConnection(call, 1));
    }

    [Fact]
    public void RegistrarDevicesAndVoiceMailAreRead()
    {
        var ps = Connected();
        var ext = NewExtension("195");
        // A new extension with no device is not registered, whether asked through the registrar by
        // ID or on the extension.
        Assert.False(ps.Registrar.IsRegistered(ext.ID));
        Assert.False(ext.IsRegistered);
        Assert.Empty(ps.GetDetectedDevices());
        // The network interface list must include the loopback address.
        Assert.Contains("127.0.0.1", ps.GetNetInterfaces());
        ps.CleanUpVoiceMailBoxInformation();
    }
}
