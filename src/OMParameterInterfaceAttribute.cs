/*
 * Restores a parameter from XML and writes it into the phone system through SetParameter, instead
 * of returning a new object. It also looks parameters up by ID or lists them all through the
 * Interop wrapper.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration;

public class OMParameterInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<Parameter>
{
    public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
    {
        // The temporary object is disposed at the end of the method. It is only a carrier for the
        // values deserialized from the node.
        using var tmpObj = (Parameter)context.CreateAdjustedInstance<Parameter>(() => PhoneSystem.CoreRoot.CreateParameter(), xmlNode, owner, null);
        if (tmpObj != null)
        {
            PhoneSystem.CoreRoot.SetParameter(tmpObj.Name, tmpObj.Value, tmpObj.Type, tmpObj.Description);
        }
        // Returns null, so the base CreateArray drops the entry, and DeserializeImpl leaves the
        // owning property unset.
        return null;
    }
    Parameter[] IOMGetter<Parameter>.All()
    {
        return Interop.WbaseT<Interop.Wparameter>.All;
    }
    Parameter IOMGetter<Parameter>.GetByID(int id)
    {
        return Interop.WbaseT<Interop.Wparameter>.create_by_ID(id);
    }
}
