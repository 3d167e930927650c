/*
 * Restores a phone device from XML by creating it on the owning Extension, so the owner must be an
 * Extension.
 */
using System.Xml.Linq;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration;

public class OMPhoneDeviceInterfaceAttribute : OMMainInterfaceAttribute
{
    public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
    {
        return context.CreateAdjustedInstance<PhoneDevice>(() =>
              ((Extension)owner).CreatePhoneDevice(), xmlNode, owner, null);
    }
}
