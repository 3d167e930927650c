/*
 * Calendar contract shared by Group, IVR, Queue, RingGroup and RoutePoint. It holds a Schedule of
 * Hours plus a calendar hours type, a calendar rule and a HolidaysHandling choice; the last three
 * are marked NullOMSerialization.
 */
namespace SOLLAVEX.Configuration;

public interface ICalendarHolder
{
    [ScheduleSerializer]
    Schedule Hours { get; set; }

    [NullOMSerialization]
    RuleHoursType CalendarHoursType { get; set; }

    [NullOMSerialization]
    RuleHours CalendarHours { get; set; }

    [NullOMSerialization]
    HolidaysHandling HolidaysActivity { get; set; }
}

/// <summary>
/// Default is 0, so default(HolidaysHandling) is Default.
/// </summary>
public enum HolidaysHandling
{
    Default, // no holidays override
    Ignore, // ignore the holidays
    Inactive,
    Active
}
