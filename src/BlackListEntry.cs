/*
 * Declares a storable, disposable record with an IP address and mask, an integer block type,
 * expiry time, description and adder.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMBlackListEntryInterface]
public interface BlackListEntry : IOMStorable, IDisposable
{
    String AddedBy { get; set; }
    Int32 BlockType { get; set; }
    String Description { get; set; }
    DateTime ExpiresAt { get; set; }
    String IPAddr { get; set; }
    String IPMask { get; set; }
}
