/*
 * A gateway parameter with name, description, a CanHaveDID flag and its possible values as
 * inbound, outbound and source ID.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface GatewayParameter : IOMSnapshot, IDisposable
{
    bool CanHaveDID { get; }
    string Description { get; }
    string Name { get; }
    IEnumerable<GatewayParameterValue> PossibleValuesAsInbound { get; }
    IEnumerable<GatewayParameterValue> PossibleValuesAsOutbound { get; }
    IEnumerable<GatewayParameterValue> PossibleValuesAsSourceID { get; }
}
