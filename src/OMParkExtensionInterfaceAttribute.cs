/*
 * Restores a park extension from XML under its tenant owner, and looks park extensions up by ID or
 * lists them all.
 */
using System.Linq;
using System.Xml.Linq;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration;

public class OMParkExtensionInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<ParkExtension>
{
    public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
    {
        // The owner must be a Tenant, or the cast throws. The Number child must exist before
        // creation, or reading Value throws.
        return context.CreateAdjustedInstance<ParkExtension>(() => ((Tenant)owner).CreateParkExtension(xmlNode.Element("Number").Value), xmlNode, owner, null);
    }
    ParkExtension IOMGetter<ParkExtension>.GetByID(int id)
    {
        return Interop.WbaseT<Interop.Wparkextension>.create_by_ID(id);
    }
    ParkExtension[] IOMGetter<ParkExtension>.All()
    {
        return Interop.WbaseT<Interop.Wparkextension>.All;
    }
}
