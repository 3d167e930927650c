/*
 * Declares the special menu contract: a DN that adds contact lookup by number and primary-group
 * reset.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMSpecialMenuInterface]
public interface SpecialMenu : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue);
    bool ResetPrimaryGroup(Group g);
}
