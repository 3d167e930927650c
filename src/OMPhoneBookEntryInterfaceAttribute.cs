/*
 * Restores phone book entries from XML under either a Tenant or a DN owner, and looks entries up
 * by ID or lists them all. Single entries are created through whichever owner type is given.
 * Arrays are built by the base CreateArray and then handed to the owner through AttachOnSave,
 * rather than assigned to the owner's property.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration;

public class OMPhoneBookEntryInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<PhoneBookEntry>
{
    public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
    {
        // The factory is chosen before any deserialization, so an unsupported owner type throws
        // before any entry is created.
        Func<IOMSnapshot> create = owner switch
        {
            Tenant => () => ((Tenant)owner).CreatePhoneBookEntry(),
            DN => () => ((DN)owner).CreatePhoneBookEntry(),
            _ => throw new ArgumentException($"Unexpected type{owner.GetType()} for {nameof(PhoneBookEntry)}"),
        };
        return context.CreateAdjustedInstance<IOMSnapshot>(create, xmlNode, owner, null);
    }

    public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
    {
        var res = base.CreateArray(array, owner, context);
        // A tenant owner attaches the entries itself. A DN owner attaches them through its fkiddn
        // member instead.
        if (owner is Interop.Wtenant)
        {
            owner.AttachOnSave(res);
        }
        else if (owner is DN)
        {
            ((Interop.INativeDN)owner).fkiddn.AttachOnSave(res);
        }
        else
        {
            throw new ArgumentException($"Unexpected type{owner.GetType()} for {nameof(PhoneBookEntry)}");
        }
        // Returning null makes DeserializeImpl treat the property as handled without assigning it,
        // because the entries are already attached.
        return null;
    }
    PhoneBookEntry IOMGetter<PhoneBookEntry>.GetByID(int id)
    {
        return Interop.WbaseT<Interop.Wphonebook>.create_by_ID(id);
    }
    PhoneBookEntry[] IOMGetter<PhoneBookEntry>.All()
    {
        return Interop.WbaseT<Interop.Wphonebook>.All;
    }
}
