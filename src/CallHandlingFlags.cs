namespace SOLLAVEX.Configuration;

/// <summary>
/// Call handling options of a group; stored as its integer value.
/// </summary>
[System.Flags]
public enum CallHandlingFlags
{
    None = 0
}
