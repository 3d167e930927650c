/*
 * Stores a Dictionary<string,string> property as Entry elements with Name and Value attributes and
 * rebuilds it from them.
 */
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
namespace SOLLAVEX.Configuration
{
    public class DictionarySerializerAttribute:OMSerializerAttribute
    {
        public override XElement Serialize(object o,PropertyInfo p)
        {
            var name=(XName)p.Name;
            Dictionary<string,string> dictionary=p.GetValue(o) as Dictionary<string,string>;
            // A null dictionary produces an empty element, which reads back as an empty
            // dictionary, not null.
            return new XElement(name,dictionary?.Select(x=>new XElement("Entry",new XAttribute("Name",x.Key),new XAttribute("Value",x.Value))));
        }
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            // A missing element sets the property to null. A duplicate Name throws
            // ArgumentException, a missing Name throws NullReferenceException, and a missing Value
            // gives a null value.
            p.SetValue(o,parentNode.Element(p.Name)?.Elements("Entry").ToDictionary(x=>x.Attribute("Name").Value,x=>x.Attribute("Value")?.Value));
            return true;
        }
    }
}
