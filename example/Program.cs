// Runs each job of the library once against the native core (here its stand-in under stubs/)
// and prints what comes back.
using System;
using System.Collections.Generic;
using System.Linq;
using SOLLAVEX.Configuration;
using SOLLAVEX.PBXAPI;

// Every job goes through this one root object; host, port and user are set before the connect
// wait.
var ps = PhoneSystem.Root;
// The first command-line argument is the host, falling back to localhost.
ps.Host = args.Length > 0 ? args[0] : "localhost";
ps.Port = 5480;
ps.Username = "admin";

// Prints the exception type and message instead of rethrowing, so one failing job does not stop
// the later ones.
void Job(string name, Action run)
{
    try
    {
        run();
    }
    catch (Exception ex)
    {
        Console.WriteLine($"  {name} failed: {ex.GetType().Name}: {ex.Message}");
    }
}

Console.WriteLine("1. Connect");
// Waits at most 5 seconds for the connection and 1 second for the call manager.
Console.WriteLine($"  connected={ps.WaitForConnect(TimeSpan.FromSeconds(5))} cm={ps.WaitForCMConnect(TimeSpan.FromSeconds(1))} version={ps.Version} build={ps.Build} config={ps.ConfigVersion}");

// Handlers are attached before any save, so changes made in steps 2 to 5 can be collected and
// printed in step 6.
var seen = new List<string>();
ps.Inserted += (s, e) => seen.Add(e.ToString());
ps.Updated += (s, e) => seen.Add(e.ToString());
ps.Deleted += (s, e) => seen.Add(e.ToString());
var tenant = ps.GetTenant();

Console.WriteLine("2. Directory numbers and extensions");
Job("extension", () =>
{
    var ext = tenant.CreateExtension("100");
    ext.FirstName = "Ada";
    ext.LastName = "Lovelace";
    ext.SetProperty("LANGUAGE", "en");
    ext.Save();
    // GetDNByNumber returns a DN; the cast throws if 100 is not an Extension, which Job reports.
    var back = (Extension)ps.GetDNByNumber("100");
    Console.WriteLine($"  saved {back.Number} {back.FirstName} {back.LastName} LANGUAGE={back.GetPropertyValue("LANGUAGE")} extensions={ps.GetExtensions().Length}");
    back.LastName = "King";
    back.Save();
    Console.WriteLine($"  changed last name to {((Extension)ps.GetDNByNumber("100")).LastName}");
    // 555 is never created, so ?. and ?? print nothing when the lookup returns null.
    Console.WriteLine($"  unknown number 555 gives {ps.GetDNByNumber("555")?.ToString() ?? "nothing"}");
});
// Run as its own job so the error from an empty number is printed without stopping later steps.
Job("empty number", () => tenant.CreateExtension(""));

Console.WriteLine("3. Other configuration objects");
Job("objects", () =>
{
    var queue = tenant.CreateQueue("800");
    queue.Name = "Support";
    queue.Save();
    var ivr = tenant.CreateIVR("801");
    ivr.Name = "Menu";
    ivr.Save();
    var group = tenant.CreateGroup("Sales");
    group.Save();
    var gateway = ps.CreateGateway();
    gateway.Name = "PSTN";
    gateway.Save();
    var holiday = tenant.CreateOfficeHoliday("New year", 1, 1);
    holiday.Save();
    // Counted before the IVR is deleted, so it is included.
    Console.WriteLine($"  queues={ps.GetQueues().Length} ivrs={ps.GetIVRs().Length} groups={ps.GetAll<Group>().Length} gateways={ps.GetGateways().Length} holidays={tenant.GetOfficeHolidays().Length}");
    ivr.Delete();
    // One rule: Monday from 09:00 to 17:00.
    var hours = new Schedule(RuleHoursType.SpecificHours);
    hours.Add(DayOfWeek.Monday, TimeSpan.FromHours(9), TimeSpan.FromHours(17));
    Console.WriteLine($"  office hours: {tenant.CalendarHoursType}, {tenant.Hours.HoursType.Type} as read, holidays {tenant.HolidaysActivity}");
    tenant.Hours = hours;
    tenant.Save();
    Console.WriteLine($"  office hours saved: {ps.GetTenant().CalendarHoursType} {ps.GetTenant().Hours}");
    // TryGetByID on the deleted IVR's ID shows whether the delete took effect.
    Console.WriteLine($"  queue by id: {ps.GetByID<Queue>(queue.ID).Name}; IVR found after delete: {ps.TryGetByID<IVR>(ivr.ID, out _)}");
});

Console.WriteLine("4. Parameters");
Job("parameters", () =>
{
    ps.SetParameter("MAX_CALLS", "10", ParameterType.Int32, "call limit");
    Console.WriteLine($"  MAX_CALLS={ps.GetParameterValue("MAX_CALLS")} ({ps.GetParameterByName("MAX_CALLS").Description}), count={ps.GetParameters().Length}");
    // Prints the bool from deleting an existing and an unknown name.
    Console.WriteLine($"  deleted={ps.DeleteParameter("MAX_CALLS")}, unknown deleted={ps.DeleteParameter("NO_SUCH")}");
});

Console.WriteLine("5. Batches");
Job("batch", () =>
{
    var batch = ps.CreateBatch("two extensions");
    // Appended to the batch but not saved, so the next line shows whether 101 exists before
    // Commit.
    batch.AppendUpdate(tenant.CreateExtension("101"), tenant.CreateExtension("102"));
    Console.WriteLine($"  before commit 101 stored: {ps.GetDNByNumber("101") != null}");
    using var result = batch.Commit();
    Console.WriteLine($"  {result.Explanation}; 101 stored: {ps.GetDNByNumber("101") != null}");
});

