/*
 * Declares a storable codec record: name, RFC name, sampling rate, visibility and a read-only
 * Gateway array.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMCodecInterface]
public interface Codec : IOMStorable, IDisposable
{
    Gateway[] Gateways { get; }
    string Name { get; set; }
    string RFCName { get; set; }
    int SamplingRate { get; set; }
    int Visibility { get; set; }
}
