/*
 * Three modes numbered from zero; SRTPDisabled is the default value.
 */
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	public enum SRTPModeType
	{
		SRTPDisabled = 0,
		SRTPEnabled = 1,
		SRTPEnforced = 2
	}

}
