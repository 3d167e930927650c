namespace SOLLAVEX.Configuration;

/// <summary>
/// Kind of gateway record; stored as its integer value.
/// </summary>
public enum GatewayType
{
    Gateway = 0,
    Provider = 1
}
