/*
 * Declares a storable, disposable audio feed record: name, source and AudioFeedType, plus gain,
 * volume, announcement pause and announcement playback settings.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMAudioFeedInterface]
public interface AudioFeed : IOMStorable, IDisposable
{
    bool AutoGain { get; set; }
    int MaxAnnouncementPause { get; set; }
    int MaxVolume { get; set; }
    int MinAnnouncementPause { get; set; }
    string Name { get; set; }
    bool NoPauseIfEmpty { get; set; }
    bool PlayAnnouncements { get; set; }
    string Source { get; set; }
    AudioFeedType Type { get; set; }
}
