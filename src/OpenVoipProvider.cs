/*
 * Serialization attributes for VoIP providers and gateway parameter fields. Providers are created
 * through the core root and fetched by ID or in full, and a gateway parameter property is stored
 * as an element that carries only its Name attribute.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
	public class OMVoipProviderInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<VoipProvider>
	{
		public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot? owner, SerializationExtension.Context context)
		{
			return SerializationExtension.CreateAdjustedInstance<VoipProvider>(context, () => PhoneSystem.CoreRoot.CreateVoipProvider(), xmlNode, owner, null, null);

		}
		VoipProvider IOMGetter<VoipProvider>.GetByID(int id)
		{
			return Wprovider.create_by_ID(id);
		}
        VoipProvider[] IOMGetter<VoipProvider>.All()
        {
            return Wprovider.All;
        }
    }

	public class SIPFieldWithDIDSerializerAttribute : OMSerializerAttribute
	{
		public override XElement? Serialize(object o, PropertyInfo p)
		{
			var gp = (GatewayParameter)p.GetValue(o);
			return (gp != null) ? new XElement(p.Name, new XAttribute("Name", gp.Name)) : null;
		}

		protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
		{
			// A missing element or attribute passes null to GetGatewayParameterByName, and
			// whatever that returns, including null, is assigned.
			p.SetValue(o, PhoneSystem.CoreRoot.GetGatewayParameterByName(parentNode.Element(p.Name)?.Attribute("Name")?.Value ?? null));
			return true;
		}
	}

}
