namespace SOLLAVEX.Configuration;

/// <summary>
/// Kind of prompt set; stored as its integer value.
/// </summary>
public enum PromptSetType
{
    System = 0,
    Custom = 1
}
