/*
 * Checks rules, branches and error paths against a phone system connection taken from the JobTests
 * helper. The rules are number uniqueness, lookup re-keying, batched parameters, call data and
 * pickup, forwarding profile saves, and logging while disconnected. Each test creates extensions
 * from its own number range (300, 310, 320, 330), so one test's extensions do not land on
 * another's numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Exceptions;
using SOLLAVEX.PBXAPI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void NumbersMustBeGivenAndUnique()
    {
        var tenant = JobTests.Connected().GetTenant();
        JobTests.NewExtension("300");
        // NewExtension has already made "300", so creating it again throws, and an empty queue
        // number gets its own exception.
        Assert.Throws<ObjectAlreadyExistsException>(() => tenant.CreateExtension("300"));
        Assert.Throws<DNNameIsNotSpecified>(() => tenant.CreateQueue(""));
    }

    [Fact]
    public void LookupMovesAnObjectWhenItsKeyChangesAndDropsEmptyKeys()
    {
        var ps = JobTests.Connected();
        JobTests.NewExtension("310");
        // The lookup is keyed by first name over extensions numbered from "31", and "using"
        // disposes it when the test ends.
        using var byName = ps.CreateLookup<string, Extension>(() => ps.GetExtensions().Where(x => x.Number.StartsWith("31")), x => x.FirstName);
        var ext = (Extension)ps.GetDNByNumber("310");
        ext.FirstName = "Linus";
        ext.Save();
        Assert.Single(byName.Lookup("Linus"));
        // An extension with a blank first name must add no empty key.
        Assert.DoesNotContain("", byName.Keys);
        ext.Delete();
        // After the delete, the lookup for "Linus" returns nothing and the key itself is gone.
        Assert.Empty(byName.Lookup("Linus"));
        Assert.DoesNotContain("Linus", byName.Keys);
    }

    [Fact]
    public void ParameterSetThroughATransactionWaitsForCommit()
    {
        var ps = JobTests.Connected();
        var batch = ps.CreateBatch("parameters");
        ps.SetParameter("P_LATER", "x", batch);
        // Before the commit the parameter is not visible at all, not even as an empty value.
        Assert.Null(ps.GetParameterByName("P_LATER"));
        batch.Commit().Dispose();
        Assert.Equal("x", ps.GetParameterValue("P_LATER"));
    }

    [Fact]
    public void OnlyPublicConnectionDataIsAttachedAndOnlyRingingCallsArePickedUp()
    {
        var ps = JobTests.Connected();
        JobTests.NewExtension("320");
        JobTests.NewExtension("321");
        ps.MakeCall("320", "321");
        var caller = ps.GetActiveConnections().Single(x => x.DN.Number == "320");
        ps.AttachConnectionData(caller, new Dictionary<string, string> { ["public_note"] = "vip", ["note"] = "secret" });
        var stored = ps.GetByID<ActiveConnection>(caller.ID);
        Assert.Equal("vip", stored["public_note"]);
        // Only the "public_" key keeps its value, while the other key reads back as an empty
        // string.
        Assert.Equal("", stored["note"]);
        // Picking up the caller's own connection fails with a final status of Failed.
        var failure = Assert.Throws<OperationFailed>(() => ps.PickupCall("321", caller));
        Assert.Equal(CallControlResult.CallRequestStatus.Failed, failure.TheResult.FinalStatus);
        ps.DropCall(caller);
        // Dropping the same connection a second time fails.
        Assert.Throws<OperationFailed>(() => ps.DropCall(caller));
    }

    [Fact]
    public void ForwardingProfileLeftOutOfTheListIsDeletedOnSave()
    {
        var ps = JobTests.Connected();
        var ext = JobTests.NewExtension("330");
        ext.AddCustomFwdProfile("Lunch", RoutingType.Away);
        ext.AddCustomFwdProfile("Meeting", RoutingType.Away);
        ext.Save();
        var back = (Extension)ps.GetDNByNumber("330");
        Assert.Equal(new[] { "Lunch", "Meeting" }, back.FwdProfiles.Select(x => x.Name).OrderBy(x => x));
        // Saving a list without "Lunch" deletes that profile, which the reload below confirms.
        back.FwdProfiles = back.FwdProfiles.Where(x => x.Name != "Lunch").ToArray();
        back.Save();
        Assert.Equal(new[] { "Meeting" }, ((Extension)ps.GetDNByNumber("330")).FwdProfiles.Select(x => x.Name));
    }

    [Fact]
    public void LogEventsNeedTheConnection()
    {
        var ps = JobTests.Connected();
        ps.Disconnect();
        Assert.Throws<PBXIsNotConnected>(() => ps.ReportLogEvent(PhoneSystem.LogEventEntryType.Error, "tests", 1, new[] { "x" }));
        // Calls the helper again once the check is done, so the disconnect does not carry over.
        JobTests.Connected();
    }
}
