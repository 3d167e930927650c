/*
 * Defines the kinds of hours a rule can follow, and a read-only snapshot describing one such
 * setting and which kinds of rules it covers.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
    public enum RuleHoursType
    {
        /// <summary>
        /// Members start at 1, so zero, the default value of this enum, matches no named member.
        /// </summary>
        AllHours = 1,
        OfficeHours = 2,
        OutOfOfficeHours = 3,
        SpecificHours = 4,
        SpecificHoursExcludingHolidays = 5,
        OutOfSpecificHours = 6,
        OutOfSpecificHoursIncludingHolidays = 7,
        Never = 8,
        BreakTime = 9
    }

    public interface RuleHours : IOMSnapshot
    {
        string Description { get; }

        RuleHoursType Type { get; }
        bool AppliesToInboundRules { get; }
        bool AppliesToExtensions { get; }
    }

}
