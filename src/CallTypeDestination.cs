namespace SOLLAVEX.Configuration;

/// <summary>
/// One destination for all calls and one for internal calls.
/// </summary>
public interface CallTypeDestination
{
    bool InternalInactive { get; set; }

    DestinationStruct AllCalls { get; set; }

    DestinationStruct Internal { get; set; }
}
