/*
 * Base contract for configuration snapshots: an integer ID, equality, Clone, and AttachOnSave and
 * DeleteOnSave. The attach and delete methods take further snapshots either as an enumerable or as
 * params, and HasAttached reports attachment.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface IOMSnapshot : IEquatable<object>
{
    [NullOMSerialization]
    int ID { get; }

    int GetHashCode();

    string ToString();

    IOMSnapshot Clone();

    void AttachOnSave(IEnumerable<IOMSnapshot> toSaveAfter);

    /// <summary>
    /// Because this takes params, AttachOnSave() can be called with no arguments and passes an
    /// empty array; DeleteOnSave works the same way.
    /// </summary>
    void AttachOnSave(params IOMSnapshot[] toSaveAfter);

    void DeleteOnSave(IEnumerable<IOMSnapshot> toDeleteAfter);

    void DeleteOnSave(params IOMSnapshot[] toDeleteAfter);

    [NullOMSerialization]
    bool HasAttached { get; }
}
