/*
 * Creates a prompt during deserialization by asking its owner, which must be a Wpromptlang, and
 * passes that factory, the node and the owner to the context.
 */
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public class OMPromptInterfaceAttribute : OMMainInterfaceAttribute
    {
        public OMPromptInterfaceAttribute() : base(true)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            return context.CreateAdjustedInstance(() => ((Wpromptlang)owner).CreatePrompt(), xmlNode, owner);
        }
    }
}
