using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	/// <summary>
	/// Registration data for one trunk, the external line given by Line; missing names read as an
	/// empty string.
	/// </summary>
	[OMTrunkRegTimesInterface]
	public interface TrunkRegTimes : IOMSnapshot
	{

		/// <summary>
		/// Trunk trunk corresponding to the instance of this class
		/// </summary>
		ExternalLine Line { get; }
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
