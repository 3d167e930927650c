/*
 * Undefined is 0 and so is the default; IPhoneSystem.DefaultProfiles maps string keys to these
 * values.
 */
namespace SOLLAVEX.Configuration;

public enum RoutingType
{
    Undefined,
    Available,
    Away
}
