/*
 * A DN subtype with auth ID, password, fax email address and outbound caller ID, plus contact
 * search whose min_len defaults to uint.MaxValue.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMFaxExtensionInterface]
public interface FaxExtension : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    string AuthID { get; set; }
    string AuthPassword { get; set; }
    string FaxEmailAddress { get; set; }
    string OutboundCallerId { get; set; }

    PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue);
    bool ResetPrimaryGroup(Group g);
}
