/*
 * A DN subtype adding a gateway flag, a contact search by number whose min_len defaults to
 * uint.MaxValue, and a primary-group reset.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMConferencePlaceExtensionInterface]
public interface ConferencePlaceExtension : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    bool IsGateway { get; set; }

    PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue);
    bool ResetPrimaryGroup(Group g);
}
