namespace SOLLAVEX.Configuration;

/// <summary>
/// Which calls an external line carries; stored as its integer value.
/// </summary>
public enum DirectionType
{
    Both = 0,
    Inbound = 1,
    Outbound = 2
}
