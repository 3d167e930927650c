/*
 * Declares a storable, disposable announcement record with a name, a source and an
 * AnnouncementType.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMAnnouncementInterface]
public interface Announcement : IOMStorable, IDisposable
{
    String Name { get; set; }
    String Source { get; set; }
    AnnouncementType Type { get; set; }
}
