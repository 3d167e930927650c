using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	/// <summary>
	/// A removable statistics record kept as name-value pairs; changes reach storage only through
	/// update.
	/// </summary>
	public interface Statistics : IOMRemovable
	{
		/// <summary>
		/// Clears all values in the instance of this class
		/// </summary>
		void clearall();

		/// <summary>
		/// Reads and writes a single entry of Content by name.
		/// </summary>
		string this[string idx] { get; set; }

		/// <summary>
		/// An associative array for all variables, attributes, tags and their values
		/// </summary>
		Dictionary<string,string> Content { get; set; }

		/// <summary>
		/// Returns all elements with defined name in an array
		/// </summary>
		/// <param name="a">Name of the array to return</param>
		/// <returns>An array of strings of the selected array from XML, replying to specified name</returns>
		string[] GetArray(string a);

		/// <summary>
		/// Returns the name of statistics as defined in the XML
		/// </summary>
		/// <returns>String representation of statistics name</returns>
		string GetName();

		/// <summary>
		/// Returns type of statistics as defined in the XML 
		/// </summary>
		/// <returns>String representation of statistics type</returns>
		string GetType();

		/// <summary>
		/// Serializes this class into XML and imports into the mvcentrespdatastructures (internal database)
		/// </summary>
		/// <returns>true if successful update, false otherwise</returns>
		bool update();

		/// <summary>
		/// Same as update() but explicitly specifies sfw.refresh_configuration(rMasterConfigStatisticsUpdated) to be called internally after update in case paremeter recache_after_update is true
		/// </summary>
		/// <param name="recache_after_update">Explicitly specifies sfw.refresh_configuration(rMasterConfigStatisticsUpdated) to be called internally after update in case paremeter recache_after_update is true</param>
		/// <returns>true if successful update, false otherwise</returns>
		bool update(Boolean recache_after_update);
	}

}
