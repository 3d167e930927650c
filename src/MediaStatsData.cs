/*
 * Read-only named statistics: the string indexer reads one entry and FullContent exposes all
 * entries as a dictionary.
 */
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMMediaStatsDataInterface]
public interface MediaStatsData : IOMSnapshot
{
    string this[string idx] { get; }

    IDictionary<string, string> FullContent { get; }

    string Name { get; }
}
