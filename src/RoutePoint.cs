/*
 * A route point is a DN with a calendar whose one extra member is a ScriptCode string.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMRoutePointInterface]
public interface RoutePoint : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    string ScriptCode { get; set; }
}
