/*
 * Stores a queue's managers as Manager elements holding each DN number. When reading, it resolves
 * the numbers through the core root and makes a manager for each DN it finds.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using System.Linq;

namespace SOLLAVEX.Configuration 
{
    public class QueueManagersSeializerAttribute : OMSerializerAttribute 
    {
        public override XElement Serialize(object o, PropertyInfo p) 
        {
            return new XElement("QueueManagers", ((QueueManager[])p.GetValue(o)).Select(x => new XElement("Manager", new XAttribute("DN", x.DN.Number))));
        }

        protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
        {
            // An absent node gives null, so the property is left as it is.
            var managers = parentNode.Element(p.Name)?.Elements("Manager");
            if (managers != null)
            {
                // Numbers that match no DN are dropped before CreateManager is called.
                var queries = managers.Select(x => PhoneSystem.CoreRoot.GetDNByNumber(x.Attribute("DN")?.Value)).Where(x => x != null).Select(x => ((Queue)o).CreateManager(x)).ToArray();
                p.SetValue(o, queries);
                // Returns false if any entry was dropped. For example, three entries with one
                // unknown number give two managers and false.
                return managers.Count() == queries.Length;
            }
            return true;
        }
    }
}
