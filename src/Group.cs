/*
 * Defines a group configuration object. A group is a DN that can be stored, removed, snapshotted
 * and disposed, and it carries a calendar through ICalendarHolder. Members are GroupMember
 * entries: CreateGroupMember builds them, and UpsertMembers or RemoveMembers change the set. Roles
 * are described by RoleDescription entries. Call handling gives opened, break, closed and holiday
 * hours each an operator destination, a prompt and a prompt-disable flag, next to a custom
 * operator. Hours state is expressed in GroupHoursMode values, and holidays are OfficeHoliday
 * objects that the group creates.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

[OMGroupInterface]
public interface Group : DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder,
    IDisposable, IEquatable<DN>
{
    /// <summary>
    /// Declared as a public const, so callers read it as Group.NOAUTOANSWER without an instance;
    /// AnswerAfter is an int and can hold this negative value.
    /// </summary>
    public const int NOAUTOANSWER = -1;

    [GroupMembersSerializer]
    GroupMember[] GroupMembers { get; set; }

    [ScheduleSerializer]
    Schedule BreakTime { get; set; }

    /// <summary>
    /// Obsolete in favour of GroupMembers, so any use gives a compiler warning. It is marked
    /// NullOMSerialization, while GroupMembers has its own serializer.
    /// </summary>
    [Obsolete("Use GroupMembers property")]
    [NullOMSerialization]
    DN[] Members { get; set; }

    string Name { get; set; }

    [RolesSerializer]
    RoleDescription[] Roles { get; set; }

    [Obsolete("Use Roles property")]
    string[] RoleTags();

    GroupMember CreateGroupMember(DN dn);

    GroupMember CreateGroupMember(DN dn, string role);

    void RemoveMembers(IEnumerable<DN> dns);

    /// <summary>
    /// Keys are DN values, so one call can name each DN only once, each paired with a string.
    /// </summary>
    void UpsertMembers(IDictionary<DN, string> upsert_collection);

    string GetRoleDescription(string name);

    /// <summary>
    /// Written as a get_/set_ method pair rather than as an indexer; both halves are obsolete and
    /// point to Roles.
    /// </summary>
    [Obsolete("Use Roles property to get descriptions")]
    string get_RoleTagDescription(string idx);

    [Obsolete("Use Roles property to set role description")]
    void set_RoleTagDescription(string idx, string value);

    CallHandlingFlags CallHandlingMode { get; set; }

    GroupHoursMode CurrentGroupHours { get; set; }

    DateTime OverrideExpiresAt { get; set; }

    [DestinationSerializer("CustomOperator")]
    DestinationStruct CustomOperator { get; set; }

    string CustomPrompt { get; set; }

    bool DisableCustomPrompt { get; set; }

    /// <summary>
    /// The opened, break, closed and holiday hours from here on repeat one trio: operator
    /// destination, prompt and prompt-disable flag. Each member is marked NullOMSerialization,
    /// unlike the CustomOperator trio above.
    /// </summary>
    [NullOMSerialization]
    DestinationStruct OpenedHoursOperator { get; set; }

    [NullOMSerialization]
    string OpenedHoursPrompt { get; set; }

    [NullOMSerialization]
    bool DisableOpenedHoursPrompt { get; set; }

    [NullOMSerialization]
    DestinationStruct BreakTimeOperator { get; set; }

    [NullOMSerialization]
    string BreakTimePrompt { get; set; }

    [NullOMSerialization]
    bool DisableBreakTimePrompt { get; set; }

    [NullOMSerialization]
    DestinationStruct ClosedHoursOperator { get; set; }

    [NullOMSerialization]
    string ClosedHoursPrompt { get; set; }

    [NullOMSerialization]
    bool DisableClosedHoursPrompt { get; set; }

    [NullOMSerialization]
    DestinationStruct HolidayHoursOperator { get; set; }

    [NullOMSerialization]
    string HolidayHoursPrompt { get; set; }

    [NullOMSerialization]
    bool DisableHolidayHoursPrompt { get; set; }

    int AnswerAfter { get; set; }

    bool AllowCallService { get; set; }

    OfficeHoliday[] GetOfficeHolidays();

    OfficeHoliday[] OfficeHolidays { get; }

    OfficeHoliday CreateOfficeHoliday();

    /// <summary>
    /// Only name, start day and start month are required. For example, CreateOfficeHoliday("X", 25,
    /// 12) passes yearstart 0, starttime null, end day, month and year 0, and endtime null.
    /// </summary>
    OfficeHoliday CreateOfficeHoliday(string name, byte daystart, byte monthstart, ushort yearstart = 0,
        TimeSpan? starttime = null, byte dayend = 0, byte monthend = 0, ushort yearend = 0, TimeSpan? endtime = null);

    OfficeHoliday GetOfficeHolidayFor(DateTime grouplocaltime);

    bool OverridesHolidays { get; set; }

    GroupHoursMode GetCurrentHoursModeOverride(DateTime now);

    InboundCallerIDBlockEntry CreateInboundCallerIDBlockEntry(string callerid = "", string description = "");

    InboundCallerIDBlockEntry[] InboundCallerIDBlock { get; }
}

[Flags]
public enum GroupHoursMode
{
    Default = 0,
    ForceOpened = 1,
    ForceClosed = 1 << 1,
    ForceBreak = 1 << 2,
    ForceCustomOperator = 1 << 3,
    ForceHoliday = 1 << 4,
    /// <summary>
    /// HasForcedMask is 1 | 2 | 4 | 16 = 23, which leaves out ForceCustomOperator (8). For example,
    /// ForceCustomOperator alone masked with HasForcedMask gives 8 &amp; 23 = 0.
    /// </summary>
    HasForcedMask = ForceOpened | ForceClosed | ForceBreak | ForceHoliday
}
