/*
 * A read-only registration for a DN: contact, source address, user agent, expiry time, and a
 * string indexer for further values.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMRegistrarRecordInterface]
public interface RegistrarRecord : IOMSnapshot, IDisposable
{
    string Contact { get; }

    [NullOMSerialization]
    DNRef DNRef { get; }

    DN DN { get; }

    DateTime Expires { get; }

    string SourceAddress { get; }

    string UserAgent { get; }

    string this[string key] { get; }
}
