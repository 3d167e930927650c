/*
 * Links one DN to a Queue with a login status and a skill group. Priority is read-only and marked
 * NullOMSerialization.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMQueueAgentInterface]
public interface QueueAgent : IOMSnapshot, IDisposable
{
    [NullOMSerialization]
    DNRef DNRef { get; }

    DN DN { get; }

    Queue Queue { get; }

    QueueStatusType QueueStatus { get; set; }

    string SkillGroup { get; set; }

    [NullOMSerialization]
    int Priority { get; }
}
