/*
 * A DN subtype with first and last name, forwarding profiles and SRTP mode, plus factories for
 * custom forwarding profiles, forwarding rules and phone devices.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMExtensionInterface]
public interface Extension : DN, IOMStorable, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    string FirstName { get; set; }
    string LastName { get; set; }
    FwdProfile[] FwdProfiles { get; set; }
    SRTPModeType SRTPMode { get; set; }

    FwdProfile AddCustomFwdProfile(string name, RoutingType type);
    ExtensionRule CreateForwardingRule();
    PhoneDevice CreatePhoneDevice();
}
