/*
 * An outbound rule holds a Prefix, number length ranges, DN groups, DN ranges and external lines,
 * plus a Priority. It owns a list of OutboundRoute entries, reached by the int indexer or by
 * enumerating the rule, and NumberOfRoutes is settable.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMOutboundRuleInterface]
public interface OutboundRule : IOMStorable, IDisposable, IEnumerable<OutboundRoute>
{
    [OutboundRuleRoutesSerializer]
    OutboundRoute this[int idx] { get; }

    [OutboundRuleGroupsSerializer]
    Group[] DNGroups { get; set; }

    [OutboundRuleDNRangesSerializer]
    DNRange[] DNRanges { get; set; }

    ExternalLine[] ExternalLines { get; set; }

    string Name { get; set; }

    string NumberLengthRanges { get; set; }

    int NumberOfRoutes { get; set; }

    /// <summary>
    /// error: true makes any use of OutboundRoutes a compile error, not a warning.
    /// </summary>
    [NullOMSerialization]
    [System.Obsolete("OutboundRule implements IEnumerable<OutboundRoute>", error: true)]
    OutboundRoute[] OutboundRoutes { get; }

    string Prefix { get; set; }

    int Priority { get; set; }

    /// <summary>
    /// Creates a DNRange of the kind held in DNRanges.
    /// </summary>
    DNRange CreateDNRange();

    Tenant GetTenant();
}
