/*
 * Declares DeviceInfo, the read-only view of one detected device: its detection time, parameters,
 * user agent, network address and MAC.
 */
using SOLLAVEX.Configuration.Interop;

using System;

namespace SOLLAVEX.Configuration
{
    public interface DeviceInfo : IOMRemovable
    {
        public DateTime DetectedAt { get; }
        public string Parameters { get; }
        public string UserAgent { get; }
        public string NetworkAddress { get; }
        public string MAC { get; }
    }
}
