/*
 * Three strategies; Hunt is zero and so the default value.
 */
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	public enum StrategyType
	{
		Hunt = 0,
		RingAll = 1,
		Paging = 2
	}

}
