/*
 * Writes a queue's agents under a fixed Members element, as Member elements with DN number, queue
 * status and skill group attributes, where a null skill group is written as empty. When reading,
 * it rebuilds each agent through the queue's createAgent.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using System.Linq;

namespace SOLLAVEX.Configuration 
{
    public class QueueAgentsSeializerAttribute : OMSerializerAttribute 
    {
        public override XElement Serialize(object o, PropertyInfo p) 
        {
            return new XElement("Members", ((QueueAgent[])p.GetValue(o)).Select(x => new XElement("Member", new XAttribute("DN", x.DN.Number), new XAttribute("QueueStatus", x.QueueStatus), new XAttribute("SkillGroup", x.SkillGroup ?? "")) ));
        }

        protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
        {
            var members = parentNode.Element("Members")?.Elements("Member");
            if (members != null)
            {
                // A missing or unparsable QueueStatus becomes status 0, and any agent that
                // createAgent returns as null is dropped.
                var agents = members.Select(x => ((Wqueue)o).createAgent(PhoneSystem.CoreRoot.GetDNByNumber(x.Attribute("DN")?.Value), Enum.TryParse(x.Attribute("QueueStatus")?.Value, out QueueStatusType status) ? status : 0, x.Attribute("SkillGroup")?.Value)).Where(x => x != null).ToArray();
                p.SetValue(o, agents);
                // Returns false when any member was dropped. For example, three Member elements
                // that give two agents return false, though the two agents are still stored.
                return members.Count() == agents.Length;
            }
            return true;
        }
    }
}
