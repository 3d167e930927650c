/*
 * Declares the contract shared by every DN type: storable, removable, snapshot-capable and
 * disposable, comparable with any object and with another DN. It carries ten address or data
 * strings, four routes (office hours, out of office, holidays, break time), each with a prompt and
 * a prompt flag, membership and reference lists, and a named property list with getters and
 * setters.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMDNInterface]
public interface DN : IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>
{
    /// <summary>
    /// Ten separate settable strings numbered 0 to 9, not an array.
    /// </summary>
    string AddressNumberOrData0 { get; set; }
    string AddressNumberOrData1 { get; set; }
    string AddressNumberOrData2 { get; set; }
    string AddressNumberOrData3 { get; set; }
    string AddressNumberOrData4 { get; set; }
    string AddressNumberOrData5 { get; set; }
    string AddressNumberOrData6 { get; set; }
    string AddressNumberOrData7 { get; set; }
    string AddressNumberOrData8 { get; set; }
    string AddressNumberOrData9 { get; set; }
    /// <summary>
    /// Each route property is serialized under the element name Destination given to
    /// DestinationSerializer.
    /// </summary>
    [DestinationSerializer("Destination")]
    DestinationStruct BreakTimeRoute { get; set; }
    string BreakTimeRoutePrompt { get; set; }
    bool BreakTimeRoutePromptEnabled { get; set; }
    string ContactImage { get; set; }
    bool DialCodePrefix { get; set; }
    [NullOMSerialization]
    GroupMember[] GroupMembership { get; set; }
    [NullOMSerialization]
    Group[] Groups { get; set; }
    [NullOMSerialization]
    ExternalLineRule[] HolidayInboundReferences { get; }
    [DestinationSerializer("Destination")]
    DestinationStruct HolidaysRoute { get; set; }
    string HolidaysRoutePrompt { get; set; }
    bool HolidaysRoutePromptEnabled { get; set; }
    [NullOMSerialization]
    ExternalLineRule[] InOfficeInboundReferences { get; }
    [NullOMSerialization]
    bool IsRegistered { get; }
    /// <summary>
    /// The example looks DNs up by this value through GetDNByNumber and changes it in XML to build
    /// a copy under another number.
    /// </summary>
    string Number { get; set; }
    [DestinationSerializer("Destination")]
    DestinationStruct OfficeHoursRoute { get; set; }
    string OfficeHoursRoutePrompt { get; set; }
    bool OfficeHoursRoutePromptEnabled { get; set; }
    [DestinationSerializer("Destination")]
    DestinationStruct OutOfOfficeHoursRoute { get; set; }
    string OutOfOfficeHoursRoutePrompt { get; set; }
    bool OutOfOfficeHoursRoutePromptEnabled { get; set; }
    [NullOMSerialization]
    ExternalLineRule[] OutOfOfficeInboundReferences { get; }
    [NullOMSerialization]
    PhoneBookEntry[] PhoneBookEntries { get; }
    /// <summary>
    /// Read-only here and marked with its own DNPropertiesSerializer; the example changes it only
    /// through SetProperty and reads it through GetPropertyValue, also on the copy rebuilt from
    /// XML.
    /// </summary>
    [DNPropertiesSerializer]
    DNProperty[] Properties { get; }
    [NullOMSerialization]
    QueueAgent[] QueueMembership { get; }
    bool RemovePrefixOnDelivery { get; set; }
    string SendTo { get; set; }
    [NullOMSerialization]
    bool SystemDN { get; }
    [NullOMSerialization]
    VMBInformation VoiceMailBox { get; set; }

    PhoneBookEntry CreatePhoneBookEntry();
    bool DeleteProperty(string name);
    /// <summary>
    /// In Wconnection each leg builds its DN fields from stored DN IDs, and an ID of 0 gives null.
    /// </summary>
    ActiveConnection[] GetActiveConnections();
    PhoneBookEntry[] GetPhoneBookEntries();
    DNProperty[] GetProperties();
    DNProperty GetPropertyByName(string name);
    DNProperty GetPropertyByName(string name, bool last_modified_value);
    string GetPropertyValue(string name);
    Queue[] GetQueues();
    string[] GetRegistrarContacts();
    RegistrarRecord[] GetRegistrarContactsEx();
    RingGroup[] GetRingGroups();
    Tenant GetTenant();
    /// <summary>
    /// Returns a bool; the example ignores it and calls Save on the extension afterwards.
    /// </summary>
    bool SetProperty(string name, string value);
    /// <summary>
    /// Also sets the PropertyType and description, the other two fields of DNProperty.
    /// </summary>
    bool SetProperty(string name, string value, PropertyType type, string desc);
}
