/*
 * Caches role rights parsed from XML so that a group member's effective rights can be found
 * without rereading the phone system on each call. Each group keeps one lazily parsed entry per
 * role. Each member keeps one lazily parsed entry for its own role tag. A third map holds each
 * member's final rights: the member's overrides layered over the rights of its role in its group.
 * The Update methods point entries at new XML and drop the final results that depend on it, Reset
 * rebuilds everything from all groups, and the update and lookup methods lock on the cache
 * instance.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

#pragma warning disable CA1812

namespace SOLLAVEX.Configuration.CommonRightsCache
{
	/// <summary>
	/// A role's rights in XML form. Each right is a nullable bool, and null means the role leaves
	/// that right to a base descriptor, which Combine fills it from.
	/// </summary>
	[XmlRoot("role")]
	public struct RightsDescriptor
	{
		/// <summary>
		/// These read-only members follow the XmlSerializer Specified naming pattern, so ToString
		/// writes an element only for rights that hold a value and leaves unset rights out.
		/// </summary>
		[XmlIgnore]
		public bool allowToManageCompanyBookSpecified => allowToManageCompanyBook != null;
		[XmlIgnore]
		public bool allowToChangePresenceSpecified => allowToChangePresence != null;
		[XmlIgnore]
		public bool canSeeGroupMembersSpecified => canSeeGroupMembers != null;
		[XmlIgnore]
		public bool canSeeGroupCallsSpecified => canSeeGroupCalls != null;
		[XmlIgnore]
		public bool showMyPresenceSpecified => showMyPresence != null;
		[XmlIgnore]
		public bool showMyPresenceOutsideSpecified => showMyPresenceOutside != null;
		[XmlIgnore]
		public bool showMyCallsSpecified => showMyCalls != null;
		[XmlIgnore]
		public bool performOperationsSpecified => performOperations != null;
		[XmlIgnore]
		public bool canBargeInSpecified => canBargeIn != null;
		[XmlIgnore]
		public bool canIntercomSpecified => canIntercom != null;
		[XmlIgnore]
		public bool allowParkingSpecified => allowParking != null;
		[XmlIgnore]
		public bool allowIVRSpecified => allowIVR != null;
		[XmlIgnore]
		public bool assignClearOperationsSpecified => assignClearOperations != null;
		[XmlIgnore]
		public bool canSeeGroupRecordingsSpecified => canSeeGroupRecordings != null;

		/// <summary>
		/// Status flags that are kept out of the XML. Combine ORs them, so a result is flagged if
		/// either input was, and TryParse sets both when parsing fails.
		/// </summary>
		[XmlIgnore]
		public bool Incomplete;
		[XmlIgnore]
		public bool Invalid;

		/// <summary>
		/// Written as the name attribute of the root role element, giving XML such as a role
		/// element named "users" with child elements like canBargeIn.
		/// </summary>
		[XmlAttribute("name")]
		public string rolename;
		public bool? allowToManageCompanyBook;
		public bool? allowToChangePresence;
		public bool? canSeeGroupMembers;
		public bool? canSeeGroupCalls;
		public bool? showMyPresence;
		public bool? showMyPresenceOutside;
		public bool? showMyCalls;
		public bool? performOperations;
		public bool? canBargeIn;
		public bool? canIntercom;
		public bool? allowParking;
		public bool? allowIVR;
		public bool? assignClearOperations;
		public bool? canSeeGroupRecordings;

		/// <summary>
		/// Sets every right to defvalue. The default null gives a descriptor that overrides
		/// nothing, while new("users", false) denies every right.
		/// </summary>
		public RightsDescriptor(string role, bool? defvalue = null)
		{
			rolename = role;
			allowToManageCompanyBook = defvalue;
			allowToChangePresence = defvalue;
			canSeeGroupMembers = defvalue;
			canSeeGroupCalls = defvalue;
			showMyPresence = defvalue;
			showMyPresenceOutside = defvalue;
			showMyCalls = defvalue;
			performOperations = defvalue;
			canBargeIn = defvalue;
			canIntercom = defvalue;
			allowParking = defvalue;
			allowIVR = defvalue;
			assignClearOperations = defvalue;
			canSeeGroupRecordings = defvalue;

            Incomplete = false;
            Invalid = false;
        }

		/// <summary>
		/// Each right comes from overwrite when it is set, otherwise from baserights, otherwise
		/// from defvalue. For example, overwrite.canBargeIn null and baserights.canBargeIn true
		/// gives true, and both null gives false with the default defvalue. rolename has no
		/// fallback, so it stays null when both inputs lack it.
		/// </summary>
		public static RightsDescriptor Combine(RightsDescriptor baserights, RightsDescriptor overwrite, bool? defvalue = false)
		{
			// Every instance field is assigned below, which the compiler requires before the
			// struct can be returned.
			RightsDescriptor result;

			result.rolename = overwrite.rolename ?? baserights.rolename;
			result.allowToManageCompanyBook = overwrite.allowToManageCompanyBook ?? baserights.allowToManageCompanyBook ?? defvalue;
			result.allowToChangePresence = overwrite.allowToChangePresence ?? baserights.allowToChangePresence ?? defvalue;
			result.canSeeGroupMembers = overwrite.canSeeGroupMembers ?? baserights.canSeeGroupMembers ?? defvalue;
			result.canSeeGroupCalls = overwrite.canSeeGroupCalls ?? baserights.canSeeGroupCalls ?? defvalue;
			result.showMyPresence = overwrite.showMyPresence ?? baserights.showMyPresence ?? defvalue;
			result.showMyPresenceOutside = overwrite.showMyPresenceOutside ?? baserights.showMyPresenceOutside ?? defvalue;
			result.showMyCalls = overwrite.showMyCalls ?? baserights.showMyCalls ?? defvalue;
			result.performOperations = overwrite.performOperations ?? baserights.performOperations ?? defvalue;
			result.canBargeIn = overwrite.canBargeIn ?? baserights.canBargeIn ?? defvalue;
			result.canIntercom = overwrite.canIntercom ?? baserights.canIntercom ?? defvalue;
			result.allowParking = overwrite.allowParking ?? baserights.allowParking ?? defvalue;
			result.allowIVR = overwrite.allowIVR ?? baserights.allowIVR ?? defvalue;
			result.assignClearOperations = overwrite.assignClearOperations ?? baserights.assignClearOperations ?? defvalue;
			result.canSeeGroupRecordings = overwrite.canSeeGroupRecordings ?? baserights.canSeeGroupRecordings ?? defvalue;
			result.Incomplete = overwrite.Incomplete || baserights.Incomplete;
			result.Invalid = overwrite.Invalid || baserights.Invalid;

			return result;
		}

		public RightsDescriptor GetCombinedWithOverwrite(RightsDescriptor overwrite, bool? defvalue = false)
		{
			return Combine(this, overwrite, defvalue);
		}

		public RightsDescriptor GetCombinedWithBase(RightsDescriptor baserights, bool? defvalue = false)
		{
			return Combine(baserights, this, defvalue);
		}

        /// <summary>
        /// An empty namespace list stops the serializer from adding xmlns attributes to the role
        /// element.
        /// </summary>
        static readonly XmlSerializerNamespaces _namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty });

        static readonly XmlSerializer serializer = new XmlSerializer(typeof(RightsDescriptor));

		public override string ToString()
		{
			using var sw = new StringWriter();
			using var xw = XmlWriter.Create(sw, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true });
			serializer.Serialize(xw, this, _namespaces);
			return sw.ToString();
		}

		/// <summary>
		/// Elements that are absent stay null. Malformed XML makes Deserialize throw, so callers
		/// that cannot handle exceptions use TryParse.
		/// </summary>
		public static RightsDescriptor Parse(string _xmldoc)
		{
			using var sr = new StringReader(_xmldoc);
			using var xr = XmlReader.Create(sr, new XmlReaderSettings { ValidationType = ValidationType.None });
			return (RightsDescriptor)serializer.Deserialize(xr);
		}

		/// <summary>
		/// On any exception the result is a default descriptor with Invalid and Incomplete set.
		/// Callers that ignore the return value can still detect the failure through these flags.
		/// </summary>
		public static bool TryParse(string _xmldoc, out RightsDescriptor result)
		{
			try
			{
				result = Parse(_xmldoc);
				return true;
			}
			catch
			{
				result = default;
				result.Invalid = true;
				result.Incomplete = true;
				return false;
			}
		}

	}

	/// <summary>
	/// Holds raw role XML and parses it on the first read of Data. Ready means the stored text has
	/// been parsed, and the Update methods use a false Ready to detect new or changed XML.
	/// </summary>
	internal class RightsCacheEntry
	{
		string? _xmldoc = null;
		private RightsDescriptor _parsed;
		public bool Ready { get; private set; } = false;
		public RightsDescriptor Data
		{
			get
			{
				if (Ready)
					return _parsed;
				else
				{
					Ready = true;
					if (string.IsNullOrWhiteSpace(_xmldoc))
						return _parsed = new RightsDescriptor() { Incomplete = true };

					// The return value is ignored because a failure is already recorded in the
					// Invalid and Incomplete flags of _parsed.
					RightsDescriptor.TryParse(_xmldoc, out _parsed);
					return _parsed;
				}
			}
		}

		/// <summary>
		/// Ready is reset only when the text differs, so assigning the same XML keeps the parsed
		/// result and reports no change. While no text is stored, any assignment, even null, resets
		/// Ready.
		/// </summary>
		public string? XMLDescription
		{
			set
			{
				if (_xmldoc == null || !_xmldoc.Equals(value))
				{
					_xmldoc = value;
					Ready = false;
				}
			}
		}
	}

	internal class GroupRolesDescriptor
	{
		public GroupRolesDescriptor(Group grp)
		{
			Update(grp);
		}

		private readonly ConcurrentDictionary<string, RightsCacheEntry> grouproles = new();

		public RightsDescriptor this[string? role]
		{
			// A null role is looked up as "". A role that is not in the map yields a descriptor
			// flagged both Invalid and Incomplete.
			get => grouproles.TryGetValue(role ?? "", out var res) ? res.Data : new() { Invalid = true, Incomplete = true };
		}
		public bool Update(Group grp)
		{
			bool updated = false;
			// A new entry, or one whose XML changed, is left with Ready false, so the result is
			// true if any role was added or changed.
			foreach (var r in grp.Roles)
				updated |= !grouproles.AddOrUpdate(r.Name
					, key => new RightsCacheEntry() { XMLDescription = r.RightsData }
					, (key, existing) => { existing.XMLDescription = r.RightsData; return existing; })
						.Ready;
			return updated;
		}

		public bool Ready => grouproles.All(x => x.Value.Ready);
	}

	//this is to make group rights object resistant to deadlocks
	internal class CommonRightsCache
	{
		public CommonRightsCache()
		{
		}

		private readonly ConcurrentDictionary<int, GroupRolesDescriptor> _groups = new();
		private readonly ConcurrentDictionary<int, RightsCacheEntry> _members = new();
		private readonly ConcurrentDictionary<int, RightsDescriptor> _membersfinal = new();

		/// <summary>
		/// After clearing, it repopulates every group. It reads each role through GetRights so that
		/// the role XML is parsed and later Update calls with unchanged XML report no change.
		/// </summary>
		public void Reset()
		{
			_groups.Clear();
			_members.Clear();
			_membersfinal.Clear();
			//populate cache with groups and group members
			foreach (var grp in PhoneSystem.CoreRoot.GetAll<Group>())
			{
				Update(grp);
				foreach (var r in grp.Roles)
					GetRights(grp, r.Name);
				foreach (var m in grp.GroupMembers)
					Update(m);
			}
		}
		/// <summary>
		/// Returns true only when the member is new or its role tag changed. In that case the
		/// member's final rights are dropped so the next GetRights call recombines them.
		/// </summary>
		internal bool Update(GroupMember member)
		{
			lock (this)
				if (!_members.AddOrUpdate(member.ID
					, key => new() { XMLDescription = member.RoleTag }
					, (key, existing) => { existing.XMLDescription = member.RoleTag; return existing; }).Ready
				)
				{
					if (_membersfinal.TryRemove(member.ID, out _))
						PhoneSystem.Logger.Trace("Invalidate cached rights for member {0}", member);
	                return true;
				}
            return false;
        }

		/// <summary>
		/// A new or changed group has its roles parsed at once, and the final rights of all its
		/// current members are dropped. Groups whose role XML is unchanged are left alone.
		/// </summary>
		internal void Update(Group grp)
		{
			lock (this)
				if (grp != null)
					if (!_groups.AddOrUpdate(grp.ID
						, key => new(grp)
						, (key, existing) => { existing.Update(grp); return existing; }
					).Ready
					)
					{
					foreach (var r in grp.Roles)
						GetRights(grp, r.Name);
					PhoneSystem.Logger.Trace("Group rights updated. Invalidate cached rights entry for members of {0}", grp);
					foreach (var m in grp.GroupMembers)
						_membersfinal.TryRemove(m.ID, out _);
				}
		}

		/// <summary>
		/// Removes only the group's role entries. Member caches keep any final rights already
		/// combined from it.
		/// </summary>
		internal void DeleteGroup(int grpid)
		{
			_groups.TryRemove(grpid, out _);
		}

		internal void DeleteMember(int memberid)
		{
			_members.TryRemove(memberid, out _);
			_membersfinal.TryRemove(memberid, out _);
		}

		//returns final rights for the member
		internal RightsDescriptor GetRights(GroupMember member)
		{
			RightsDescriptor result;
			lock (this)
			{
	            // A cached result flagged Invalid or Incomplete is treated as missing, so it is
	            // recomputed on every call until a complete result can be stored.
	            if (!_membersfinal.TryGetValue(member.ID, out result) || result.Invalid || result.Incomplete)
				{
					// A member without an override entry is read from the core root. Its result is
					// built from the role tag but not stored, so this path runs again on the next
					// call.
					if (!_members.TryGetValue(member.ID, out var currmember))
					{
						//rights cache for the member doesn't exist or is not ready. gather it
						using (var m = PhoneSystem.CoreRoot.GetByID<GroupMember>(member.ID))
						{
							if (m != null)
							{
								//we are guaranteed that m.RoleTag value is current and part of result, but not whole
								//because this method is called when member role tag has changed.
								result = new RightsCacheEntry { XMLDescription = m.RoleTag }.Data;
								result = result.GetCombinedWithBase(GetRights(m.Group, result.rolename), false);
								result.rolename ??= "users"; //just in case
								result.Incomplete = true; //because we are not guaranteed that combination of given rights with ancestors gives a good result
							}
							else  //should never happen
								result = new("users", false) { Incomplete = true, Invalid = true };
						}
					}
					else
					{   //recreate cache if needed
						// The group role rights act as the base and the member's overrides win.
						// For example, if the role allows canIntercom and the tag sets it false,
						// the result is false, and if neither sets it, defvalue gives false. An
						// uncached group yields Incomplete, which carries into the stored result.
						var rights = RightsDescriptor.Combine(GetRights(member.Group, currmember.Data.rolename), currmember.Data, false);
						result = _membersfinal.AddOrUpdate(member.ID
							, key => rights
							, (key, existing) => rights);
						if (result.Invalid || result.Incomplete)
							PhoneSystem.Logger.Trace("Rights are not completed for GroupMember.{0}.{1}", member.Group.ID, member.ID);
						else
							PhoneSystem.Logger.Trace("Rights cache is updated for GroupMember.{0}.{1}", member.Group.ID, member.ID);
					}
				}
			}
			return result;
		}

		//overrides set in member.RoleTag
		internal RightsDescriptor GetOverrides(GroupMember member)
		{
			lock (this)
			{
				// Parses the role tag on the spot without caching it, and marks the result
				// Incomplete because it did not come from the cache.
				if (!_members.TryGetValue(member.ID, out var result))
					return new RightsCacheEntry { XMLDescription = member.RoleTag }.Data with { Incomplete = true };
				return result.Data;
			}
		}
		//returns rights of a role in a specific group
		internal RightsDescriptor GetRights(Group grp, string role)
		{
			RightsDescriptor result;
			lock (this)
			{
				// An unknown group gives an Incomplete descriptor with a null rolename and every
				// right null.
				result = _groups.TryGetValue(grp.ID, out var currgroup) ? currgroup[role] : new() { Incomplete = true };
			}
			return result;
		}
	}
}
