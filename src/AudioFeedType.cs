namespace SOLLAVEX.Configuration;

/// <summary>
/// Source of an audio feed; stored as its integer value.
/// </summary>
public enum AudioFeedType
{
    File = 0
}
