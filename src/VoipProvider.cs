/*
 * Extends Gateway with provider settings: proxy and STUN endpoints, registration contact choice
 * and interval, and a SIP field parameter.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	[OMVoipProviderInterface]
	public interface VoipProvider : Gateway
	{
		[Obsolete("User ExternalLine.AuthID instead")]
		string AuthID { get; set; }
		[Obsolete("User ExternalLine.AuthPassword instead")]
		string AuthPassword { get; set; }
		string ProxyHost { get; set; }

		/// <summary>
		/// Ports are ushort, so they hold 0 to 65535; StunServerPort has the same range.
		/// </summary>
		ushort ProxyPort { get; set; }

		IPInRegistrationContactType IPInRegistrationContact { get; set; }
		string SpecifiedIPForRegistrationContact { get; set; }
		string StunServerHost { get; set; }
		ushort StunServerPort { get; set; }
		int TimeBetweenReg { get; set; }

		[SIPFieldWithDIDSerializer()]
		GatewayParameter SIPFieldWithDID { get; set; }
	}

}
