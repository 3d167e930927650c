/*
 * A gateway parameter value with lookups back to its parameters for inbound, outbound and source
 * ID.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface GatewayParameterValue : IOMSnapshot, IDisposable
{
    string Description { get; }
    string Name { get; }

    GatewayParameter[] GetCorrespondingParametersForInbound();
    GatewayParameter[] GetCorrespondingParametersForOutbound();
    GatewayParameter[] GetCorrespondingParametersForSourceID();
}
