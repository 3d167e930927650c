/*
 * A holiday held as separate day, month and year parts for start and end, plus start and end
 * times, with a name, prompt, recurrence flag and owning Group. Days and months are bytes and
 * years are ushort. Group.CreateOfficeHoliday fills them, with end day, month and year defaulting
 * to 0.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMOfficeHolidayInterface]
public interface OfficeHoliday : IOMStorable, IDisposable
{
    byte Day { get; set; }

    byte DayEnd { get; set; }

    string HolidayPrompt { get; set; }

    bool IsRecurrent { get; set; }

    byte Month { get; set; }

    byte MonthEnd { get; set; }

    string Name { get; set; }

    TimeSpan TimeOfEndDate { get; set; }

    TimeSpan TimeOfStartDate { get; set; }

    ushort Year { get; set; }

    ushort YearEnd { get; set; }

    Group GetOwner();
}
