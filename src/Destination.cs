/*
 * A route target: a DestinationType with an internal DN or external string, copied between
 * instances by CopyFrom and CopyTo.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface Destination
{
    string External { get; set; }
    DN Internal { get; set; }
    DestinationType To { get; set; }

    void CopyFrom(Destination source);
    void CopyTo(Destination destination);
}
