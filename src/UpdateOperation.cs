/*
 * The underlying type is uint, and Inserted, Updated and Deleted are 0, 1 and 2.
 */
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	public enum UpdateOperation : uint
	{
		Inserted,
		Updated,
		Deleted
	}

}
