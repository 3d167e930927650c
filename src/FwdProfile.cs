/*
 * A forwarding profile: available routes (busy, no answer, not registered) and away routes
 * (external, internal), busy detection, no-answer timeout, display text and forced statuses; its
 * name and routing type are read-only.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMFwdProfileInterface]
public interface FwdProfile : IOMSnapshot, IDisposable
{
    AvailableRouting AvailableRoute { get; }
    AwayRouting AwayRoute { get; }
    bool BlockPushCalls { get; set; }
    BusyDetectionType BusyDetection { get; set; }
    string CustomMessage { get; set; }
    string CustomName { get; set; }
    bool DisableRingGroupCalls { get; set; }
    string DisplayName { get; set; }
    int ForceChatStatus { get; set; }
    int ForceInternal { get; set; }
    int ForceQueueStatus { get; set; }
    string Name { get; }
    int NoAnswerTimeout { get; set; }
    bool RingMyMobile { get; set; }
    RoutingType TypeOfRouting { get; }

    /// <summary>
    /// Returns a Destination for a time, call type and rule condition; the overload below takes an
    /// array of office-hour schedules instead of one.
    /// </summary>
    Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule officehours, RuleConditionType rc);
    Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule[] officehours, RuleConditionType rc);
}
