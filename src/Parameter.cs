/*
 * A named, stored parameter with a string Value, a Description and a ParameterType. IPhoneSystem
 * reads and sets these by name.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMParameterInterface]
public interface Parameter : IOMStorable, IDisposable
{
    string Description { get; set; }

    string Name { get; set; }

    ParameterType Type { get; set; }

    string Value { get; set; }
}
