/*
 * Declares a storable gateway record: host, port, line count, type, SRTP and number placement
 * flags, codecs, and three lists of parameter bindings for inbound, outbound and source
 * identification. The example creates one through CreateGateway, sets Name and saves it.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMGatewayInterface]
public interface Gateway : IOMStorable, IDisposable
{
    Codec[] Codecs { get; set; }
    bool DeliverAudio { get; set; }
    bool DestNumberInRemotePartyIDCalled { get; set; }
    bool DestNumberInRequestLineURI { get; set; }
    bool DestNumberInTo { get; set; }
    bool EnableSRTP { get; set; }
    string Host { get; set; }
    /// <summary>
    /// Each binding pairs a GatewayParameter with a GatewayParameterValue; the three lists match
    /// the three members of GatewayParameterLinkType.
    /// </summary>
    GatewayParameterBinding[] InboundParams { get; set; }
    bool Internal { get; set; }
    int Lines { get; set; }
    MatchingStrategyType MatchingStrategy { get; set; }
    string Name { get; set; }
    string OutboundCallerID { get; set; }
    GatewayParameterBinding[] OutboundParams { get; set; }
    int Port { get; set; }
    RequireRegistrationForType RequireRegistrationFor { get; set; }
    SRTPModeType SRTPMode { get; set; }
    GatewayParameterBinding[] SourceIdentification { get; set; }
    bool SupportReinvite { get; set; }
    bool SupportReplaces { get; set; }
    string TemplateFilename { get; set; }
    GatewayType Type { get; set; }
    bool UseIPInContact { get; set; }
    /// <summary>
    /// A string to string dictionary replaced as a whole through its setter.
    /// </summary>
    Dictionary<string, string> VariableChoices { get; set; }

    GatewayParameterBinding CreateGatewayParameterBinding();
    /// <summary>
    /// customvalue defaults to null; the parameterless overload leaves parameter and value to be
    /// set afterwards.
    /// </summary>
    GatewayParameterBinding CreateGatewayParameterBinding(GatewayParameter param, GatewayParameterValue value, string customvalue = null);
    ExternalLine[] GetExternalLines();
    OutboundRule[] GetOutboundRules();
}
