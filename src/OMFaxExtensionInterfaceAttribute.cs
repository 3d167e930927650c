/*
 * Tells the serialization framework how to create, fetch by id and list fax extensions. A new fax
 * extension is created by the owning Tenant from the Number child of the XML node, through a
 * delegate handed to SerializationExtension.CreateAdjustedInstance. Lookups read Wfaxextension
 * records.
 */
using System.Linq;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
namespace SOLLAVEX.Configuration
{
    public class OMFaxExtensionInterfaceAttribute : OMMainInterfaceAttribute,IOMGetter<FaxExtension>
    {
        public OMFaxExtensionInterfaceAttribute() : base(true)
        {}

        #region IOMSerializable members
        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner,SerializationExtension.Context context)
        {
        
            // owner must be a Tenant, and the node must have a Number child; when the delegate
            // runs, a missing Number throws NullReferenceException.
            return SerializationExtension.CreateAdjustedInstance(context,()=>((Tenant)owner).CreateFaxExtension(xmlNode.Element("Number").Value),xmlNode,owner);
        }
        #endregion
            #region IOMStorable<FaxExtension> Members
        /// <summary>
        /// These are reachable only through an IOMGetter&lt;FaxExtension&gt; reference, because the
        /// implementation is explicit.
        /// </summary>
        FaxExtension IOMGetter<FaxExtension>.GetByID(int id)
        {
            return WbaseT<Wfaxextension>.create_by_ID(id);
        }
        FaxExtension[] IOMGetter<FaxExtension>.All()
        {
            return WbaseT<Wfaxextension>.All;
        }
        #endregion
    }
}
