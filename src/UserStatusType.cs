/*
 * Available is zero and so the default value; Away is one.
 */
using System.Xml.Serialization;
using System.Collections.Concurrent;

namespace SOLLAVEX.Configuration
{
	public enum UserStatusType
	{
		Available = 0,
		Away = 1
	}


}
