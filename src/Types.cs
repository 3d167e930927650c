/*
 * Links object-model types to XML serialization. The OM...InterfaceAttribute classes tell the
 * serializer how to find existing objects, by ID or as a full list. For announcements, audio feeds
 * and blacklist entries they also create new objects through a PhoneSystem.CoreRoot factory, while
 * active connections can only be looked up and never created from XML. ScheduleSerializerAttribute
 * writes Schedule properties in a compact PeriodsOfDay form and reads them back, falling back to
 * older hour-range layouts when that element is absent. RouteRequest carries routing parameters,
 * and ArrayDisposerExtension wraps arrays of disposables.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;
using SOLLAVEX.PBXAPI;

namespace SOLLAVEX.Configuration {
/// <summary>
/// A struct of routing parameters. Each assignment copies it, so setting a property on a copy
/// leaves the original unchanged.
/// </summary>
public struct RouteRequest
{
	public string TargetID { get; set; }
	public string Destination { get; set; }
	public DestinationStruct RouteTarget { get; set; }
	public string OnBehalfOf { get; set; }
	public string CustomSource { get; set; }
	public TimeSpan TimeOut { get; set; }
	public bool ReferRequest { get; set; }
	public CallControlAPI.DivertReason Reason { get; set; }
}
public class OMActiveConnectionInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<ActiveConnection>
{
	/// <summary>
	/// Passes false to the base, unlike the other interface attributes here, which pass true. Both
	/// create methods below throw, so an active connection can only come from the Wconnection
	/// lookups.
	/// </summary>
	public OMActiveConnectionInterfaceAttribute() : base(false)
	{
	}

	public override IOMSnapshot CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		throw new NotSupportedException("DN object cannot be created using OMDNInterface attribute");
	}

	public override IOMSnapshot[] CreateArray(System.Xml.Linq.XElement array, IOMSnapshot owner, SerializationExtension.Context context)
	{
		throw new NotSupportedException("array of DN objects cannot be created using OMDNInterface attribute");
	}

	ActiveConnection IOMGetter<ActiveConnection>.GetByID(int id) => Wconnection.create_by_ID(id);
	ActiveConnection[] IOMGetter<ActiveConnection>.All() => Wconnection.All;
}

public class OMAnnouncementInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<Announcement>
{
	public override IOMSnapshot CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		// The factory is passed as a lambda rather than called here, so an announcement is created
		// only if CreateAdjustedInstance invokes it.
		return SerializationExtension.CreateAdjustedInstance<Announcement>(context, () => PhoneSystem.CoreRoot.CreateAnnouncement(), xmlNode, owner);
	}

	Announcement[] IOMGetter<Announcement>.All() => Wannouncement.All;
	Announcement IOMGetter<Announcement>.GetByID(int id) => Wannouncement.create_by_ID(id);

	public OMAnnouncementInterfaceAttribute() : base(true)
	{
	}
}

public static class ArrayDisposerExtension
{
	/// <summary>
	/// Both overloads only wrap the array in a WArrayDisposer; the second also passes a filter that
	/// receives each element and returns a bool.
	/// </summary>
	public static IArrayDisposer<T> GetDisposer<T>(this T[] arr) where T : IDisposable
		=> new WArrayDisposer<T>(arr);
	public static IArrayDisposer<T> GetDisposer<T>(this T[] arr, Func<T, bool> filter) where T : IDisposable
		=> new WArrayDisposer<T>(arr, filter);
}

public class OMAudioFeedInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<AudioFeed>
{
	public override IOMSnapshot CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		return SerializationExtension.CreateAdjustedInstance<AudioFeed>(context, () => PhoneSystem.CoreRoot.CreateAudioFeed(), xmlNode, owner);
	}

	AudioFeed[] IOMGetter<AudioFeed>.All() => Waudiofeed.All;
	AudioFeed IOMGetter<AudioFeed>.GetByID(int id) => Waudiofeed.create_by_ID(id);

	public OMAudioFeedInterfaceAttribute() : base(true)
	{
	}
}

public class OMBlackListEntryInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<BlackListEntry>
{
	public override IOMSnapshot CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
	{
		return SerializationExtension.CreateAdjustedInstance<BlackListEntry>(context, () => PhoneSystem.CoreRoot.CreateBlackListEntry(), xmlNode, owner);
	}

	BlackListEntry[] IOMGetter<BlackListEntry>.All() => Wblacklist.All;
	BlackListEntry IOMGetter<BlackListEntry>.GetByID(int id) => Wblacklist.create_by_ID(id);

	public OMBlackListEntryInterfaceAttribute() : base(true)
	{
	}
}

public class ScheduleSerializerAttribute : OMSerializerAttribute
{
	/// <summary>
	/// Builds a Schedule of the given hours type from the older HoursRange layout; a null element
	/// yields a schedule with no periods. Only the time of day of StartTime and EndTime is kept, so
	/// a StartTime of any date at 09:30:00 becomes 09:30.
	/// </summary>
	internal static Schedule FromHoursRangesNode(System.Xml.Linq.XElement element, RuleHoursType type)
	{
		Schedule v = new(PhoneSystem.CoreRoot.GetRuleHourTypeByType(type));
		if (element != null)
		{
			foreach (var hr in element.Elements("HoursRange"))
			{
				// An unrecognised DayOfWeek stops the whole read with InvalidCastException,
				// whereas DeserializeImpl skips such days without error.
				if (Enum.TryParse(hr.Element("DayOfWeek").Value, out DayOfWeek r))
				{
					v.Add(r, new Schedule.PeriodOfDay(
						   DateTime.ParseExact(hr.Element("StartTime").Value, "yyyy-MM-dd HH:mm:ss",
										System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.AllowWhiteSpaces).TimeOfDay,
						   DateTime.ParseExact(hr.Element("EndTime").Value,   "yyyy-MM-dd HH:mm:ss",
										System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.AllowWhiteSpaces).TimeOfDay));
				}
				else
					throw new System.InvalidCastException("Wrong definition of DayOfWeek field");
			};
		}
		return v;
	}

	protected override bool DeserializeImpl(object o, System.Reflection.PropertyInfo p, XElement parentNode)
	{
		// The compact form is an element named after the property itself, as written by Serialize.
		var elem = parentNode.Element(p.Name);
		if (elem != null)
		{
			var attr = elem.Attribute("HoursType")?.Value;
			// A missing or empty HoursType returns true without calling SetValue, so the property
			// keeps its current value. An HoursType that does not parse has the same effect.
			if (string.IsNullOrEmpty(attr))
				return true;

			if (Enum.TryParse(attr, out RuleHoursType hour))
			{
				Schedule v = new(PhoneSystem.CoreRoot.GetRuleHourTypeByType(hour));
				// IgnoreHolidays is true only when the attribute parses as true; missing or
				// invalid text gives false. HolidaysActivity is set only when it parses, otherwise
				// the Schedule's own value stays.
				v.IgnoreHolidays = bool.TryParse(elem.Attribute("IgnoreHolidays")?.Value, out bool tmp) && tmp;
				if (Enum.TryParse(elem.Attribute("HolidaysActivity")?.Value, out HolidaysHandling tmp2))
					v.HolidaysActivity = tmp2;

				foreach (XElement pr in elem.Elements("PeriodsOfDay"))
				{
					// Days whose DayOfWeek attribute does not parse are skipped together with
					// their periods.
					if (Enum.TryParse(pr.Attribute("DayOfWeek").Value, out DayOfWeek r))
					{
						foreach (var hr in pr.Elements("PeriodOfDay"))
						{
							// Times are "H:mm" text split on ':'. For example, "08:30" gives 8
							// hours plus 30 minutes, and "24:00" gives one full day, which matches
							// what Serialize writes. A non-numeric part makes int.Parse throw.
							string[] strs2 = hr.Attribute("begin").Value.Split(':');
							string[] strs = hr.Attribute("end").Value.Split(':');
							TimeSpan s = TimeSpan.FromHours(int.Parse(strs2[0])) + TimeSpan.FromMinutes(int.Parse(strs2[1]));
							TimeSpan e = TimeSpan.FromHours(int.Parse(strs[0])) + TimeSpan.FromMinutes(int.Parse(strs[1]));
							v.Add(r, s, e);
						};
					}
				}
				p.SetValue(o, v);
			}
		}
		else
		{
			// Without the compact element, an older layout is chosen by the owner's type. Owners
			// of any other type keep their current value.
			if (o is Tenant)
			{
				// For a Tenant, only the Hours property reads OfficeHoursRanges. Any other
				// schedule property, or Hours with no such element, gets an empty SpecificHours
				// schedule.
				var elem2 = p.Name == "Hours" ? parentNode.Element("OfficeHoursRanges") : null;
				if (elem2 != null)
				{
					p.SetValue(o, FromHoursRangesNode(elem2, RuleHoursType.SpecificHours));
				}
				else
				{
					p.SetValue(o, new Schedule(PhoneSystem.CoreRoot.GetRuleHourTypeByType(RuleHoursType.SpecificHours)));
				}
			} else if (o is Extension)
			{
				// Extensions keep their hours in the forwarding rules of the profile named
				// CustomHours. FwdProfiles is read without ?., so this path needs that element to
				// exist.
				var elements = parentNode.Element("FwdProfiles").Elements("FwdProfile").FirstOrDefault(x => x.Element("Name").Value == "CustomHours")?.Element("ForwardingRules")?.Elements();
				if (elements != null)
				{
					// Hours reads the first rule and BreakTime the second. Skip(1) is assigned
					// back into elements, so ElementAt(0) below then means the second rule. Other
					// property names, or too few rules, leave the property unset.
					if ((p.Name == "Hours" && elements.Any()) 
					 || (p.Name == "BreakTime" && (elements = elements.Skip(1)).Any()))
					{
						RuleHoursType t;
						// A rule type that does not parse falls back to OfficeHours. The
						// RuleConditionGroup, Hours and Type nodes of the chosen rule must all be
						// present for this chain.
						if (!Enum.TryParse(elements.ElementAt(0).Element("RuleConditionGroup").Element("Hours").Attribute("Type").Value, out t))
							t = RuleHoursType.OfficeHours;

						p.SetValue(o, FromHoursRangesNode(elements.ElementAt(0).Element("HoursRanges"), t));
					}
				}
			} else if (o is ExtensionRule || o is ExternalLineRule)
			{
				// For rules, a node missing anywhere along this chain leaves the text null,
				// TryParse fails and the type defaults to AllHours. A missing HoursRanges node
				// gives an empty schedule.
				if(!Enum.TryParse(parentNode.Element("RuleConditionGroup")?.Element("Hours")?.Attribute("Type")?.Value, out RuleHoursType t))
					t = RuleHoursType.AllHours;

				p.SetValue(o, FromHoursRangesNode(parentNode.Element("HoursRanges"), t));
			}
		}
		// Returns true on every path, including those that set nothing.
		return true;
	}

	public override XElement Serialize(object o, PropertyInfo p)
	{
		// Writes the compact form that DeserializeImpl reads first. HoursType, IgnoreHolidays and
		// HolidaysActivity become attributes, followed by one PeriodsOfDay element per day key, in
		// the schedule's enumeration order.
		Schedule v = (Schedule)p.GetValue(o);
		var elem = new XElement(p.Name);
		elem.SetAttributeValue("HoursType", v.HoursType.Type.ToString());
		elem.SetAttributeValue("IgnoreHolidays", v.IgnoreHolidays.ToString());
		elem.SetAttributeValue("HolidaysActivity", v.HolidaysActivity.ToString());

		foreach (var s in v)
		{
			var elem2 = new XElement("PeriodsOfDay");
			elem.Add(elem2);
			elem2.SetAttributeValue("DayOfWeek", s.Key.ToString());
			foreach (var p2 in s.Value)
			{
				var elem3 = new XElement("PeriodOfDay");
				elem2.Add(elem3);
				// Hours come from TotalHours cast to int rather than from Hours, so a period
				// ending at one full day is written "24:00" instead of "00:00". Seconds are
				// dropped, so 09:30:45 is written "09:30".
				elem3.SetAttributeValue("begin", $"{(int)p2.begin.TotalHours:D02}:{p2.begin.Minutes:D02}");
				elem3.SetAttributeValue("end", $"{(int)p2.end.TotalHours:D02}:{p2.end.Minutes:D02}");
			}
		}
		return elem;
	}
}
}
