/*
 * Writes a gateway's codec array as codec elements keyed by RFCName and reads them back by
 * resolving each name through PhoneSystem.CoreRoot.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;

namespace SOLLAVEX.Configuration
{
    public class GatewayCodecsSerializer:OMSerializerAttribute
    {
        public override XElement Serialize(object o,PropertyInfo p)
        {
            // The cast throws InvalidCastException when o is not a Gateway.
            Gateway gateway=(Gateway)o;

            var name=(XName)p.Name;
            Codec[] codecs=(Codec[])p.GetValue(o);
            // A null array writes an empty element.
            return new XElement(name,codecs?.Select(x=>new XElement("codec",new XAttribute("RFCName",x.RFCName))));
        }
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            // Reads the fixed Codecs element rather than p.Name. Names that the lookup does not
            // resolve are dropped by the null filter, a missing Codecs element sets null, and a
            // codec without RFCName throws NullReferenceException.
            p.SetValue(o,parentNode?.Element("Codecs")?.Elements("codec")?.Select(x=>PhoneSystem.CoreRoot.GetCodecByRFCName(x.Attribute("RFCName").Value))?.Where(x=>x!=null)?.ToArray());

            return true;
        }
    }
}
