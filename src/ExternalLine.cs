/*
 * A DN subtype for an external line: gateway, credentials, DID numbers, direction, outbound caller
 * ID and simultaneous call count, with inbound routing rules and outbound rules.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMExternalLineInterface]
public interface ExternalLine : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    int AnswerAfter { get; set; }
    string AuthID { get; set; }
    string AuthPassword { get; set; }
    string DIDNumbers { get; set; }
    DirectionType Direction { get; set; }
    string ExternalNumber { get; set; }
    Gateway Gateway { get; set; }
    string OutboundCallerID { get; set; }
    /// <summary>
    /// RoutingRules is replaced as a whole array; RoutingRulesSet is read-only, AppendRules returns
    /// count rules and CreateRoutingRule returns one.
    /// </summary>
    ExternalLineRule[] RoutingRules { get; set; }
    ExternalLineRule[] RoutingRulesSet { get; }
    int SimultaneousCalls { get; set; }
    TrunkRegTimes TrunkRegTimes { get; }

    ExternalLineRule[] AppendRules(int count);
    ExternalLineRule CreateRoutingRule();
    PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue);
    OutboundRule[] GetOutboundRules();
    bool ResetPrimaryGroup(Group g);
}
