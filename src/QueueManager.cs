/*
 * Links one DN, also readable as a DNRef, to a Queue.
 */
namespace SOLLAVEX.Configuration;

public interface QueueManager : IOMSnapshot
{
    [NullOMSerialization]
    DNRef DNRef { get; }

    DN DN { get; }

    Queue Queue { get; }
}
