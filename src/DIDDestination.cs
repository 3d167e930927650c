using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface DIDDestination
{
    bool AlterDestinationDuringHolidays { get; set; }
    bool AlterDestinationDuringOutOfOfficeHours { get; set; }
    RuleHours CalendarHours { get; set; }
    RuleHoursType CalendarHoursType { get; set; }
    RuleConditionGroup Conditions { get; }
    string CustomData { get; set; }
    string Data { get; set; }
    DIDDestination ForwardDestinations { get; }
    HolidaysHandling HolidaysActivity { get; set; }
    DestinationStruct HolidaysDestination { get; set; }
    Schedule Hours { get; set; }
    ExternalLine Line { get; }
    DestinationStruct OfficeHoursDestination { get; set; }
    DestinationStruct OutOfOfficeHoursDestination { get; set; }
    int PriorityHint { get; }
    string RuleName { get; set; }
}
