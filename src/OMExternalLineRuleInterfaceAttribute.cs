/*
 * Tells the serialization framework how to create, fetch by id and list the inbound routing rules
 * of an external line. CreateInstance asks the owning ExternalLine for a new rule through a
 * delegate passed to SerializationExtension.CreateAdjustedInstance, along with the XML node.
 * GetByID and All read Winboundrule records.
 */
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
namespace SOLLAVEX.Configuration
{
    public class OMExternalLineRuleInterfaceAttribute : OMMainInterfaceAttribute,IOMGetter<ExternalLineRule>
    {
        public OMExternalLineRuleInterfaceAttribute() : base(true)
        {}

        #region IOMSerializable members
        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner,SerializationExtension.Context context)
        {
            // owner must be an ExternalLine; the cast inside the delegate throws
            // InvalidCastException otherwise.
            return SerializationExtension.CreateAdjustedInstance(context,()=>((ExternalLine)owner).CreateRoutingRule(),xmlNode,owner);
        }
        #endregion

        #region IOMStorable<RoutingRule> Members
        /// <summary>
        /// These are explicit interface implementations, reachable only through an
        /// IOMGetter&lt;ExternalLineRule&gt; reference.
        /// </summary>
        ExternalLineRule IOMGetter<ExternalLineRule>.GetByID(int id)
        {
            return WbaseT<Winboundrule>.create_by_ID(id);
        }
        ExternalLineRule[] IOMGetter<ExternalLineRule>.All()
        {
            return WbaseT<Winboundrule>.All;
        }
        #endregion
    }
}
