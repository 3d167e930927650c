namespace SOLLAVEX.Configuration;

/// <summary>
/// Kind of announcement; stored as its integer value.
/// </summary>
public enum AnnouncementType
{
    Prompt = 0
}
