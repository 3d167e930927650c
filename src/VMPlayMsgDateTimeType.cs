/*
 * None is zero and the default; the others choose 12- or 24-hour play.
 */
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	public enum VMPlayMsgDateTimeType
	{
		None = 0,
		Play12Hr = 1,
		Play24Hr = 2
	}

}
