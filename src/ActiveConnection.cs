using System;

namespace SOLLAVEX.Configuration;

/// <summary>
/// One leg of a call as the call manager reports it.
/// </summary>
[OMActiveConnectionInterface]
public interface ActiveConnection : IOMSnapshot, IDisposable
{
    int CallID { get; }
    int CallConnectionID { get; }
    int PartyConnectionID { get; }
    int ReferredBy { get; }
    ConnectionStatus Status { get; }
    DateTime LastChangeStatus { get; }
    bool IsInbound { get; }
    bool IsOutbound { get; }
    string ExternalParty { get; }
    string this[string name] { get; }
    DN DN { get; }
    DN OnBehalfOf { get; }
    DN InternalParty { get; }
    DN OriginatedBy { get; }
    DNRef RouteTarget { get; }

    ActiveConnection GetPartyConnection();
}

/// <summary>
/// The state of a leg.
/// </summary>
public enum ConnectionStatus
{
    Undefined = 0,
    Dialing = 1,
    Ringing = 2,
    Connected = 3
}
