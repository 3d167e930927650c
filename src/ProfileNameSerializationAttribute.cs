/*
 * Round-trips a forwarding profile's Name as the text of an element named after the property.
 */
using SOLLAVEX.Configuration.Interop;
using System.Xml.Linq;
using System.Reflection;
namespace SOLLAVEX.Configuration
{
    public class ProfileNameSerializationAttribute:OMSerializerAttribute
    {
        public override XElement Serialize(object o,PropertyInfo p)
        {
            // o must be a Wfwdprofile, and the name comes from the profile rather than from
            // p.GetValue.
            Wfwdprofile profile=(Wfwdprofile)o;
            return new XElement(p.Name,profile.Name);
        }
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            Wfwdprofile profile=(Wfwdprofile)o;
            // A missing element throws NullReferenceException; an empty element sets the name to
            // the empty string.
            profile.Name= parentNode.Element(p.Name).Value;

            return true;
        }
    }
}
