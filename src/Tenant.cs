/*
 * Declares the contract for a tenant: a storable, removable calendar holder that creates DNs such
 * as extensions, queues, IVRs, ring groups and external lines, and holds holidays, outbound rules,
 * phone book entries, caller ID block entries and named properties. Many creators come in pairs:
 * an obsolete parameterless form next to one that takes a number or name. Many listing methods are
 * obsolete and send callers to the PhoneSystem object instead. The tenant also answers holiday
 * queries and finds the next free number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	[OMTenantInterface]
	public interface Tenant : IOMStorable, IOMRemovable, ICalendarHolder
	{
		Group[] Groups { get; }

		[Obsolete("Use CreateConferencePlaceExtension(string number)")]
		ConferencePlaceExtension CreateConferencePlaceExtension();

		/// <summary>
		/// This method is going to be deprecated soon. Use method <see cref="DN.CloneTo">DN.CloneTo</see> instead. 
		/// </summary>
		ConferencePlaceExtension CreateConferencePlaceExtension(string number);

		[Obsolete("Use CreateExtension(string number)")]
		Extension CreateExtension();

		/// <summary>
		/// This method is going to be deprecated soon. Use method <see cref="DN.CloneTo">DN.CloneTo</see> instead. 
		/// </summary>
		Extension CreateExtension(string number);

		[Obsolete("Use CreateExternalLine(Gateway g, string number)")]
		ExternalLine CreateExternalLine(Gateway g);

		/// <summary>
		/// Both overloads take a Gateway, unlike most other DN creators, which need only a number.
		/// </summary>
		ExternalLine CreateExternalLine(Gateway g, string dnName);

		[Obsolete("Use CreateFaxExtension(string number)")]
		FaxExtension CreateFaxExtension();

		FaxExtension CreateFaxExtension(string dnName);

		Group CreateGroup();

		/// <summary>
		/// roles and members default to null, so CreateGroup(name) alone is a valid call. members
		/// maps each DN to a string.
		/// </summary>
		Group CreateGroup(string name, IEnumerable<RoleDescription> roles = null, IDictionary<DN, string> members = null);
		[Obsolete("Use CreateIVR(string number)")]
		IVR CreateIVR();

		/// <summary>
		/// This method is going to be deprecated soon. Use method <see cref="DN.CloneTo">DN.CloneTo</see> instead. 
		/// </summary>

		IVR CreateIVR(string dnName);

		OfficeHoliday CreateOfficeHoliday();

		/// <summary>
		/// Only name, daystart and monthstart are required. For example, CreateOfficeHoliday(n, 25,
		/// 12) passes 0 for both years and for dayend and monthend, and null for both times.
		/// </summary>
		OfficeHoliday CreateOfficeHoliday(string name, byte daystart, byte monthstart, ushort yearstart = 0, TimeSpan? starttime = null, byte dayend = 0, byte monthend = 0, ushort yearend = 0, TimeSpan? endtime = null);

		OutboundRule CreateOutboundRule();

		[Obsolete("Use CreateParkExtension(string number)")]
		ParkExtension CreateParkExtension();
		ParkExtension CreateParkExtension(string dnName);

		PhoneBookEntry CreatePhoneBookEntry();

		[Obsolete("Use CreateQueue(string number)")]
		Queue CreateQueue();
		Queue CreateQueue(string dnName);

		[Obsolete("Use CreateRingGroup(string number)")]
		RingGroup CreateRingGroup();
		RingGroup CreateRingGroup(string dnName);

		[Obsolete("Use CreateSpecialMenu(string number)")]
		SpecialMenu CreateSpecialMenu();
		SpecialMenu CreateSpecialMenu(string dnName);

		/// <summary>
		/// Needs both a number and a script, and has no parameterless or obsolete form.
		/// </summary>
		RoutePoint CreateRoutePoint(string dnName, string script);
		/// <summary>
		/// When only the number is given, min_len is 0xFFFFFFFF, which is UInt32.MaxValue.
		/// </summary>
		PhoneBookEntry[] FindContacts(string number, UInt32 min_len = 0xFFFFFFFF);
		[Obsolete("Returns empty set of connections. Use GetActiveConnectionsByCallID to obtain all calls and connections currenctly active in the system")]
		ActiveConnection[] GetActiveConnections();
		[Obsolete("Use GetConferencePlaceExtensions() method from PhoneSystem object")]
		ConferencePlaceExtension[] GetConferencePlaceExtensions();
		[Obsolete("Use GetDN() method from PhoneSystem object")]
		DN[] GetDN();
		[Obsolete("Use GetExtensionGroups() method from PhoneSystem object")]
		Group[] GetExtensionGroups();
		[Obsolete("Use GetExtensions() method from PhoneSystem object")]
		Extension[] GetExtensions();
		[Obsolete("Use GetExternalLines() method from PhoneSystem object")]
		ExternalLine[] GetExternalLines();
		[Obsolete("Use GetFaxExtensions() method from PhoneSystem object")]
		FaxExtension[] GetFaxExtensions();
		[Obsolete("Use methods IsHoliday() or GetOfficeHolidays() instead")]
		OfficeHoliday GetHolidayOfToday();
		[Obsolete("Use GetIVRs() method from PhoneSystem object")]
		IVR[] GetIVRs();
		string GetNextAvailableDN(string startFromNumber);
		string GetNextAvailableDN(string prefix, Int32 length);
		OfficeHoliday[] GetOfficeHolidays();
		[Obsolete("Use GetOutboundRules() method from PhoneSystem object")]
		OutboundRule[] GetOutboundRules();
		[Obsolete("Use GetParkExtensions() method from PhoneSystem object")]
		ParkExtension[] GetParkExtensions();
		PhoneBookEntry[] GetPhoneBookEntries();
		TenantProperty[] GetProperties();
		TenantProperty GetPropertyByName(string propname);
		/// <summary>
		/// Adds a last_modified_value flag to the name-only lookup above.
		/// </summary>
		TenantProperty GetPropertyByName(String name, bool last_modified_value);
		String GetPropertyValue(string name);
		[Obsolete("Use GetQueues() method from PhoneSystem object")]
		Queue[] GetQueues();
		[Obsolete("Use GetRingGroups() method from PhoneSystem object")]
		RingGroup[] GetRingGroups();
		[Obsolete("Use GetSpecialMenus() method from PhoneSystem object")]
		SpecialMenu[] GetSpecialMenus();
		/// <summary>
		/// IsHoliday takes an offset-aware DateTimeOffset, while GetOfficeHolidayFor takes a
		/// DateTime named localtime. Callers must pass the matching kind of time to each.
		/// </summary>
		Boolean IsHoliday(DateTimeOffset now);
		OfficeHoliday GetOfficeHolidayFor(DateTime localtime);
		Boolean SetProperty(string name, string value);
		/// <summary>
		/// Unlike the two-argument form, this one also supplies a PropertyType and a description.
		/// </summary>
		Boolean SetProperty(string name, string value, PropertyType type, string desc);
		TenantProperty CreateOrGetProperty(string name);
		Boolean DeleteProperty(string name);
		/// <summary>
		/// Both arguments default to empty strings, so a call with no arguments is allowed.
		/// </summary>
		InboundCallerIDBlockEntry CreateInboundCallerIDBlockEntry(String callerid = "", String description = "");
		InboundCallerIDBlockEntry[] InboundCallerIDBlock { get; }
		/// <summary>
		/// Has a setter, unlike the collection properties below, which are get-only.
		/// </summary>
		[ScheduleSerializer]
		Schedule BreakTime { get; set; }
		string Name { get; set; }
		OfficeHoliday[] OfficeHolidays { get; }
		OutboundRule[] OutboundRules { get; }
		PhoneBookEntry[] PhoneBookEntries { get; }
		TenantProperty[] Properties { get; }
		/// <summary>
		/// The property shares its name with its element type DN, so inside implementations the
		/// name DN can refer to either.
		/// </summary>
		DN[] DN { get; }
	}

}
