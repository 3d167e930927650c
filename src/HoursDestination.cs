/*
 * Pairs an all-hours destination with an out-of-office-hours destination and a flag for
 * out-of-hours inactivity.
 */
namespace SOLLAVEX.Configuration;

public interface HoursDestination
{
    bool OutOfHoursInactive { get; set; }

    DestinationStruct AllHours { get; set; }

    DestinationStruct OutOfOfficeHours { get; set; }
}
