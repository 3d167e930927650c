/*
 * Tells the serialization framework how to create, fetch and list gateways. New gateways come from
 * PhoneSystem.CoreRoot through CreateAdjustedInstance, and stored Wgateway records are turned into
 * Gateway objects by Wgateway.BuildEntity.
 */
using System.Linq;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
namespace SOLLAVEX.Configuration
{
    public class OMGatewayInterfaceAttribute : OMMainInterfaceAttribute,IOMGetter<Gateway>
    {
        public OMGatewayInterfaceAttribute() : base(true)
        {}

        #region IOMSerializable members
        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner,SerializationExtension.Context context)
        {
            // Gateway creation does not depend on owner, which is only passed on to
            // CreateAdjustedInstance with the node.
            return SerializationExtension.CreateAdjustedInstance(context,()=>PhoneSystem.CoreRoot.CreateGateway(),xmlNode,owner);
        }
        #endregion

        #region IOMStorable<Gateway> Members
        Gateway IOMGetter<Gateway>.GetByID(int id)
        {
            // The record fetched by id goes through BuildEntity before being returned.
            return Wgateway.BuildEntity(WbaseT<Wgateway>.create_by_ID(id));
        }
        Gateway[] IOMGetter<Gateway>.All()
        {
            // Builds one entity per stored record and returns them in a new array.
            return WbaseT<Wgateway>.All.Select(x=>Wgateway.BuildEntity(x)).ToArray();
        }
        #endregion
    }
}
