/*
 * Defines an IVR as a DN with a calendar, a prompt file, a list of forwards and a timeout. Each
 * IVRForward pairs an input key with a forward type and a target DN. CreateIVRForward builds
 * forwards, Forwards holds them, and a separate type and DN are kept for the timeout case.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMIVRInterface]
public interface IVR : DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable,
    IEquatable<DN>
{
    [IVRForwardsSerializer]
    IVRForward[] Forwards { get; set; }

    string Name { get; set; }

    string PromptFilename { get; set; }

    /// <summary>
    /// Timeout is a ushort, so it ranges from 0 to 65535.
    /// </summary>
    ushort Timeout { get; set; }

    [IVRForwardDNSerializer]
    DN TimeoutForwardDN { get; set; }

    IVRForwardType TimeoutForwardType { get; set; }

    bool UseMSExchange { get; set; }

    IVRForward CreateIVRForward();

    /// <summary>
    /// dn defaults to null, so CreateIVRForward(1, type) builds a forward without naming a target
    /// DN.
    /// </summary>
    IVRForward CreateIVRForward(byte number, IVRForwardType forwardType, DN dn = null);

    /// <summary>
    /// The string-input form needs the target DN and adds customData, matching IVRForward.Input and
    /// CustomData.
    /// </summary>
    IVRForward CreateIVRForward(string input, IVRForwardType forwardType, DN forwardToDn, string customData);
    /// <summary>
    /// Obsolete; its byte key matches IVRForward.Number.
    /// </summary>
    [Obsolete("Use Forwards property")]
    IVRForward GetForwardByNumber(byte number);
}
