/*
 * Same read-only shape as RuleCallType, but keyed by RuleConditionType;
 * IPhoneSystem.GetRuleConditionByType fetches one by type.
 */
namespace SOLLAVEX.Configuration;

public interface RuleCondition : IOMSnapshot
{
    bool AppliesToExtensions { get; }

    bool AppliesToInboundRules { get; }

    string Description { get; }

    RuleConditionType Type { get; }
}
