namespace SOLLAVEX.Configuration;

/// <summary>
/// How a forwarding profile decides that its extension is busy; stored as its integer value.
/// </summary>
public enum BusyDetectionType
{
    UsePBXStatus = 0
}
