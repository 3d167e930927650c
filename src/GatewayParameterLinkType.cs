namespace SOLLAVEX.Configuration;

/// <summary>
/// Which way a gateway parameter or one of its values applies: to inbound calls, outbound calls
/// or the source ID.
/// </summary>
public enum GatewayParameterLinkType
{
    GWPAR_LINK_INBOUND = 0,
    GWPAR_LINK_OUTBOUND = 1,
    GWPAR_LINK_SOURCE_ID = 2
}
