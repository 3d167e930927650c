/*
 * Checks how stored date strings are read as UTC and how a DateTime is written back.
 */
using System;
using SOLLAVEX.Configuration;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void StringToDateTimeReadsEachStoredFormatAsUtc()
    {
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), Utility.StringToDateTime("2026-01-02 03:04:05"));
        Assert.Equal(new DateTime(2026, 1, 2, 0, 0, 0, DateTimeKind.Utc), Utility.StringToDateTime("2026-01-02"));
        // The offset is subtracted: 03:04:05 at +02 reads as 01:04:05 UTC.
        Assert.Equal(new DateTime(2026, 1, 2, 1, 4, 5, DateTimeKind.Utc), Utility.StringToDateTime("2026-01-02 03:04:05+02"));
        Assert.Equal(new DateTime(0, DateTimeKind.Utc), Utility.StringToDateTime(""));
        Assert.Equal("2026-01-02 03:04:05", Utility.DateTimeToString(new DateTime(2026, 1, 2, 3, 4, 5)));
    }
}
