/*
 * A named DN property with value, PropertyType and description, readable as a snapshot and
 * disposable.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMDNPropertyInterface]
public interface DNProperty : IOMSnapshot, IDisposable
{
    string Description { get; set; }
    string Name { get; set; }
    PropertyType Type { get; set; }
    string Value { get; set; }
}
