/*
 * Writes a ring group's member DNs as Member elements with their numbers, and reads them back by
 * looking up each number through the core root.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using System.Linq;

namespace SOLLAVEX.Configuration 
{
    public class RingGroupMembersSerializerAttribute : OMSerializerAttribute 
    {
        public override XElement Serialize(object o, PropertyInfo p) 
        {
            return new XElement(p.Name, ((DN[])p.GetValue(o)).Select(x => new XElement("Member", new XAttribute("DN", x.Number))));
        }

        protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
        {
            var members = parentNode.Element(p.Name)?.Elements("Member");
            if (members != null)
            {
                var queries = members.Select(x => PhoneSystem.CoreRoot.GetDNByNumber(x.Attribute("DN")?.Value)).Where(x => x != null).ToArray();
                p.SetValue(o, queries);
                // Unknown numbers are dropped, yet the rest are still stored. The result is false
                // when the counts differ, and true when the element is absent and the property is
                // left untouched.
                return members.Count() == queries.Length;
            }
            return true;
        }
    }
}
