/*
 * Attributes that tell the XML serialization layer how to create, look up and read particular
 * configuration objects. The interface attributes build instances from XML nodes through
 * SerializationExtension.CreateAdjustedInstance and serve lookup by ID or full listing through
 * IOMGetter. The SRTP serializer writes a property as one element and reads it back, falling back
 * to a boolean element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace SOLLAVEX.Configuration
{
	public class OMSpecialMenuInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<SpecialMenu>
	{
		public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
		{
			// The menu is created on the owning Tenant from the Number child element. If that
			// element is missing or the owner is not a Tenant, invoking the factory throws a
			// NullReferenceException.
			return SerializationExtension.CreateAdjustedInstance<SpecialMenu>(context, () => (owner as Tenant)!.CreateSpecialMenu(xmlNode.Element(nameof(SpecialMenu.Number))!.Value), xmlNode, owner, null, null);
		}

        SpecialMenu IOMGetter<SpecialMenu>.GetByID(int id)
        {
            return Wspecialmenu.create_by_ID(id);
        }

        SpecialMenu[] IOMGetter<SpecialMenu>.All()
        {
            return Wspecialmenu.All;
        }
    }

	public class OMSRTPModeSerializerAttribute : OMSerializerAttribute
	{
		public override XElement Serialize(object o, PropertyInfo p)
		{
			// Writes the property's current value as the text of an element named after the
			// property.
			return new XElement(p.Name, p.GetValue(o));
		}

		protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
		{
            // The mode is set through the typed Gateway or Extension property, and p supplies only
            // the element name. Objects of any other type are left unchanged.
            if (Enum.TryParse(parentNode?.Element(p.Name)?.Value, out SRTPModeType mode))
			{
                    switch (o)
                    {
                        case Gateway gw:
                            gw.SRTPMode = mode;
                            break;
                        case Extension ex:
                            ex.SRTPMode = mode;
                            break;
                    }
            }
            else if (Boolean.TryParse(parentNode?.Element("EnableSRTP")?.Value, out var stb))
            {
                // This is the fallback for a boolean EnableSRTP element: true maps to SRTPEnabled
                // and false to SRTPDisabled. If neither element parses, nothing is set.
                mode = stb ? SRTPModeType.SRTPEnabled : SRTPModeType.SRTPDisabled;
                    switch (o)
                    {
                        case Gateway gw:
                            gw.SRTPMode = mode;
                            break;
                        case Extension ex:
                            ex.SRTPMode = mode;
                            break;
                    }
            }
            // Returns true even when no mode was found and nothing was set.
            return true;
		}
	}

	public class OMTenantInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<Tenant>
	{
		public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
		{
			// The tenant is always obtained from the core root rather than newly built, and no
			// owner is passed.
			return SerializationExtension.CreateAdjustedInstance<Tenant>(context, () => PhoneSystem.CoreRoot.GetTenant(), xmlNode, null, null, null);
		}

        Tenant[] IOMGetter<Tenant>.All()
        {
            return Wtenant.All;
        }

		Tenant IOMGetter<Tenant>.GetByID(int id)
		{
			return Wtenant.create_by_ID(id);
		}
	}

	public class OMTenantPropertyInterfaceAttribute : OMMainInterfaceAttribute
	{
		public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
		{
			// Tenant properties are produced only through CreateArray.
			throw new NotSupportedException("TenantProperty instance cannot be created using OMTenantPropertyInterface attribute");
		}

		public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
		{
			// For each child element, the first existing property with the same Name is reused.
			// Otherwise a new string property is created on the owner from Value and Description,
			// and a missing Name is treated as "".
			var list = from x in array.Elements()
					   let el = x
					   let stub = Wtenantprop.get_by_name(x.Element("Name")?.Value ?? "")
							   .FirstOrDefault() ?? Wtenantprop.CreateNew((Wtenant)owner, (x.Element("Name")?.Value ?? ""), x.Element("Value")?.Value, PropertyType.String, x.Element("Description")?.Value)
					   select new KeyValuePair<XElement, Wtenantprop>(el, stub);

			// Both queries are deferred, so properties are looked up or created only when the
			// attached sequence is enumerated. The delete callback removes a property from the
			// tenant by name, and null instances are skipped.
			owner.AttachOnSave(from x in list
							   select SerializationExtension.CreateAdjustedInstance<Wtenantprop>(context, () => x.Value
								, x.Key, owner, null, y => (owner as Tenant)!.DeleteProperty(x.Value.Name)) into z
							   where z != null
							   select z);

			// No array is returned; the properties reach the owner only through AttachOnSave.
			return null;
		}
	}

	public class OMTrunkRegTimesInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<TrunkRegTimes>
	{
        public OMTrunkRegTimesInterfaceAttribute() : base(false)
        {
        }

        /// <summary>
        /// These registration time objects are never built from XML and can only be fetched through
        /// IOMGetter.
        /// </summary>
        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot? owner, SerializationExtension.Context context)
		{
			throw new NotSupportedException("DN object cannot be created using OMDNInterface attribute");
		}

		public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
		{
			throw new NotSupportedException("array of DN objects cannot be created using OMDNInterface attribute");
		}
		TrunkRegTimes IOMGetter<TrunkRegTimes>.GetByID(int id)
		{
			return  Wtrunkregtimes.create_by_ID(id);
		}
        TrunkRegTimes[] IOMGetter<TrunkRegTimes>.All()
        {
            return Wtrunkregtimes.All;
        }
    }
}
