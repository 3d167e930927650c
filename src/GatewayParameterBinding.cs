/*
 * Pairs a GatewayParameter with a GatewayParameterValue, plus a Custom string.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface GatewayParameterBinding : IOMSnapshot, IDisposable
{
    string Custom { get; set; }
    GatewayParameter Param { get; set; }
    GatewayParameterValue Value { get; set; }
}
