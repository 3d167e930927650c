/*
 * Nothing is 0, and InOutCalls is 3, the sum of IncomingCalls (1) and OutgoingCalls (2), though
 * the enum has no Flags attribute.
 */
namespace SOLLAVEX.Configuration;

public enum RequireRegistrationForType
{
    Nothing = 0,
    IncomingCalls = 1,
    OutgoingCalls = 2,
    InOutCalls = 3
}
