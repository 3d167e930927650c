/*
 * Numbered from AllCalls (1) to ExternalCallsOnly (3), so 0, the default value, has no name.
 */
namespace SOLLAVEX.Configuration;

public enum RuleCallTypeType
{
    AllCalls = 1,
    InternalCallsOnly,
    ExternalCallsOnly
}
