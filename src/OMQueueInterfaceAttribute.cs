/*
 * Creates queues from XML under their tenant and looks them up by ID or as a full list through
 * Wqueue.
 */
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public class OMQueueInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<Queue>
    {
        public OMQueueInterfaceAttribute() : base(true)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // The owner must be a Tenant and the node must have a Number element, or the cast or
            // .Value fails.
            return context.CreateAdjustedInstance(() => ((Tenant)owner).CreateQueue(xmlNode.Element("Number").Value), xmlNode, owner);
        }

        Queue IOMGetter<Queue>.GetByID(int id)
        {
            return Wqueue.create_by_ID(id);
        }

        Queue[] IOMGetter<Queue>.All()
        {
            return Wqueue.All;
        }
    }
}
