/*
 * A ring group is a DN with a calendar that holds a Members DN list, a RingStrategy and a ushort
 * RingTime, with ForwardNoAnswer as a get-only destination. Its DN-based Members is not obsolete,
 * unlike the ones on Queue and Group, and it has its own serializer.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMRingGroupInterface]
public interface RingGroup : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    [DestinationSerializer("Destination")]

    Destination ForwardNoAnswer { get; }

    [RingGroupMembersSerializer]
    DN[] Members { get; set; }

    string Name { get; set; }

    StrategyType RingStrategy { get; set; }

    ushort RingTime { get; set; }
}
