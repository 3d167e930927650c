/*
 * Registers phone-system configuration objects with an XML serialization framework and converts
 * their reference-typed properties to and from XML. The main-interface attributes build codecs,
 * extensions, conference places, external lines, forwarding rules and DN properties from an XML
 * node under its owner, and they look objects up by ID or list them all. The serializer attributes
 * map destinations, forwarding-profile references, gateway names and free strings onto XML
 * elements. They report false when a reference cannot be resolved yet. The second-pass attributes
 * put off array properties: the first pass returns false, and a later Repeat fills and saves a
 * clone of the stored object. DestinationStruct is a value-type destination with a
 * "To.Number.External" string form, and DisposerExtensions keep chosen disposable items and
 * dispose the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration;

public class OMCodecInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<Codec>
{
	public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		return SerializationExtension.CreateAdjustedInstance<Codec>(context, () => PhoneSystem.CoreRoot.CreateCodec(), xmlNode, owner, null, null);
	}

	Codec[] IOMGetter<Codec>.All()
	{
		return Wcodec.All;
	}

	Codec IOMGetter<Codec>.GetByID(int id)
	{
		return Wcodec.create_by_ID(id);
	}
}

public class OMConferencePlaceExtensionInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<ConferencePlaceExtension>
{
	public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		// The owner must be a Tenant. The number comes from the required "Number" child, so a node
		// without it throws when the factory runs.
		return SerializationExtension.CreateAdjustedInstance<ConferencePlaceExtension>(context, () => ((Tenant)owner).CreateConferencePlaceExtension(xmlNode.Element("Number").Value), xmlNode, owner, null, null);
	}

	ConferencePlaceExtension IOMGetter<ConferencePlaceExtension>.GetByID(int id)
	{
		return Wconferenceplaceextension.create_by_ID(id);
	}

	ConferencePlaceExtension[] IOMGetter<ConferencePlaceExtension>.All()
	{
		return Wconferenceplaceextension.All;
	}
}

public class DestinationFreeStringSerializer : OMSerializerAttribute
{
	/// <summary>
	/// Key under which the destination text is written into the DN record's parameter list.
	/// </summary>
	private string freestringkey;

	public DestinationFreeStringSerializer(string freestringkey)
	{
		this.freestringkey = freestringkey;
	}

	public override XElement Serialize(object o, PropertyInfo p)
	{
		// The as-cast yields null unless the property holds a DestinationStruct, and then the
		// element is written empty.
		DestinationStruct? destinationStruct = p.GetValue(o) as DestinationStruct?;
		return new XElement(p.Name, destinationStruct?.ToDestinationString());
	}

	protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
	{
		// Writes the raw element text as a free string on the object's DN record and leaves the
		// property itself untouched. It returns true even when the object is not INativeDN, has no
		// record or lacks the element.
		if (o is INativeDN nativeDN)
		{
			Wdn fkiddn = nativeDN.fkiddn;
			if (fkiddn != null)
			{
				string text = parentNode.Element(p.Name)?.Value;
				if (text != null)
				{
					ParamListHolder.SetFreeString<Wdn>(fkiddn, freestringkey, text);
				}
			}
		}

		return true;
	}
}

public class DestinationSerializerAttribute : OMSerializerAttribute
{
	private string NodeName;

	public DestinationSerializerAttribute(string DestinationNode)
	{
		NodeName = DestinationNode;
	}

	/// <summary>
	/// Resolves Internal by number. If the lookup fails and the number equals ownerRef's own
	/// number, the owner itself is used; otherwise undefinedinternal is set. For example, DN="101"
	/// with no match and owner 101 gives Internal=owner, while owner 102 sets the flag. A blank DN
	/// attribute leaves Internal null without setting the flag.
	/// </summary>
	internal static DestinationStruct FromNode(XElement destination_node, DN ownerRef, ref bool undefinedinternal)
	{
		DestinationStruct result = default(DestinationStruct);
		// With a node present but no External child, External stays null; only a missing node
		// gives "".
		if (destination_node != null)
		{
			XElement xElement = destination_node.Element("Internal");
			if (xElement != null)
			{
				string text = xElement.Attribute("DN")?.Value;
				string text2 = text;
				// The assignment inside the condition stores the lookup result, so the inner
				// branch runs only when that lookup returned null.
				if (text != null && !string.IsNullOrWhiteSpace(text2) && (result.Internal = PhoneSystem.CoreRoot.GetDNByNumber(text2)) == null)
				{
					if (ownerRef?.Number != text2)
					{
						undefinedinternal = true;
					}
					else
					{
						result.Internal = ownerRef;
					}
				}
			}

			xElement = destination_node.Element("External");
			if (xElement != null)
			{
				result.External = xElement.Value.ToString();
			}

			XElement to = destination_node.Element("To");
			// A missing or unparsable To gives None. Enum.TryParse also accepts numeric text, even
			// for values with no named member.
			if (to != null && Enum.TryParse<DestinationType>(to.Value.ToString(), out var result2))
			{
				result.To = result2;
			}
			else
			{
				result.To = DestinationType.None;
			}
		}
		else
		{
			result.To = DestinationType.None;
			result.Internal = null;
			result.External = "";
		}

		return result;
	}

	/// <summary>
	/// Builds the shape FromNode reads: To is always written, External only when non-empty, and
	/// Internal as a DN attribute holding the number. A null destination yields no element.
	/// </summary>
	internal static XElement ToNode(string nodename, Destination destination)
	{
		if (destination == null)
		{
			return null;
		}

		XElement xElement = new XElement(nodename);
		xElement.Add(new XElement("To", destination.To.ToString()));
		if (!string.IsNullOrEmpty(destination.External))
		{
			xElement.Add(new XElement("External", destination.External));
		}

		if (destination.Internal != null)
		{
			XElement xElement2 = new XElement("Internal");
			xElement2.SetAttributeValue("DN", destination.Internal.Number);
			xElement.Add(xElement2);
		}

		return xElement;
	}

	/// <summary>
	/// Copies into the Destination instance already held by the property, so that value must be
	/// non-null. The fields are copied even when the internal number could not be resolved; false
	/// is returned then so the caller can retry. o is passed as the owner only when it is a DN.
	/// </summary>
	protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
	{
		bool undefinedinternal = false;
		Destination destination = (Destination)p.GetValue(o);
		DestinationStruct destinationStruct = FromNode(parentNode.Element(NodeName ?? p.Name), o as DN, ref undefinedinternal);
		destination.External = destinationStruct.External;
		destination.Internal = destinationStruct.Internal;
		destination.To = destinationStruct.To;
		return !undefinedinternal;
	}

	public override XElement Serialize(object o, PropertyInfo p)
	{
		p.GetValue(o);
		return ToNode(NodeName ?? p.Name, p.GetValue(o) as Destination);
	}
}

public struct DestinationStruct : Destination, IEquatable<Destination>
{
	public string External { get; set; }

	public DN Internal { get; set; }

	public DestinationType To { get; set; }

	/// <summary>
	/// Infers To from the runtime type. The explicit mappings are checked before the fallback that
	/// parses the object's main-interface name, so they take precedence. Null gives None, and a
	/// type with no matching enum name throws ArgumentException.
	/// </summary>
	public DestinationStruct(DN internal_destination)
	{
		if (internal_destination is FaxExtension)
		{
			To = DestinationType.Fax;
		}
		else if (internal_destination is SpecialMenu || internal_destination is ConferencePlaceExtension || internal_destination is ParkExtension)
		{
			To = DestinationType.Extension;
		}
		else if (internal_destination is Group)
		{
			To = DestinationType.RoutePoint;
		}
		else if (internal_destination == null)
		{
			To = DestinationType.None;
		}
		else if (Enum.TryParse<DestinationType>(OMClassSerializationData.Create(internal_destination).MainInterface.Name, out var result))
		{
			To = result;
		}
		else
		{
			throw new ArgumentException("Not supported as destination", "internal_destination");
		}

		Internal = internal_destination;
		External = "";
	}

	public DestinationStruct(DestinationType to_type, DN internal_destination, string external_destination)
	{
		To = to_type;
		Internal = internal_destination;
		// Normalises a null external value to "", as the other constructors do.
		External = ((external_destination == null) ? "" : external_destination);
	}

	public DestinationStruct(Destination from)
	{
		// A null source gives None, no internal DN and an empty External.
		To = ((from != null) ? from.To : DestinationType.None);
		Internal = ((from != null) ? from.Internal : null);
		External = from?.External ?? "";
	}

	public void CopyTo(Destination to)
	{
		to.To = To;
		to.Internal = Internal;
		to.External = ((External == null) ? "" : External);
	}

	public void CopyFrom(Destination from)
	{
		To = ((from != null) ? from.To : DestinationType.None);
		Internal = ((from != null) ? from.Internal : null);
		External = from?.External ?? "";
	}

	/// <summary>
	/// To must match. When Internal is set, only Internal is compared and External is ignored. When
	/// both Internal values are null, the External strings are compared, and a null External equals
	/// only a null one. Example: the same To and the same DN with different External values counts
	/// as equal.
	/// </summary>
	public bool Equals(Destination other)
	{
		if (other == null || !To.Equals(other.To))
		{
			return false;
		}

		DN internal2 = Internal;
		if (internal2 == null)
		{
			if (other?.Internal == null)
			{
				return External?.Equals(other.External) ?? (other.External == null);
			}

			return false;
		}

		return internal2.Equals(other?.Internal);
	}

	public override string ToString()
	{
		// Uses the DN's own ToString rather than its number, so TryParse cannot read this form
		// back; ToDestinationString produces the parsable form.
		return $"{To}.{Internal}.{External}";
	}

	/// <summary>
	/// Splits on '.', reads the first part as To and the last as External, and joins the middle
	/// back into the DN number. A number may therefore contain dots, but External may not. Example:
	/// "Extension.101." gives Extension, number "101" and External "". Null is treated as "None..",
	/// which succeeds. Enum.IsDefined rejects numeric values with no name. An unknown number still
	/// succeeds, with Internal null.
	/// </summary>
	public static bool TryParse(string destinationString, out DestinationStruct result)
	{
		destinationString ??= "None..";
		string[] array = destinationString.Split('.');
		if (array.Length > 2 && Enum.TryParse<DestinationType>(array[0], out var result2) && Enum.IsDefined(result2))
		{
			result = new DestinationStruct(result2, PhoneSystem.CoreRoot.GetDNByNumber(string.Join(".", array[1..^1])), array[^1]);
			return true;
		}

		result = new DestinationStruct(DestinationType.None, null, "");
		return false;
	}

	public string ToDestinationString()
	{
		return $"{To}.{Internal?.Number}.{External}";
	}
}

public static class DisposerExtensions
{
	/// <summary>
	/// Keeps arr[0] and disposes every other element. An empty array returns default, and the
	/// caller then owns the returned item.
	/// </summary>
	public static T ExtractFirstOrDefault<T>(this T[] arr) where T : IDisposable
	{
		if (arr.Any())
		{
			for (int i = 1; i < arr.Length; i++)
			{
				arr[i].Dispose();
			}

			return arr[0];
		}

		return default(T);
	}

	/// <summary>
	/// Keeps the first item the filter accepts and disposes every other item, later matches
	/// included. The filter is not called again once an item has been found. With no match, all
	/// items are disposed and null is returned.
	/// </summary>
	public static T ExtractFirstOrDefault<T>(this T[] arr, Func<T, bool> filter) where T : class, IDisposable
	{
		T val = default(T);
		T[] array = arr;
		foreach (T val2 in array)
		{
			if (val == null && filter(val2))
			{
				val = val2;
			}
			else
			{
				val2.Dispose();
			}
		}

		return val;
	}

	/// <summary>
	/// Lazy: an item is disposed only when enumeration reaches it, so items after an early stop
	/// stay undisposed. The caller owns each item yielded.
	/// </summary>
	public static IEnumerable<T> Extract<T>(this IEnumerable<T> arr, Func<T, bool> filter) where T : IDisposable
	{
		foreach (T current in arr)
		{
			if (filter(current))
			{
				yield return current;
			}
			else
			{
				current.Dispose();
			}
		}
	}
}

public class OMDNInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<DN>
{
	public OMDNInterfaceAttribute()
		: base(false)
	{
	}

	/// <summary>
	/// DNs are only looked up here; creating one or an array of them throws, and lookups wrap the
	/// raw records through BuildEntity.
	/// </summary>
	public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		throw new NotSupportedException("DN object cannot be created using OMDNInterface attribute");
	}

	public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
	{
		throw new NotSupportedException("array of DN objects cannot be created using OMDNInterface attribute");
	}

	DN IOMGetter<DN>.GetByID(int id)
	{
		return Wdn.BuildEntity(Wdn.create_by_ID(id));
	}

	DN[] IOMGetter<DN>.All()
	{
		return Wdn.All.Select((Wdn x) => Wdn.BuildEntity(x)).ToArray();
	}
}

public class DNPropertiesSerializerAttribute : OMSerializerAttribute
{
	private OMSerializerAttribute dnPropertySerializer;

	/// <summary>
	/// Stores the context's default DNProperty[] serializer on this instance and returns the same
	/// instance. Serialize and Deserialize depend on this call happening first.
	/// </summary>
	internal override OMSerializerAttribute getInstance(SerializationExtension.Context context)
	{
		dnPropertySerializer = context.DefaultSerializer(typeof(DNProperty[]));
		return this;
	}

	public override XElement Serialize(object o, PropertyInfo p)
	{
		return dnPropertySerializer.Serialize(o, p);
	}

	/// <summary>
	/// A Group whose element holds GroupProperty children gets each one set directly as a string
	/// property. Anything else falls back to the stored array serializer, and success means no
	/// failed state came back.
	/// </summary>
	protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
	{
		IEnumerable<XElement> enumerable = null;
		if (o is Group group)
		{
			IEnumerable<XElement> enumerable2 = (enumerable = parentNode.Element(p.Name)?.Elements("GroupProperty"));
			if (enumerable2 != null && enumerable.Any())
			{
				foreach (XElement item in enumerable)
				{
					((DN)group).SetProperty(item.Element("Name")?.Value, item.Element("Value")?.Value, PropertyType.String, item.Element("Description")?.Value);
				}

				return true;
			}
		}

		dnPropertySerializer.Deserialize((IOMSnapshot)o, p, parentNode, out var failedToDeserializeState);
		return failedToDeserializeState == null;
	}
}

public class OMDNPropertyInterfaceAttribute : OMMainInterfaceAttribute
{
	/// <summary>
	/// The owner must be a DN. A missing Name becomes "". The factory sets the property and
	/// re-reads it by name, and the callback deletes it by that name. The method always returns
	/// null.
	/// </summary>
	public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		DN prop_owner = (DN)owner;
		string propertyname = xmlNode.Element("Name")?.Value ?? "";
		SerializationExtension.CreateAdjustedInstance<DNProperty>(context, delegate
		{
			prop_owner.SetProperty(propertyname, xmlNode.Element("Value")?.Value, PropertyType.String, xmlNode.Element("Description")?.Value);
			return ((DN)owner).GetPropertyByName(propertyname, true);
		}, xmlNode, owner, null, delegate
		{
			((DN)owner).DeleteProperty(propertyname);
		});
		return null;
	}

	public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
	{
		base.CreateArray(array, owner, context);
		return null;
	}
}

public class ProfileReferenceSerializerAttribute : OMSerializerAttribute
{
	public override XElement Serialize(object o, PropertyInfo p)
	{
		// Writes the profile's name, or no element when the value is not an FwdProfile.
		if (!(p.GetValue(o) is FwdProfile fwdProfile))
		{
			return null;
		}

		return new XElement(p.Name, fwdProfile.Name);
	}

	/// <summary>
	/// o must be an Extension. Empty text clears the property, and a name matching one of the
	/// extension's profiles sets it. An unknown non-empty name returns false and changes nothing,
	/// while an absent element returns true.
	/// </summary>
	protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
	{
		XElement node = parentNode.Element(p.Name);
		if (node != null)
		{
			FwdProfile fwdProfile = ((Extension)o).FwdProfiles.FirstOrDefault((FwdProfile x) => x.Name == node.Value.ToString());
			if (fwdProfile != null || string.IsNullOrEmpty(node.Value.ToString()))
			{
				p.SetValue(o, fwdProfile);
				return true;
			}

			return false;
		}

		return true;
	}
}

public class OMExtensionInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<Extension>
{
	public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		return SerializationExtension.CreateAdjustedInstance<Extension>(context, delegate
		{
			Extension extension = ((Tenant)owner).CreateExtension(xmlNode.Element("Number").Value);
			// A new extension starts with an empty group membership.
			extension.GroupMembership = new GroupMember[0];
			return extension;
		}, xmlNode, owner, null, null);
	}

	Extension IOMGetter<Extension>.GetByID(int id)
	{
		return Wextension.create_by_ID(id);
	}

	Extension[] IOMGetter<Extension>.All()
	{
		return Wextension.All;
	}
}

public class ForwardingRuleSecondPassDeserializer : DefaultSecondPassDeserializerAttribute
{
	internal override OMPropertyDeserializer CreateOMPropertyDeserializer(OMSerializerAttribute parent, IOMSnapshot o, PropertyInfo p, XElement parentNode)
	{
		return new ForwardingRuleSecondPassPropertyDeserializer
		{
			Parent = parent,
			Snapshot = o,
			Property = p,
			XMLNode = parentNode
		};
	}

	internal override OMSerializerAttribute getInstance(SerializationExtension.Context context)
	{
		return new ForwardingRuleSecondPassDeserializer
		{
			Context = context
		};
	}

	protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
	{
		// Counts ExtensionRule children under ForwardingRules, or else under the FwdProfile named
		// "Exceptions". Only zero counts as done; for example, two rules give false, which puts
		// them off to the second pass. More than one "Exceptions" profile makes SingleOrDefault
		// throw.
		int num = (parentNode.Element("ForwardingRules") ?? parentNode.Element("FwdProfiles")?.Elements("FwdProfile")?.Where((XElement x) => x.Element("Name").Value.ToString() == "Exceptions").SingleOrDefault())?.Elements("ExtensionRule").Count() ?? 0;
		return num == 0;
	}

	internal class ForwardingRuleSecondPassPropertyDeserializer : SecondPassPropertyDeserializer
	{
		/// <summary>
		/// Without ForwardingRules, points XMLNode at the "Exceptions" profile before the base
		/// pass; the change lasts for later calls. If no such profile exists, Single throws, and
		/// the catch reports completion with nothing left to repeat.
		/// </summary>
		public override bool Repeat(out OMPropertyDeserializer stateToRepeat)
		{
			try
			{
				if (XMLNode.Element("ForwardingRules") == null)
				{
					XElement xElement = XMLNode.Element("FwdProfiles")?.Elements("FwdProfile")?.Where((XElement x) => x.Element("Name").Value.ToString() == "Exceptions")?.Single();
					if (xElement != null)
					{
						XMLNode = xElement;
					}
				}

				return base.Repeat(out stateToRepeat);
			}
			catch
			{
				stateToRepeat = null;
				return true;
			}
		}
	}
}

public class OMExtensionRuleInterfaceAttribute : OMMainInterfaceAttribute
{
	public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		// The owner must be an Extension.
		return SerializationExtension.CreateAdjustedInstance<ExtensionRule>(context, () => ((Extension)owner).CreateForwardingRule(), xmlNode, owner, null, null);
	}
}

public class OMExternalLineInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<ExternalLine>
{
	public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		// Finds the gateway by the "Gateway" element's name. First throws when no gateway matches.
		return SerializationExtension.CreateAdjustedInstance<ExternalLine>(context, () => ((Tenant)owner).CreateExternalLine(Enumerable.First(PhoneSystem.CoreRoot.GetGateways(), (Gateway x) => x.Name == xmlNode.Element("Gateway").Value), xmlNode.Element("Number").Value), xmlNode, owner, null, null);
	}

	ExternalLine IOMGetter<ExternalLine>.GetByID(int id)
	{
		return Wexternalline.create_by_ID(id);
	}

	ExternalLine[] IOMGetter<ExternalLine>.All()
	{
		return Wexternalline.All;
	}
}

public class GatewayReferenceSerializer : OMSerializerAttribute
{
	public override XElement Serialize(object o, PropertyInfo p)
	{
		ExternalLine externalLine = (ExternalLine)o;
		return new XElement(p.Name, externalLine?.Gateway?.Name);
	}

	/// <summary>
	/// Nothing is read here; the Gateway element is consumed when OMExternalLineInterfaceAttribute
	/// creates the line.
	/// </summary>
	protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
	{
		return true;
	}
}

public abstract class DefaultSecondPassDeserializerAttribute : OMSerializerAttribute
{
	/// <summary>
	/// Each subclass returns a fresh instance with Context set, which Serialize and the repeat
	/// state rely on.
	/// </summary>
	internal abstract override OMSerializerAttribute getInstance(SerializationExtension.Context context);

	protected SerializationExtension.Context Context { get; set; }

	internal override OMPropertyDeserializer CreateOMPropertyDeserializer(OMSerializerAttribute parent, IOMSnapshot o, PropertyInfo p, XElement parentNode)
	{
		return new SecondPassPropertyDeserializer
		{
			Parent = parent,
			Snapshot = o,
			Property = p,
			XMLNode = parentNode
		};
	}

	public override XElement Serialize(object o, PropertyInfo p)
	{
		return SerializationExtension.SerializeObjectArray(p.GetValue(o) as IEnumerable<IOMSnapshot>, p.Name, Context, (IOMSnapshot)o, p);
	}

	protected override bool DeserializeImpl(object o, PropertyInfo p, XElement parentNode)
	{
		// Always false, so the property is always put off to a Repeat.
		return false;
	}

	internal class SecondPassPropertyDeserializer : OMPropertyDeserializer
	{
		/// <summary>
		/// Needs a saved object, meaning a non-zero ID that implements IOMStorable; otherwise it
		/// throws. It fills a clone using the declaring type's default serializer and saves the
		/// clone only on success. A null clone returns itself so the same step can be retried.
		/// </summary>
		public override bool Repeat(out OMPropertyDeserializer stateToRepeat)
		{
			if (Snapshot.ID != 0 && Snapshot is IOMStorable)
			{
				IOMStorable iOMStorable = (IOMStorable)Snapshot.Clone();
				if (iOMStorable == null)
				{
					stateToRepeat = this;
					return false;
				}

				if (Context.DefaultSerializer(Property.DeclaringType).Deserialize(iOMStorable, Property, XMLNode, out stateToRepeat))
				{
					iOMStorable.Save();
					return true;
				}

				return false;
			}

			throw new InvalidOperationException("Object state is initial or it is not IOMStorable");
		}
	}
}

public class ExternalLineRulesSecondPassDeserializer : DefaultSecondPassDeserializerAttribute
{
	internal class ExternalLineRulesSecondPassPropertyDeserializer : SecondPassPropertyDeserializer
	{
		/// <summary>
		/// Runs the base pass, then folds paired rules together. A main rule is one that is not
		/// tagged "HRule" and whose hours type is in mainrulehours. Partners share its Data and
		/// condition type: an "HRule" partner supplies the holiday destination, and a partner with
		/// non-main hours supplies the out-of-office destination. Partners that are themselves main
		/// rules supply nothing but still trigger the rewrite.
		/// </summary>
		public override bool Repeat(out OMPropertyDeserializer stateToRepeat)
		{
			stateToRepeat = null;
			try
			{
				bool result = base.Repeat(out stateToRepeat);
				ExternalLine externalLine = (ExternalLine)Snapshot.Clone();
				ExternalLineRule[] array = externalLine.RoutingRules.Where((ExternalLineRule x) => x.CustomData != "HRule" && mainrulehours.Contains(x.CalendarHours.Type)).ToArray();
				bool flag = false;
				ExternalLineRule[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					ExternalLineRule old_alternative_rule = array2[i];
					ExternalLineRule[] array3 = externalLine.RoutingRules.Where((ExternalLineRule x) => x.Data == old_alternative_rule.Data && x.Conditions.Condition.Type == old_alternative_rule.Conditions.Condition.Type && !old_alternative_rule.Equals(x)).ToArray();
					flag = flag || array3.Any();
					ExternalLineRule[] array4 = array3;
					foreach (ExternalLineRule externalLineRule in array4)
					{
						if (externalLineRule.CustomData == "HRule")
						{
							old_alternative_rule.ForwardDestinations.AlterDestinationDuringHolidays = true;
							old_alternative_rule.ForwardDestinations.HolidaysDestination = externalLineRule.ForwardDestinations.OfficeHoursDestination;
						}
						else if (!mainrulehours.Contains(externalLineRule.CalendarHours.Type))
						{
							old_alternative_rule.ForwardDestinations.AlterDestinationDuringOutOfOfficeHours = true;
							old_alternative_rule.ForwardDestinations.OutOfOfficeHoursDestination = externalLineRule.ForwardDestinations.OfficeHoursDestination;
						}
					}
				}

				// When any partner was found, only the main rules are kept and the line is saved.
				// For example, an OfficeHours rule on "5" plus a non-main-hours rule on "5"
				// collapse into one rule.
				if (flag)
				{
					externalLine.RoutingRules = array;
					externalLine.Save();
				}

				return result;
			}
			catch
			{
				// On any exception, keeps the inner state or else builds a fresh one from Parent,
				// and returns false so the step runs again.
				if (stateToRepeat == null)
				{
					stateToRepeat = Parent.CreateOMPropertyDeserializer(Parent, Snapshot, Property, XMLNode);
				}

				return false;
			}
		}
	}

	/// <summary>
	/// Hours types that mark a rule as a main rule, the one that survives merging.
	/// </summary>
	private static readonly HashSet<RuleHoursType> mainrulehours = new HashSet<RuleHoursType>
	{
		RuleHoursType.AllHours,
		RuleHoursType.OfficeHours,
		RuleHoursType.SpecificHours,
		RuleHoursType.SpecificHoursExcludingHolidays
	};

	internal override OMPropertyDeserializer CreateOMPropertyDeserializer(OMSerializerAttribute parent, IOMSnapshot o, PropertyInfo p, XElement parentNode)
	{
		return new ExternalLineRulesSecondPassPropertyDeserializer
		{
			Parent = parent,
			Snapshot = o,
			Property = p,
			XMLNode = parentNode
		};
	}

	internal override OMSerializerAttribute getInstance(SerializationExtension.Context context)
	{
		return new ExternalLineRulesSecondPassDeserializer
		{
			Context = context
		};
	}
}
