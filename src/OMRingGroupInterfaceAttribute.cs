/*
 * Creates ring groups from XML under their tenant and looks them up by ID or as a full list
 * through Wringgroup.
 */
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public class OMRingGroupInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<RingGroup>
    {
        public OMRingGroupInterfaceAttribute() : base(true)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // The owner must be a Tenant and the node needs a Number element, which becomes the
            // new group's number.
            return context.CreateAdjustedInstance(() => ((Tenant)owner).CreateRingGroup(xmlNode.Element("Number").Value), xmlNode, owner);
        }

        RingGroup IOMGetter<RingGroup>.GetByID(int id)
        {
            return Wringgroup.create_by_ID(id);
        }

        RingGroup[] IOMGetter<RingGroup>.All()
        {
            return Wringgroup.All;
        }
    }
}
