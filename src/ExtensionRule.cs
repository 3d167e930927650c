/*
 * A forwarding rule with a condition group, data string, forward Destination and integer priority,
 * also a calendar holder.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMExtensionRuleInterface]
public interface ExtensionRule : IOMSnapshot, ICalendarHolder, IDisposable
{
    RuleConditionGroup Conditions { get; }
    string Data { get; set; }
    Destination Forward { get; }
    int Priority { get; set; }
}
