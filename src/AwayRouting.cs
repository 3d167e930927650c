/*
 * Holds two read-only HoursDestination routes, one external and one internal.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface AwayRouting
{
    HoursDestination External { get; }
    HoursDestination Internal { get; }
}
