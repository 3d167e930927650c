/*
 * T is covariant and Y invariant, so an ISnapshotBuilder<Group, X> converts to
 * ISnapshotBuilder<DN, X> but never to one with a different Y.
 */
namespace SOLLAVEX.Configuration;

internal interface ISnapshotBuilder<out T, Y>
{
    T CatchData(Y y);
}
