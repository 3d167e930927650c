using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface AvailableRouting
{
    AvailableRouting AvailableRoute { get; }
    AwayRouting AwayRoute { get; }
    bool BlockPushCalls { get; set; }
    CallTypeDestination Busy { get; }
    BusyDetectionType BusyDetection { get; set; }
    string CustomMessage { get; set; }
    string CustomName { get; set; }
    bool DisableRingGroupCalls { get; set; }
    string DisplayName { get; set; }
    int ForceChatStatus { get; set; }
    int ForceInternal { get; set; }
    int ForceQueueStatus { get; set; }
    string Name { get; }
    CallTypeDestination NoAnswer { get; }
    int NoAnswerTimeout { get; set; }
    CallTypeDestination NotRegistered { get; }
    bool RingMyMobile { get; set; }
    RoutingType TypeOfRouting { get; }

    Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule officehours, RuleConditionType rc);
    Destination GetCurrentDestination(DateTime now, RuleCallTypeType ct, Schedule[] officehours, RuleConditionType rc);
}
