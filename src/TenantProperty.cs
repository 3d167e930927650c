/*
 * Declares a tenant setting with a name, a PropertyType, a value and a description, all settable.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	[OMTenantPropertyInterface]
	public interface TenantProperty : IOMSnapshot
	{
		string Name { get; set; }

		PropertyType Type { get; set; }

		string Value { get; set; }

		string Description { get; set; }
	}

}
