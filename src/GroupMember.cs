/*
 * Ties one DN to a Group under a role tag. Rights are read through CumulativeRights and Overrides,
 * and IsPrimary is a read-only flag; Group.CreateGroupMember builds these objects.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMGroupMemeberInterface]
public interface GroupMember : IOMSnapshot, IDisposable
{
    [NullOMSerialization]
    DNRef DNRef { get; }

    DN DN { get; }

    Group Group { get; }

    string RoleTag { get; set; }

    [NullOMSerialization]
    CommonRightsCache.RightsDescriptor CumulativeRights { get; }

    [NullOMSerialization]
    CommonRightsCache.RightsDescriptor Overrides { get; }

    [NullOMSerialization]
    bool IsPrimary { get; }
}
