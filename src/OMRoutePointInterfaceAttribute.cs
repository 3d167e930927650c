/*
 * Creates route points from XML under their tenant and looks them up by ID or as a full list
 * through Wroutepoint.
 */
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public class OMRoutePointInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<RoutePoint>
    {
        public OMRoutePointInterfaceAttribute() : base(true)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // Number is required, while a missing ScriptCode element is passed on as null rather
            // than as an empty string.
            return context.CreateAdjustedInstance(() => ((Tenant)owner).CreateRoutePoint(xmlNode.Element("Number").Value, xmlNode.Element("ScriptCode")?.Value), xmlNode, owner);
        }

        RoutePoint IOMGetter<RoutePoint>.GetByID(int id)
        {
            return Wroutepoint.create_by_ID(id);
        }

        RoutePoint[] IOMGetter<RoutePoint>.All()
        {
            return Wroutepoint.All;
        }
    }
}
