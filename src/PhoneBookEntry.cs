/*
 * A phone book entry with name, company, phone number, tag, image and CRM data, plus ten numbered
 * address-or-data strings. GetDN and GetTenant return the related DN and Tenant.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMPhoneBookEntryInterface]
public interface PhoneBookEntry : IOMStorable, IDisposable
{
    /// <summary>
    /// AddressNumberOrData0 through AddressNumberOrData9 are ten separate string properties, each
    /// read and written on its own.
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

    string CompanyName { get; set; }

    string ContactImage { get; set; }
    string CrmContactData { get; set; }
    string FirstName { get; set; }

    string LastName { get; set; }

    string PhoneNumber { get; set; }

    string Tag { get; set; }

    DN GetDN();

    Tenant GetTenant();
}
