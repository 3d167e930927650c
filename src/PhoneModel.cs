/*
 * Describes a phone model by manufacturer, model name, revision and user agent identifier, with
 * four capability flags for blank SDP, receive-only, reinvite and replaces.
 */
using System;

namespace SOLLAVEX.Configuration;

public interface PhoneModel : IOMStorable, IDisposable
{
    bool CanBlankSDP { get; set; }

    bool CanReceiveOnly { get; set; }

    bool CanReinvite { get; set; }

    bool CanReplaces { get; set; }

    string Manufacturer { get; set; }

    string ModelName { get; set; }

    string Revision { get; set; }

    string UserAgentIdentifier { get; set; }
}
