using System;
using System.Linq;
using SOLLAVEX.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    private static PhoneSystem Connected()
    {
        var ps = PhoneSystem.Root;
        ps.Host = "localhost";
        ps.Port = 5480;
        Assert.True(ps.WaitForConnect(TimeSpan.FromSeconds(5)));
        return ps;
    }

    [Fact]
    public void ExtensionIsCreatedSavedReadChangedAndDeleted()
    {
        var ps = Connected();
        var ext = ps.GetTenant().CreateExtension("100");
        ext.FirstName = "Ada";
        ext.LastName = "Lovelace";
        ext.Save();
        var back = (Extension)ps.GetDNByNumber("100");
        Assert.Equal("Ada", back.FirstName);
        Assert.Contains(ps.GetExtensions(), x => x.Number == "100");
        back.LastName = "King";
        back.Save();
        Assert.Equal("King", ((Extension)ps.GetDNByNumber("100")).LastName);
        back.Delete();
        Assert.Null(ps.GetDNByNumber("100"));
    }
}
