/*
 * Polling strategies for queues, from 0 to 13, with four skill-based routing variants at the end.
 */
namespace SOLLAVEX.Configuration;

public enum PollingStrategyType
{
    Hunt = 0,
    RingAll = 1,
    /// <summary>
    /// No member has the value 2: numbering jumps from RingAll (1) to HuntRandomStart (3), so
    /// (PollingStrategyType)2 is an unnamed value.
    /// </summary>
    HuntRandomStart = 3,
    NextAgent = 4,
    LongestWaiting = 5,
    LeastTalkTime = 6,
    FewestAnswered = 7,
    HuntBy3s = 8,
    First3Available = 9,
    SkillBasedRouting_RingAll = 10,
    SkillBasedRouting_HuntRandomStart = 11,
    SkillBasedRouting_RoundRobin = 12,
    SkillBasedRouting_FewestAnswered = 13
}
