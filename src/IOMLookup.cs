/*
 * Maps keys to groups of snapshots. Lookup returns an enumerable, so one key can match many
 * objects, and Updated signals changes. IPhoneSystem.CreateLookup builds instances from a getall
 * function and a key selector.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface IOMLookup<Tkey, Tobj> : IDisposable
    where Tkey : class
    where Tobj : class, IOMSnapshot
{
    IEnumerable<Tobj> Lookup(Tkey value);

    IEnumerable<Tkey> Keys { get; }

    event EventHandler Updated;
}
