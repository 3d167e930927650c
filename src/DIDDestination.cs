/*
 * Holds three DestinationStruct routes, for office hours, out of office hours and holidays, with
 * two flags named for switching to the latter two.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface DIDDestination
{
    bool AlterDestinationDuringHolidays { get; set; }
    bool AlterDestinationDuringOutOfOfficeHours { get; set; }
    DestinationStruct HolidaysDestination { get; set; }
    DestinationStruct OfficeHoursDestination { get; set; }
    DestinationStruct OutOfOfficeHoursDestination { get; set; }
}
