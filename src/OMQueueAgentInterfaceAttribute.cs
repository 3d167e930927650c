/*
 * Gives read access to queue agents by ID and as a full list through Wqueue2dn, while refusing to
 * build one directly from XML.
 */
using System;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public class OMQueueAgentInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<QueueAgent>
    {
        public OMQueueAgentInterfaceAttribute() : base(true)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // Agents come instead from a queue's Members list, which QueueAgentsSeializerAttribute
            // reads.
            throw new NotSupportedException("QueueAgent does not support direct deserialization");
        }

        QueueAgent IOMGetter<QueueAgent>.GetByID(int id)
        {
            return Wqueue2dn.create_by_ID(id);
        }

        QueueAgent[] IOMGetter<QueueAgent>.All()
        {
            return Wqueue2dn.All;
        }
    }
}
