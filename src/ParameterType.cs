namespace SOLLAVEX.Configuration;

/// <summary>
/// Says how a parameter value is read; the value itself stays a string.
/// </summary>
public enum ParameterType
{
    String = 0,
    Int32 = 1,

    // The direction of a gateway parameter binding.
    Inc = (int)GatewayParameterLinkType.GWPAR_LINK_INBOUND,
    Out = (int)GatewayParameterLinkType.GWPAR_LINK_OUTBOUND,
    Source = (int)GatewayParameterLinkType.GWPAR_LINK_SOURCE_ID
}
