/*
 * Groups three read-only CallTypeDestination routes, named busy, no answer and not registered.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface AvailableRouting
{
    CallTypeDestination Busy { get; }
    CallTypeDestination NoAnswer { get; }
    CallTypeDestination NotRegistered { get; }
}
