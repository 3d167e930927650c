/*
 * Declares a phone device snapshot: strings for its interface, hardware address, provisioning
 * files, template and settings, with HexInterface read-only.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMPhoneDeviceInterface]
public interface PhoneDevice : IOMSnapshot, IDisposable
{
    String HexInterface { get; }
    String Interface { get; set; }
    String MAC { get; set; }
    String ProvisioningFilename { get; set; }
    String ProvisioningFilename2 { get; set; }
    String Settings { get; set; }
    String TemplateFilename { get; set; }
}
