/*
 * A queue is a DN with a calendar that holds agents and managers, ring and master timeouts, a
 * polling strategy, intro and on-hold files, and position announcements. CreateAgent and
 * CreateManager build QueueAgent and QueueManager objects for QueueAgents and QueueManagers. The
 * older DN-based Members is obsolete.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMQueueInterface]
public interface Queue : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    ushort AnnouncementInterval { get; set; }

    bool AnnounceQueuePosition { get; set; }

    bool EnableIntro { get; set; }

    /// <summary>
    /// The attribute still applies across the blank line to ForwardNoAnswer, which is get-only.
    /// </summary>
    [DestinationSerializer("Destination")]

    Destination ForwardNoAnswer { get; }

    string IntroFile { get; set; }

    /// <summary>
    /// MasterTimeout, RingTimeout and AnnouncementInterval are all ushort, 0 to 65535.
    /// </summary>
    ushort MasterTimeout { get; set; }

    [NullOMSerialization]
    [System.Obsolete("Use QueueAgents instead")]
    DN[] Members { get; set; }

    string Name { get; set; }

    string OnHoldFile { get; set; }

    PollingStrategyType PollingStrategy { get; set; }

    [QueueAgentsSeializer]
    QueueAgent[] QueueAgents { get; set; }

    /// <summary>
    /// Get-only and marked NullOMSerialization, unlike QueueAgents, which has its own serializer.
    /// </summary>
    [NullOMSerialization]
    QueueAgent[] QueueAgentsSet { get; }

    [QueueManagersSeializer]
    QueueManager[] QueueManagers { get; set; }

    ushort RingTimeout { get; set; }

    QueueAgent CreateAgent(DN dn);

    QueueManager CreateManager(DN dn);
}
