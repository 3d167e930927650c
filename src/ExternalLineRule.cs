/*
 * A routing rule of an external line: name, conditions, data and custom data, read-only priority
 * hint and a DIDDestination holding its targets.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMExternalLineRuleInterface]
public interface ExternalLineRule : IOMSnapshot, ICalendarHolder, IDisposable
{
    RuleConditionGroup Conditions { get; }
    string CustomData { get; set; }
    string Data { get; set; }
    DIDDestination ForwardDestinations { get; }
    ExternalLine Line { get; }
    int PriorityHint { get; }
    string RuleName { get; set; }
}
