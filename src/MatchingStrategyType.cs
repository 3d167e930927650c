/*
 * MatchAnyFields is 0, so it is also default(MatchingStrategyType); MatchAllFields is 1.
 */
namespace SOLLAVEX.Configuration;

public enum MatchingStrategyType
{
    MatchAnyFields = 0,
    MatchAllFields = 1
}
