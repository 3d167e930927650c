/*
 * Runs from NoAnswer (1) to BasedOnDID (6); 0 has no name, so default(RuleConditionType) is
 * unnamed.
 */
namespace SOLLAVEX.Configuration;

public enum RuleConditionType
{
    NoAnswer = 1,
    PhoneBusy,
    PhoneNotRegistered,
    ForwardAll,
    BasedOnCallerID,
    BasedOnDID
}
