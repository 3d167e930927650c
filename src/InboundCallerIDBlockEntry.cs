/*
 * A storable caller ID with a description, tied to a Group. Group.CreateInboundCallerIDBlockEntry
 * makes these with both strings defaulting to empty.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMIncomingCallerIDBlockEntryInterface]
public interface InboundCallerIDBlockEntry : IOMStorable, IDisposable
{
    string CallerID { get; set; }

    string Description { get; set; }

    Group GetOwner();
}
