/*
 * A read-only call-type entry with a description, two scope flags and a RuleCallTypeType;
 * IPhoneSystem.GetRuleCallTypeByType fetches one by type.
 */
namespace SOLLAVEX.Configuration;

public interface RuleCallType : IOMSnapshot
{
    bool AppliesToExtensions { get; }

    bool AppliesToInboundRules { get; }

    string Description { get; }

    RuleCallTypeType Type { get; }
}
