/*
 * Declares the park extension contract: a storable, comparable DN that adds a contact search and a
 * primary-group reset.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMParkExtensionInterface]
public interface ParkExtension : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue);
    bool ResetPrimaryGroup(Group g);
}