Console.WriteLine("6. Change events");
// Only the last three event strings, or all if fewer.
Console.WriteLine($"  {seen.Count} events, last: {string.Join(", ", seen.TakeLast(3))}");

Console.WriteLine("7. Lookups and snapshots");
Job("lookups", () =>
{
    using var byNumber = ps.CreateLookup<string, Extension>(() => ps.GetExtensions(), x => x.Number);
    Console.WriteLine($"  extension numbers: {string.Join(",", byNumber.Keys.OrderBy(x => x))}");
    var entry = tenant.CreatePhoneBookEntry();
    entry.FirstName = "Alan";
    entry.PhoneNumber = "+44 20 7946 0000";
    entry.Save();
    // Searches a digits-only number against an entry saved with a plus and spaces, with min_len 9.
    Console.WriteLine($"  phone book match for 02079460000: {tenant.FindContacts("02079460000", 9).FirstOrDefault()?.FirstName}");
    Console.WriteLine($"  cache: {string.Join(", ", ps.GetCacheHealthReport().Select(x => $"{x.Key}={x.Value}"))}");
});

Console.WriteLine("8. XML");
Job("xml", () =>
{
    var context = new SerializationExtension.Context();
    var xml = ((IOMSnapshot)ps.GetDNByNumber("100")).SerializeObject(context, null, null);
    Console.WriteLine($"  {xml.Name} with {xml.Elements().Count()} elements");
    // Renumbering to 103 keeps the rebuilt DN from reusing 100's number.
    xml.Element("Number").Value = "103";
    ((IOMStorable)ps.CreateFromXML(xml, tenant, context)).Save();
    Console.WriteLine($"  built again as 103: LANGUAGE={ps.GetDNByNumber("103").GetPropertyValue("LANGUAGE")}");
});

Console.WriteLine("9. Rights");
Job("rights", () =>
{
    var group = ps.GetGroupByName("Sales");
    // A new array with extension 100 appended replaces the members before the save.
    group.GroupMembers = group.GroupMembers.Append(group.CreateGroupMember(ps.GetDNByNumber("100"))).ToArray();
    group.Save();
    // Single throws unless the reloaded group has exactly one member.
    var member = ps.GetGroupByName("Sales").GroupMembers.Single();
    Console.WriteLine($"  member role: {ps.GetOverrides(member).rolename}; may change presence: {ps.GetRights(member).allowToChangePresence}");
});

Console.WriteLine("10. Statistics and logs");
Job("statistics", () =>
{
    // The QUEUECALLS set is initialized before the Support record is created and written with
    // update.
    ps.InitializeStatistics("QUEUECALLS");
    var stat = ps.CreateStatistics("QUEUECALLS", "Support");
    stat["answered"] = "3";
    stat.update();
    Console.WriteLine($"  records: {string.Join(", ", ps.GetAllStatisticsRecords("QUEUECALLS").Select(x => $"{x.GetName()} answered={x["answered"]}"))}");
    var internalStat = new InternalStat();
    ps.GetInternalStat(internalStat);
    Console.WriteLine($"  open native handles: {internalStat.ActiveHandles}");
    ps.ReportLogEvent(PhoneSystem.LogEventEntryType.Information, "example", 1, new[] { "done" });
});

Console.WriteLine("11. Call control");
Job("calls", () =>
{
    ps.MakeCall("100", "101");
    // Expects exactly one ringing leg from the call of 100 to 101.
    var ringing = ps.GetActiveConnections().Single(x => x.Status == ConnectionStatus.Ringing);
    Console.WriteLine($"  call {ringing.CallID}: {string.Join(", ", ps.GetCallParticipants(ringing.CallID).Select(x => $"{x.DN.Number} {x.Status}"))}");
    // Waited on synchronously and its result disposed at once.
    ringing.RouteToAsync(new DestinationStruct(ps.GetDNByNumber("800"))).GetAwaiter().GetResult().Dispose();
    Console.WriteLine($"  rerouted to queue 800: {string.Join(", ", ps.GetCallParticipants(ringing.CallID).Select(x => $"{x.DN.Number} {x.Status}"))}");
    ps.PickupCall("102", ringing);
    Console.WriteLine($"  after pickup by 102: {string.Join(", ", ps.GetCallParticipants(ringing.CallID).Select(x => $"{x.DN.Number} {x.Status}"))}");
    ps.DropCall(ringing);
    Console.WriteLine($"  after drop: {ps.GetActiveConnections().Length} connections");
});
Job("call from an unknown number", () => ps.MakeCall("555", "100"));

Console.WriteLine("12. Active connections");
Job("collector", () =>
{
    // Callbacks stay attached for the rest of the program.
    ps.CallStorage.AddCallMonitor((id, state) => Console.WriteLine($"  call {id} updated"), (id, state) => Console.WriteLine($"  call {id} removed"));
    ps.MakeCall("101", "102");
    Console.WriteLine($"  calls by id: {string.Join(", ", ps.GetActiveConnectionsByCallID().Select(x => $"{x.Key}:{x.Value.Count} legs"))}");
    ps.DropCall(ps.GetActiveConnections().First());
});

Console.WriteLine("13. Registrar and devices");
Job("registrar", () =>
{
    // The registrar takes a DN ID, so the number is resolved first.
    Console.WriteLine($"  100 registered: {ps.Registrar.IsRegistered(ps.GetDNByNumber("100").ID)}; detected devices: {ps.GetDetectedDevices().Length}; interfaces: {string.Join(", ", ps.GetNetInterfaces())}");
    ps.CleanUpVoiceMailBoxInformation();
});

ps.Disconnect();
Console.WriteLine($"Disconnected: connected={ps.Connected}");
