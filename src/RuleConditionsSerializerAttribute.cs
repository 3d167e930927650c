/*
 * Stores a rule's condition group as three child elements, CallType, Condition and Hours, each
 * with a Type attribute naming an enum value. When reading, it maps each name back to the matching
 * object from the core root. Reading updates the existing group in place rather than replacing the
 * property.
 */
using System;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using System.Linq;
using System.Reflection;

namespace SOLLAVEX.Configuration
{
    public class RuleConditionsSerializerAttribute : OMSerializerAttribute
    {
        protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
        {
            // Accepts an element named after the property or, failing that, one named
            // RuleConditionGroup. If neither is present, the group is left unchanged.
            var conditionGroupNode = parentNode.Element(p.Name) ?? parentNode.Element("RuleConditionGroup");
            if (conditionGroupNode != null)
            {
                var ruleConditionGroup = (RuleConditionGroup)p.GetValue(o);
                var hoursNode = conditionGroupNode.Element("Hours");
                if (hoursNode.HasAttributes)
                {
                    // Only the first attribute is read, whatever its name, and Enum.Parse throws
                    // if the text is not a name in the enum.
                    ruleConditionGroup.Hours = PhoneSystem.CoreRoot.GetRuleHourTypeByType((RuleHoursType)Enum.Parse(typeof(RuleHoursType), hoursNode.Attributes().First().Value));
                }
                hoursNode = conditionGroupNode.Element("CallType");
                if (hoursNode.HasAttributes)
                {
                    ruleConditionGroup.CallType = PhoneSystem.CoreRoot.GetRuleCallTypeByType((RuleCallTypeType)Enum.Parse(typeof(RuleCallTypeType), hoursNode.Attributes().First().Value));
                }
                hoursNode = conditionGroupNode.Element("Condition");
                if (hoursNode.HasAttributes)
                {
                    ruleConditionGroup.Condition = PhoneSystem.CoreRoot.GetRuleConditionByType((RuleConditionType)Enum.Parse(typeof(RuleConditionType), hoursNode.Attributes().First().Value));
                }
            }
            return true;
        }

        public override XElement Serialize(object o, PropertyInfo p)
        {
            var cnd = p.GetValue(o) as RuleConditionGroup;
            // The order of the child elements does not matter to reading, which finds each child
            // by name.
            return new XElement(p.Name,
                new XElement("CallType", new XAttribute("Type", cnd.CallType.Type.ToString())),
                new XElement("Condition", new XAttribute("Type", cnd.Condition.Type.ToString())),
                new XElement("Hours", new XAttribute("Type", cnd.Hours.Type.ToString()))
                );
        }
    }
}
