using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	/// <summary>
	/// Read-only runtime values by name; the indexer returns an empty string rather than null when
	/// a name is absent.
	/// </summary>
	[OMSbcRuntimeDataInterface]
	public interface SbcRuntimeData : IOMSnapshot
	{
		/// <summary>
		/// Returns Runtime data
		/// </summary>
		/// <param name="idx">Name of the variable</param>
		/// <returns>A value of the variable if exists, otherwise - empty string</returns>
		string this[string idx] { get; }

		/// <summary>
		/// Returns all runtime data in a name-value dictionary
		/// </summary>
		/// <returns>All runtime data in a name-value dictionary</returns>
		IDictionary<string, string> FullContent { get; }
	}
}
