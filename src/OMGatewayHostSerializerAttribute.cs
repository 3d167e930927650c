/*
 * Writes a gateway's host as an element named after the property and reads it back from a fixed
 * Host element.
 */
using System.Xml.Linq;
using System.Reflection;
namespace SOLLAVEX.Configuration
{
    public class OMGatewayHostSerializerAttribute : OMSerializerAttribute
    {
        public override XElement Serialize(object o,PropertyInfo p)
        {
            return new XElement(p.Name,p.GetValue(o));
        }
        /// <summary>
        /// A missing Host element stores the empty string rather than null, and o that is not a
        /// Gateway throws NullReferenceException.
        /// </summary>
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            (o as Gateway).Host=parentNode.Element("Host")?.Value ?? "";
            return true;
        }
    }
}
