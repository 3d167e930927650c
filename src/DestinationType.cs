namespace SOLLAVEX.Configuration;

/// <summary>
/// Where a route sends a call; stored as its integer value.
/// </summary>
public enum DestinationType
{
    None = 0,
    Extension = 1,
    VoiceMail = 2,
    External = 3,
    Queue = 4,
    RingGroup = 5,
    IVR = 6,
    Fax = 7,
    RoutePoint = 8,
    Boomerang = 9,
    Deflect = 10,
    ProceedWithNoExceptions = 11
}
