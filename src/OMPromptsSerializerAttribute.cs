/*
 * Writes a PromptSet's prompts to XML and reads them back by reflection. Every public property of
 * Prompt becomes one child element holding its string form.
 */
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using System.Reflection;
using System.Linq;

namespace SOLLAVEX.Configuration
{
    public class OMPromptsSerializerAttribute : OMSerializerAttribute
    {
        public override XElement Serialize(object o, PropertyInfo p)
        {
            var prompt_props = typeof(Prompt).GetProperties();
            return new XElement(p.Name, (p.GetValue(o) as Prompt[]).Select(x => new XElement(typeof(Prompt).Name, prompt_props.Select(prop => new XElement(prop.Name, prop.GetValue(x)?.ToString()) ).ToArray())));
        }

        protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
        {
            var prompt_props = typeof(Prompt).GetProperties();
            var promptset = (PromptSet)o;
            // If the property's element is absent, the chain yields null and Prompts is set to
            // null. Each Prompt element becomes a new prompt from the set, and any property
            // missing from the XML is set to null.
            promptset.Prompts = parentNode?.Element(p.Name)?.Elements(typeof(Prompt).Name)?.Select(x => {
                Prompt prompt = promptset.CreatePrompt();
                foreach (var prompt_prop in prompt_props)
                {
                    prompt_prop.SetValue(prompt, x.Element(prompt_prop.Name)?.Value);
                }
                return prompt;
            })?.ToArray();
            return true;
        }
    }
}
