/*
 * Creates or updates a named forwarding profile on an extension while loading XML. An existing
 * profile with the XML's Name is adjusted in place, and it is removed from the extension's list
 * when the adjustment yields null. If the lookup throws because no profile has that name, a custom
 * profile is added using the TypeOfRouting from the XML. Nothing is added when that value is
 * missing, unparseable or Undefined. Both creation methods return null to their callers.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
namespace SOLLAVEX.Configuration
{
    public class OMFwdProfileInterfaceAttribute:OMMainInterfaceAttribute
    {
        public OMFwdProfileInterfaceAttribute() : base(true)
        {}

        #region IOMSerializable members
        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            Extension ext=(Extension)owner;
            // The Name child is required, and a missing one throws NullReferenceException before
            // the try block.
            string name = xmlNode.Element("Name").Value;
            try
            {
                // First throws InvalidOperationException when no profile matches, and the catch
                // handles that. The catch filter also accepts a null FwdProfiles, but while a
                // profile with that name exists, any exception propagates. A null adjustment
                // result rebuilds the array without every profile of that name.
                if (SerializationExtension.CreateAdjustedInstance(context,()=>ext.FwdProfiles.First(x=>x.Name==name),xmlNode,owner)==null)
                    ext.FwdProfiles=ext.FwdProfiles.Where(x=>x.Name!=name).ToArray();
            }
            catch when (ext.FwdProfiles?.Any(x=>x.Name==name) != true)
            {
                //it means it doesn't exist
                string rty = xmlNode.Element("TypeOfRouting")?.Value;
                // Without TypeOfRouting nothing is created.
                if (rty!=null)
                {
                    RoutingType route;
                    // Enum.TryParse accepts enum member names or numeric strings; a failed parse
                    // or Undefined skips creation.
                    if (Enum.TryParse(rty,out route) && route!=RoutingType.Undefined)
                    {                        
                        SerializationExtension.CreateAdjustedInstance(context,()=>ext.AddCustomFwdProfile(name, route),xmlNode,owner);
                    }
                }
            }
            // Returns null even when a profile was found, adjusted or added.
            return null;
        }
        /// <summary>
        /// The base processing runs for its effects on the extension, and its result is discarded.
        /// </summary>
        public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            base.CreateArray(array, owner, context);
            return null;
        }
        #endregion
    }
}
