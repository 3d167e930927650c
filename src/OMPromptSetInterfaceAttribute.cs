/*
 * Lets prompt sets be created from XML and looked up by ID or as a full list. Creation goes
 * through the core root, while lookups use Wpromptlang.
 */
using SOLLAVEX.Configuration.Interop;
using System.Xml.Linq;
using System.Linq;

namespace SOLLAVEX.Configuration
{
    public class OMPromptSetInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<PromptSet>
    {
        public OMPromptSetInterfaceAttribute() : base(true)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // Missing child elements fall back to defaults: the name becomes "new_promptset", and
            // the folder, language and culture codes become empty strings.
            return context.CreateAdjustedInstance(() => PhoneSystem.CoreRoot.CreatePromptSet(xmlNode.Element("PromptSetName")?.Value ?? "new_promptset", xmlNode.Element("Folder")?.Value ?? "", xmlNode.Element("LanguageCode")?.Value ?? "", xmlNode.Element("CultureCode")?.Value ?? ""), xmlNode, owner);
        }

        PromptSet[] IOMGetter<PromptSet>.All()
        {
            return Wpromptlang.All;
        }

        PromptSet IOMGetter<PromptSet>.GetByID(int id)
        {
            return Wpromptlang.create_by_ID(id);
        }
    }
}
