
/*
 * Combines a call type, an hours rule and a condition in one object, each property marked
 * NullOMSerialization.
 */
namespace SOLLAVEX.Configuration;

public interface RuleConditionGroup
{
    [NullOMSerialization]
    RuleCallType CallType { get; set; }

    [NullOMSerialization]
    RuleHours Hours { get; set; }

    [NullOMSerialization]
    RuleCondition Condition { get; set; }
}
