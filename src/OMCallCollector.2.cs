/*
 * Tracks phone-system calls by grouping active connections by call ID. After each insert, update
 * or delete of a connection it rebuilds a CallStateSnapshot that classifies the whole call, and
 * that snapshot can turn any one connection into a ConnectionState view. OMCallCollector holds a
 * concurrent map of Call objects and two plain dictionaries: one maps a connection's snapshot hash
 * to its call ID, the other maps an on-behalf DN hash to the hashes of the connections acting for
 * it. Each Call sorts its legs into barge-in, ringing and talking sets, derives the call state
 * from them in UpdateCallState, and publishes the result through the Updated or Removed events.
 * Reload clears the calls, reinserts every connection the phone system reports, and then raises
 * Reloaded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Linq;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration
{
    /// <summary>
    /// The collector keeps only the latest fields of each leg and no history, so Insert, Update and
    /// Delete must be fed every connection event. A call is dropped only when Delete empties its
    /// sets, or when Reload clears the map.
    /// </summary>
    public class OMCallCollector
    {
        /// <summary>
        /// Raised with the call ID and the stored snapshot each time a Call assigns its state. It
        /// runs synchronously on the thread that called Insert, Update or Delete, and that thread
        /// still holds the lock on Calls.
        /// </summary>
        public delegate void UpdatedHandler(int callid, CallStateSnapshot snapshot);
        /// <summary>
        /// Raised once, when the deletion of a call's last barge-in, ringing or talking leg takes
        /// the call out of the map. The snapshot passed is the last stored one and is null if no
        /// state was ever built.
        /// </summary>
        public delegate void RemovedHandler(int callid, CallStateSnapshot snapshot);
        /// <summary>
        /// Raised by Reload after the map has been rebuilt and the lock released. A handler that
        /// throws is logged and not rethrown.
        /// </summary>
        public delegate void ReloadedHandler();

        /// <summary>
        /// Captures, at construction, the fields of one connection that the state logic reads again
        /// and again: the connection, its DN and DN ID, its internal party DN and party connection,
        /// its originator, and a hash of the DN it acts on behalf of. Call builds a new instance on
        /// every insert or update, so the values always reflect the event that created them.
        /// </summary>
        public class ActiveConnectionFields
        {
            /// <summary>
            /// The order of assignments matters: dn is used first to hold OnBehalfOf so its hash
            /// can be taken, then is overwritten with the connection's own DN.
            /// </summary>
            public ActiveConnectionFields(ActiveConnection acdata)
            {
                this.ac = acdata;
                this.dn = this.ac.OnBehalfOf;
                if (this.dn != null)
                {
                    // The hash comes from the IOMSnapshot interface, the same hash the collector
                    // uses as the key of onBehalfConnectionMap.
                    this.onbehalf = ((IOMSnapshot)this.dn).GetHashCode();
                }
                else
                {
                    // Zero stands for having no on-behalf DN, which is why UpdateCallState removes
                    // zero from Participants.
                    this.onbehalf = 0;
                }
                this.dn = this.ac.DN;
                // dnhash is the DN's ID and not a snapshot hash; it is zero when the connection
                // has no DN.
                this.dnhash = this.dn?.ID ?? 0;
                this.partyDN = this.ac.InternalParty;
                // partyConnection is resolved again through GetACFields in GetConnectionState, so
                // it only counts there if the party is one of the snapshot's legs.
                this.partyConnection = this.ac.GetPartyConnection();
                this.originatedByDN = this.ac.OriginatedBy;
            }

            public DN originatedByDN { get; private set; }
            public ActiveConnection partyConnection { get; private set; }
            public DN partyDN { get; private set; }
            public ActiveConnection ac { get; private set; }
            public DN dn { get; private set; }
            public int dnhash { get; private set; }
            public int onbehalf { get; private set; }

            /// <summary>
            /// Lists every public property as name=value, one per line, and indents the extra lines
            /// of multi-line values by four spaces so that a printed connection stays under its
            /// name.
            /// </summary>
            public override string ToString()
            {
                return string.Join("\n", typeof(ActiveConnectionFields)
                    .GetProperties()
                    .Select(x => $"{x.Name}={x.GetValue(this)}".Replace("\n", "\n    ")));
            }
        }

        /// <summary>
        /// Per-connection state reported in ConnectionState. GetConnectionState picks it from the
        /// call-level State and the connection's own status; it is not read from the phone system.
        /// </summary>
        public enum LocalConnectionState
        {
            UnknownState = 0,
            Ringing,
            Dialing,
            Connected,
            WaitingForNewParty,
            TryingToTransfer
        }

        /// <summary>
        /// Bit flags combined with | into ConnectionState.Capabilities. For example, a ringing leg
        /// originated by an extension gets CC_Drop|CC_Divert|CC_Pickup = 1+2+8 = 11.
        /// </summary>
        public enum ConnectionCapabilities
        {
            CC_None = 0,
            CC_Drop = 1,
            CC_Divert = 2,
            CC_Transfer = 4,
            CC_Pickup = 8,
            CC_BargeIn = 16
        }

        /// <summary>
        /// The values are distinct powers of two, but TypeOfDN returns exactly one of them for any
        /// DN, so they are not combined in this code.
        /// </summary>
        public enum DnType
        {
            None = 0,
            Extension = 1,
            Queue = 2,
            RingGroup = 4,
            IVR = 8,
            Fax = 16,
            Conference = 32,
            Parking = 64,
            ExternalLine = 128,
            SpecialMenu = 256
        }

        /// <summary>
        /// Whole-call picture built by Call.UpdateCallState: the owning leg, the ringing legs
        /// (RoutingTo), the other talking legs (TalkTo), the barge-in legs, an optional
        /// transferror, and a call-level State. GetConnectionState projects this picture onto one
        /// connection of the call.
        /// </summary>
        public class CallStateSnapshot
        {
            /// <summary>
            /// One connection's view of the call as handed to consumers: its own identity and
            /// state, the originator, the other party, the owner fields, and the allowed actions as
            /// a ConnectionCapabilities bit mask.
            /// </summary>
            public class ConnectionState
            {
                public int Id { get; internal set; }
                public int CallId { get; internal set; }
                /// <summary>
                /// Filled from the connection's CallConnectionID, the same key Call uses in
                /// allparticipants, so it can be passed back to GetActiveConnection(callid, legid).
                /// </summary>
                public int LegId { get; internal set; }
                public LocalConnectionState? State { get; internal set; }
                public DnType OriginatorType { get; internal set; }
                public string OriginatorDn { get; internal set; }
                public string OriginatorName { get; internal set; }
                public DnType OtherPartyType { get; internal set; }
                public string OtherPartyDn { get; internal set; }
                public string OtherPartyDisplayName { get; internal set; }
                public string OtherPartyCallerId { get; internal set; }
                public bool IsIncoming { get; internal set; }
                public DateTime? StartedAt { get; internal set; }
                public DateTime? AnsweredAt { get; internal set; }
                public DnType OwnerType { get; internal set; }
                public string OwnerDn { get; internal set; }
                public string OwnerDisplayName { get; internal set; }
                public string OwnerCallerId { get; internal set; }
                public  bool SLABreach { get; internal set; }
                /// <summary>
                /// Holds ConnectionCapabilities flags as an int. For example, 5 means CC_Drop and
                /// CC_Transfer.
                /// </summary>
                public int Capabilities { get; internal set; }
                public string OwnerDeviceContact { get; internal set; }
                public bool Recording { get; internal set; }
                /// <summary>
                /// Set through GetOnBehalfOf, so it is non-null only when the owner is an external
                /// line, a special menu, or missing.
                /// </summary>
                public DN OnBehalfOf { get; internal set; }
                public string OtherPartyCompanyContactRefs { get; internal set; }

                /// <summary>
                /// Uses reflection over the public properties, so a property added later appears in
                /// the output without any change here.
                /// </summary>
                public override string ToString()
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var prop in typeof(ConnectionState).GetProperties())
                    {
                        sb.AppendLine($"{prop.Name}={prop.GetValue(this)}");
                    }
                    return sb.ToString();
                }
            }

            /// <summary>
            /// Call-level state chosen from the talking and ringing sets in UpdateCallState.
            /// Unknown makes UpdateCallState return null, and the TheState setter keeps the
            /// previous snapshot in that case, so a stored snapshot never carries Unknown.
            /// </summary>
            public enum CallState
            {
                Unknown = 0,
                Initiating,
                Routing,
                Talking,
                Transferring,
                Rerouting
            }

            /// <summary>
            /// Set only by the constructor, which makes ID fixed for the snapshot's lifetime.
            /// </summary>
            private int _ID;
            /// <summary>
            /// Dumps every public property. Lists of objects become an indexed block, integer
            /// collections become a comma-separated list, and any other value uses its own
            /// ToString; embedded newlines are re-indented so nested levels line up.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append($"CallStateSnapshot.{ID}:");
                foreach (var prop in typeof(CallStateSnapshot).GetProperties())
                {
                    sb.AppendLine();
                    sb.Append($"    {prop.Name}=");
                    // IEnumerable<object> matches lists of reference types such as
                    // List<ActiveConnectionFields> through covariance. HashSet<int> and string do
                    // not match, because covariance does not cover value-type elements, so they
                    // fall to the later branches.
                    if (prop.PropertyType.GetInterfaces().Any(x => typeof(IEnumerable<object>).IsAssignableFrom(x)))
                    {
                        var list = (IEnumerable<object>)prop.GetValue(this);
                        var count = list.Count();
                        sb.Append($"[{count}]");
                        if (count != 0)
                        {
                            sb.Append("\n        ");
                            // The Select lambda captures i and bumps it once per element as Join
                            // enumerates, which numbers the items [0], [1] and so on.
                            int i = 0;
                            sb.Append(
                                string.Join("\n", list.Select(x => $"[{i++}]={x}".Replace("\n", "\n    ")))
                                .Replace("\n", "\n        "));
                        }
                    }
                    else if (prop.PropertyType.GetInterfaces().Any(x => typeof(IEnumerable<int>).IsAssignableFrom(x)))
                    {
                        var list = (IEnumerable<int>)prop.GetValue(this);
                        // Reached by Participants: a HashSet<int> implements IEnumerable<int> and
                        // prints as, for example, [12,40].
                        sb.Append($"[{string.Join(",",list.Select(x => x.ToString()))}]");
                    }
                    else
                    {
                        // Strings and scalar values land here. Their newlines get eight spaces of
                        // indent so that nested ToString output stays under the property name.
                        sb.Append($"{prop.GetValue(this)}".Replace("\n", "\n        "));
                    }
                }
                return sb.ToString();
            }

            /// <summary>
            /// Maps the runtime DN class to a DnType through ordered type tests, and the first
            /// match wins. A class deriving from an earlier-tested type is therefore reported as
            /// that type; null and any unlisted type give DnType.None.
            /// </summary>
            public static DnType TypeOfDN(DN dn)
            {
                if (dn is Extension)
                    return DnType.Extension;
                else if (dn is RingGroup)
                    return DnType.RingGroup;
                else if (dn is FaxExtension)
                    return DnType.Fax;
                else if (dn is IVR)
                    return DnType.IVR;
                else if (dn is Queue)
                    return DnType.Queue;
                else if (dn is ParkExtension)
                    return DnType.Parking;
                else if (dn is ConferencePlaceExtension)
                    return DnType.Conference;
                else if (dn is ExternalLine)
                    return DnType.ExternalLine;
                else if (dn is SpecialMenu)
                    return DnType.SpecialMenu;
                else
                    return DnType.None;
            }

            /// <summary>
            /// The on-behalf DN is reported only when the owner is an external line, a special menu
            /// or null; for any other owner the result is null.
            /// </summary>
            public static DN GetOnBehalfOf(ActiveConnection ac, DN owner)
            {
                if (owner is ExternalLine || owner is SpecialMenu || owner == null)
                    return ac.OnBehalfOf;
                else 
                    return null;
            }

            /// <summary>
            /// Returns (type, DN, number, name). Queues, ring groups and IVRs supply their Name as
            /// the fourth item. Any other DN gives its number with an empty name, and null gives
            /// (None, null, "", "").
            /// </summary>
            private (DnType, DN, string, string) getOriginatorPresentation(DN originatorDN)
            {
                if (originatorDN is Queue queue)
                {
                    return (DnType.Queue, queue, originatorDN.Number, queue.Name);
                }
                else if (originatorDN is RingGroup rg)
                {
                    return (DnType.RingGroup, rg, originatorDN.Number, rg.Name);
                }
                else if (originatorDN is IVR ivr)
                {
                    return (DnType.IVR, ivr, originatorDN.Number, ivr.Name);
                }
                else
                {
                    DnType originatorType = TypeOfDN(originatorDN);
                    DN originatorDn = originatorDN;
                    string originatorName = originatorDN?.Number ?? "";
                    return (originatorType, originatorDn , originatorName, "");
                }
            }
            /// <summary>
            /// Builds the ConnectionState for one connection of this call. Branches are checked in
            /// order: the dialing owner of an Initiating call, then a barge-in leg, then per-State
            /// rules for Routing, Talking, Transferring and Rerouting. It returns null when the
            /// connection is not in the snapshot, has no DN, or has no reportable role in the
            /// current State. Every state it returns includes CC_Drop.
            /// </summary>
            public ConnectionState GetConnectionState(ActiveConnection requestedac)
            {
                // GetACFields dereferences Owner, so the snapshot must have an Owner.
                // UpdateCallState sets Owner whenever it produces a State other than Unknown.
                var owner = GetACFields(requestedac);

                if (owner == null)
                    return null;

                var ownerDN = owner.dn;

                if (ownerDN == null)
                    return null;

                // thisConnection is the captured connection, not necessarily the argument itself;
                // the two are only Equals to each other.
                var thisConnection = owner.ac;
                var partyDN = owner.partyDN;
                // In Initiating the owner is still dialing and no other leg exists yet, so the
                // only thing known about the other side is the dialed string held in Destination.
                if (State == CallState.Initiating && thisConnection.Equals(Owner.ac))
                {
                    return new ConnectionState
                    {
                        Id = thisConnection.ID,
                        CallId = ID,
                        LegId = thisConnection.CallConnectionID,
                        State = LocalConnectionState.Dialing,
                        OriginatorType = DnType.None,
                        OriginatorDn = "",
                        OriginatorName = "",
                        OtherPartyType = DnType.None,
                        OtherPartyCallerId = Destination,
                        OtherPartyDisplayName = "",
                        OtherPartyDn = "",
                        IsIncoming = Owner.ac.IsInbound,
                        StartedAt = thisConnection.LastChangeStatus,
                        AnsweredAt = null,
                        OwnerType = TypeOfDN(ownerDN),
                        OwnerDn = ownerDN.Number,
                        OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                        OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                        Capabilities = (int)ConnectionCapabilities.CC_Drop,
                        SLABreach = thisConnection["public_sla_breached"]=="1",
                        OwnerDeviceContact = thisConnection["devcontact"],
                        Recording = (thisConnection["recordstate"] == "1"),
                        OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                    };

                }

                // Null here means the party is not one of the snapshot's legs. After the barge-in
                // branch, that makes the method return null.
                var partyConnection = GetACFields(owner.partyConnection);

                // The originator presentation is computed once and reused by every branch below.
                // Only the Transferring branch may replace it.
                var originatorPresentation = getOriginatorPresentation(owner.originatedByDN);


                // Barge-in legs are recognized by the literal ExternalParty value "cm_barge_in",
                // the same test Call.Insert and Call.Update use to put legs into the barge-in set.
                if (Bargein.Count > 0 && thisConnection.ExternalParty == "cm_barge_in")
                {
                    // Only legs the snapshot lists in Bargein qualify; a matching leg that is
                    // missing there falls through to the normal rules.
                    var bargein = Bargein.FirstOrDefault(x => thisConnection.Equals(x.ac));

                    if (bargein != null && bargein.dn != null)
                    {
                        var status = thisConnection.Status;
                        if (status == ConnectionStatus.Ringing || status == ConnectionStatus.Connected)
                        {
                            // Only a connected barge-in leg has an answer time; a ringing one
                            // reports AnsweredAt as null.
                            DateTime? answeredAt = null;
                            if (status == ConnectionStatus.Connected)
                                answeredAt = thisConnection.LastChangeStatus;

                            return new ConnectionState
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = thisConnection.Status == ConnectionStatus.Ringing ? LocalConnectionState.Ringing : LocalConnectionState.Connected,
                                OriginatorType = DnType.None,
                                OriginatorDn = "",
                                OriginatorName = "",
                                OtherPartyType = DnType.None,
                                OtherPartyCallerId = "",
                                OtherPartyDisplayName = partyConnection == null ? "Barge In" : $"Barge In ({partyConnection.ac?["sip_displayname"]}[{partyConnection.dn?.Number}])",
                                OtherPartyDn = "",
                                IsIncoming = owner.ac.IsInbound,
                                StartedAt = thisConnection.LastChangeStatus,
                                AnsweredAt = answeredAt,
                                OwnerType = TypeOfDN(ownerDN),
                                OwnerDn = ownerDN.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                                OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"]=="1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = (thisConnection["recordstate"] == "1"),
                                OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                            };
                        }
                        else 
                        {
                            // A barge-in leg in any other status, for example Dialing, gets no
                            // connection state.
                            return null;
                        }
                    }
                }

                if (partyConnection == null)
                    return null;

                if (partyDN == null)
                    return null;

                // Routing means the lone talking owner is dialing while other legs ring. The owner
                // sees Dialing towards a ringing target, and each ringing leg sees Ringing.
                if (State == CallState.Routing)
                {
                    if (thisConnection.Equals(Owner.ac))
                    {
                        // Dialing with nothing ringing is Initiating, not Routing, so a Routing
                        // owner normally finds RoutingTo non-empty.
                        if (RoutingTo.Count > 0)
                        {
                            ActiveConnectionFields result = null;
                            // When the direct party is neither a queue nor the ROUTER route point,
                            // the owner's view is redirected to a ringing leg whose party is this
                            // connection. The first RingGroup found wins and ends the scan;
                            // otherwise the last RoutePoint or Group in leg-ID order is used. For
                            // example, legs [RoutePoint, Group, RingGroup] pick the RingGroup, and
                            // [Group, RoutePoint] pick the RoutePoint.
                            if (!(partyConnection.dn is Queue) && partyConnection.dn?.Number != "ROUTER")
                            {
                                foreach(var route in RoutingTo
                                    .Where(x => x.ac.PartyConnectionID == thisConnection.ID))
                                {
                                    if (route.dn is RoutePoint || route.dn is Group)
                                    {
                                        result = route;
                                    }
                                    else if (route.dn is RingGroup)
                                    {
                                        result = route;
                                        break;
                                    }
                                }
                            }
                            // With no matching ringing leg, the direct party captured on the owner
                            // is kept as the other party.
                            if (result != null)
                            {
                                partyConnection = result;
                                partyDN = partyConnection.dn;
                                // For the ROUTER route point, the DN shown becomes the
                                // connection's route target; the route point itself is used when
                                // RouteTarget is null.
                                if(partyConnection.dn?.Number=="ROUTER")
                                {
                                    partyDN = partyConnection.ac.RouteTarget?.GetFullSnapshot() ?? partyConnection.dn;
                                }
                            }

                            // The other-party fields use partyConnection and partyDN as possibly
                            // replaced above. The owner may only drop while dialing.
                            return new ConnectionState
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = LocalConnectionState.Dialing,
                                OriginatorType = originatorPresentation.Item1,
                                OriginatorDn = originatorPresentation.Item3,
                                OriginatorName = originatorPresentation.Item4,
                                OtherPartyType = TypeOfDN(partyDN),
                                OtherPartyDn = DNNumber(partyDN),
                                OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                                OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                                OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                                IsIncoming = thisConnection.IsInbound,
                                StartedAt = thisConnection.LastChangeStatus,
                                AnsweredAt = null,
                                OwnerType = TypeOfDN(ownerDN),
                                OwnerDn = ownerDN.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                                OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"]=="1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = (thisConnection["recordstate"] == "1"),
                                OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                            };
                        }
                        else
                        {
                            // A Routing owner with nothing ringing gets no state.
                            return null;
                        }
                    }
                    else if (thisConnection.Status == ConnectionStatus.Ringing)
                    {
                        // A ringing leg may drop and pick up, and it may also divert unless the
                        // originator is a parking place, queue or ring group. For example, a leg
                        // originated by an Extension gets 1|2|8 = 11, and one originated by a
                        // Queue gets 1|8 = 9.
                        return new ConnectionState
                        {
                            Id = thisConnection.ID,
                            CallId = ID,
                            LegId = thisConnection.CallConnectionID,
                            State = LocalConnectionState.Ringing,
                            OriginatorType = originatorPresentation.Item1,
                            OriginatorDn = originatorPresentation.Item3,
                            OriginatorName = originatorPresentation.Item4,
                            OtherPartyType = TypeOfDN(partyDN),
                            OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                            OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                            OtherPartyDn = DNNumber(partyDN),
                            OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                            IsIncoming = thisConnection.IsInbound,
                            StartedAt = thisConnection.LastChangeStatus,
                            AnsweredAt = null,
                            OwnerType = TypeOfDN(ownerDN),
                            OwnerDn = ownerDN.Number,
                            OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                            OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                            Capabilities = (int)(ConnectionCapabilities.CC_Drop |
                                                (originatorPresentation.Item1 != DnType.Parking && originatorPresentation.Item1 != DnType.Queue && originatorPresentation.Item1 != DnType.RingGroup
                                                    ? ConnectionCapabilities.CC_Divert
                                                    : ConnectionCapabilities.CC_None) |
                                                ConnectionCapabilities.CC_Pickup),
                            SLABreach = thisConnection["public_sla_breached"]=="1",
                            OwnerDeviceContact = thisConnection["devcontact"],
                            Recording = (thisConnection["recordstate"] == "1"),
                            OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                        };
                    }
                    else
                    {
                        // Non-owner legs that are not ringing, such as a second talking leg, get
                        // no state while the call is Routing.
                        return null;
                    }
                }
                else if (State == CallState.Talking)
                {
                    // Talking is reported only for a two-party call: no transferror, and exactly
                    // one TalkTo leg besides the owner. Any other shape returns null.
                    if (Transferror == null && Owner != null && TalkTo.Count == 1)
                    {
                        if (thisConnection.Equals(TalkTo[0].ac) || thisConnection.Equals(Owner.ac))
                        {
                            var dnType = TypeOfDN(partyDN);
                            // The local state follows the connection's own status, because a leg
                            // stays in the talking set while Dialing. Any status other than
                            // Dialing or Ringing counts as Connected.
                            var localState = thisConnection.Status == ConnectionStatus.Dialing
                                                ? LocalConnectionState.Dialing
                                                    : thisConnection.Status == ConnectionStatus.Ringing
                                                        ? LocalConnectionState.Ringing
                                                            : LocalConnectionState.Connected;
                            // When hascap is true, CC_Transfer is withheld. Transfer is offered
                            // only on a connected leg whose party is a non-system DN outside
                            // parking, queue, special menu, IVR and ring group. For example, a leg
                            // connected to an Extension gets 1|4 = 5, and one connected to an IVR
                            // gets 1.
                            bool hascap = localState != LocalConnectionState.Connected || dnType == DnType.Parking || dnType == DnType.Queue || dnType == DnType.SpecialMenu || dnType == DnType.IVR || dnType == DnType.RingGroup || partyDN.SystemDN;
                            return new ConnectionState
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = localState,
                                OriginatorType = originatorPresentation.Item1,
                                OriginatorDn = originatorPresentation.Item3,
                                OriginatorName = originatorPresentation.Item4,
                                OtherPartyType = dnType,
                                OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                                OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                                OtherPartyDn = DNNumber(partyDN),
                                OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                                IsIncoming = thisConnection.IsInbound,
                                StartedAt = StartedAt,
                                AnsweredAt = (localState == LocalConnectionState.Connected) ? thisConnection.LastChangeStatus : null,
                                OwnerType = TypeOfDN(ownerDN),
                                OwnerDn = ownerDN.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                                OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                                Capabilities = (int)(ConnectionCapabilities.CC_Drop |
                                                    (hascap ? ConnectionCapabilities.CC_None : ConnectionCapabilities.CC_Transfer)),
                                SLABreach = thisConnection["public_sla_breached"]=="1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = (thisConnection["recordstate"] == "1"),
                                OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                            };
                        }
                        else
                        {
                           // A connection that is neither the owner nor the single TalkTo leg gets
                           // no state while Talking.
                           return null;
                        }
                    }
                   
                    return null;
                }
                else if (State == CallState.Transferring)
                {
                    // Transferring needs a transferror, an owner and exactly one TalkTo leg. The
                    // connection is then treated as the new ringing target, as the transferror, or
                    // as one of the parties waiting for the new party.
                    if (Transferror != null && Owner != null && TalkTo.Count == 1)
                    {
                        // A connection that is none of the owner, the transferror or the TalkTo
                        // leg is a transfer target. Only a ringing one gets a state; any other
                        // falls through to the final null.
                        if (!thisConnection.Equals(Owner.ac) && !thisConnection.Equals(Transferror.ac) && !thisConnection.Equals(TalkTo[0].ac))
                        {
                            if (thisConnection.Status == ConnectionStatus.Ringing)
                            {
                                // When the ringing target has no originator, or was originated by
                                // the ROUTER route point, the transferror's DN is used as the
                                // originator instead.
                                if (originatorPresentation.Item2 == null || (originatorPresentation.Item2 is RoutePoint rp && rp.Number == "ROUTER"))
                                {
                                    originatorPresentation = getOriginatorPresentation(Transferror?.dn);
                                }

                                return new ConnectionState
                                {
                                    Id = thisConnection.ID,
                                    CallId = ID,
                                    LegId = thisConnection.CallConnectionID,
                                    State = LocalConnectionState.Ringing,
                                    OriginatorType = originatorPresentation.Item1,
                                    OriginatorDn = originatorPresentation.Item3,
                                    OriginatorName = originatorPresentation.Item4,
                                    OtherPartyType = TypeOfDN(partyDN),
                                    OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                                    OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                                    OtherPartyDn = DNNumber(partyDN),
                                    OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                                    IsIncoming = thisConnection.IsInbound,
                                    StartedAt = thisConnection.LastChangeStatus,
                                    AnsweredAt = null,
                                    OwnerType = TypeOfDN(ownerDN),
                                    OwnerDn = ownerDN.Number,
                                    OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                                    OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                                    Capabilities = (int)(ConnectionCapabilities.CC_Drop |
                                                            (originatorPresentation.Item1 != DnType.Parking && originatorPresentation.Item1 != DnType.Queue && originatorPresentation.Item1 != DnType.RingGroup
                                                                ? ConnectionCapabilities.CC_Divert
                                                                :ConnectionCapabilities.CC_None) |
                                                            ConnectionCapabilities.CC_Pickup),
                                    SLABreach = thisConnection["public_sla_breached"]=="1",
                                    OwnerDeviceContact = thisConnection["devcontact"],
                                    Recording = (thisConnection["recordstate"] == "1"),
                                    OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                                };

                            }
                        }
                        else
                        {
                            // The transferror itself sees TryingToTransfer towards its party and
                            // may only drop.
                            if (thisConnection.Equals(Transferror.ac))
                            {
                                if (TalkTo.Count == 0)
                                    return null;

                                // StartedAt comes from the call's start time rather than the
                                // leg's, and AnsweredAt from the leg's last status change.
                                return new ConnectionState
                                {
                                    Id = thisConnection.ID,
                                    CallId = ID,
                                    LegId = thisConnection.CallConnectionID,
                                    State = LocalConnectionState.TryingToTransfer,
                                    OriginatorType = originatorPresentation.Item1,
                                    OriginatorDn = originatorPresentation.Item3,
                                    OriginatorName = originatorPresentation.Item4,
                                    OtherPartyType = TypeOfDN(partyDN),
                                    OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                                    OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                                    OtherPartyDn = DNNumber(partyDN),
                                    OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                                    IsIncoming = thisConnection.IsInbound,
                                    StartedAt = StartedAt,
                                    AnsweredAt = thisConnection.LastChangeStatus,
                                    OwnerType = TypeOfDN(ownerDN),
                                    OwnerDn = ownerDN.Number,
                                    OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                                    OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                                    Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                    SLABreach = thisConnection["public_sla_breached"]=="1",
                                    OwnerDeviceContact = thisConnection["devcontact"],
                                    Recording = (thisConnection["recordstate"] == "1"),
                                    OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                                };
                            }
                            else if ((thisConnection.Equals(Owner.ac) || (TalkTo.Count > 0 && thisConnection.Equals(TalkTo[0].ac))) && RoutingTo.Count > 0)
                            {
                                // The owner and the TalkTo leg wait for the new party. The first
                                // ringing leg in RoutingTo, which has the lowest leg ID, is shown
                                // as the other party.
                                partyConnection = RoutingTo[0];
                                partyDN = partyConnection.dn;
                                // A ROUTER route point is resolved to its route target, falling
                                // back to the route point itself when no target exists.
                                if (partyConnection.dn?.Number == "ROUTER")
                                {
                                    partyDN = partyConnection.ac.RouteTarget?.GetFullSnapshot() ?? partyConnection.dn;
                                }

                                return new ConnectionState
                                {
                                    Id = thisConnection.ID,
                                    CallId = ID,
                                    LegId = thisConnection.CallConnectionID,
                                    State = LocalConnectionState.WaitingForNewParty,
                                    OriginatorType = originatorPresentation.Item1,
                                    OriginatorDn = originatorPresentation.Item3,
                                    OriginatorName = originatorPresentation.Item4,
                                    OtherPartyType = TypeOfDN(partyConnection.dn),
                                    OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                                    OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                                    OtherPartyDn = DNNumber(partyDN),
                                    OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                                    IsIncoming = thisConnection.IsInbound,
                                    StartedAt = StartedAt,
                                    AnsweredAt = thisConnection.LastChangeStatus,
                                    OwnerType = TypeOfDN(ownerDN),
                                    OwnerDn = ownerDN.Number,
                                    OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                                    OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                                    Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                    SLABreach = thisConnection["public_sla_breached"]=="1",
                                    OwnerDeviceContact = thisConnection["devcontact"],
                                    Recording = (thisConnection["recordstate"] == "1"),
                                    OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                                };
                            }
                        }
                    }
                }
                else if (State == CallState.Rerouting)
                {
                    // Rerouting means one party is connected while new legs ring for it. The owner
                    // or the TalkTo leg gets a view towards a ringing leg, chosen by the same
                    // rules as in Routing.
                    if (thisConnection.Equals(Owner.ac) || (TalkTo.Count > 0 && thisConnection.Equals(TalkTo[0].ac)))
                    {
                        if (RoutingTo.Count > 0)
                        {
                            ActiveConnectionFields result = null;
                            // Same rule as in Routing: the first RingGroup ringing for this
                            // connection wins, otherwise the last RoutePoint or Group.
                            if (!(partyConnection.dn is Queue) && partyConnection.dn?.Number != "ROUTER")
                            {
                                foreach (var route in RoutingTo
                                    .Where(x => x.ac.PartyConnectionID == thisConnection.ID))
                                {
                                    if (route.dn is RoutePoint || route.dn is Group)
                                    {
                                        result = route;
                                    }
                                    else if (route.dn is RingGroup)
                                    {
                                        result = route;
                                        break;
                                    }
                                }
                            }
                            if (result != null)
                            {
                                partyConnection = result;
                                partyDN = partyConnection.dn;
                                if (partyConnection.dn?.Number == "ROUTER")
                                {
                                    partyDN = partyConnection.ac.RouteTarget?.GetFullSnapshot() ?? partyConnection.dn;
                                }
                            }

                            // The state follows the chosen party's status: WaitingForNewParty
                            // while it rings, Connected otherwise, for example when no ringing leg
                            // matched and the direct party, already connected, is kept.
                            return new ConnectionState
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = (partyConnection.ac.Status==ConnectionStatus.Ringing)
                                            ? LocalConnectionState.WaitingForNewParty
                                            : LocalConnectionState.Connected,
                                OriginatorType = originatorPresentation.Item1,
                                OriginatorDn = originatorPresentation.Item3,
                                OriginatorName = originatorPresentation.Item4,
                                OtherPartyType = TypeOfDN(partyConnection.dn),
                                OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                                OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                                OtherPartyDn = DNNumber(partyDN),
                                OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                                IsIncoming = thisConnection.IsInbound,
                                StartedAt = StartedAt,
                                AnsweredAt = thisConnection.LastChangeStatus,
                                OwnerType = TypeOfDN(ownerDN),
                                OwnerDn = ownerDN.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                                OwnerCallerId = GetCallerID(thisConnection, ownerDN),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"]=="1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = (thisConnection["recordstate"] == "1"),
                                OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                            };
                        }
                    }

                    // A ringing leg other than the owner sees Ringing. The owner and a TalkTo leg
                    // reach this test only when RoutingTo is empty.
                    if (thisConnection.Status == ConnectionStatus.Ringing && !thisConnection.Equals(Owner.ac))
                    {
                        // Only the ROUTER party is resolved to its route target here; any other
                        // party DN stays as captured.
                        if (partyConnection.dn?.Number == "ROUTER")
                        {
                            partyDN = partyConnection.ac.RouteTarget?.GetFullSnapshot() ?? partyConnection.dn;
                        }

                        return new ConnectionState
                        {
                            Id = thisConnection.ID,
                            CallId = ID,
                            LegId = thisConnection.CallConnectionID,
                            State = LocalConnectionState.Ringing,
                            OriginatorType = originatorPresentation.Item1,
                            OriginatorDn = originatorPresentation.Item3,
                            OriginatorName = originatorPresentation.Item4,
                            OtherPartyType = TypeOfDN(partyDN),
                            OtherPartyCallerId = GetCallerID(partyConnection.ac, partyDN),
                            OtherPartyDisplayName = BuildOtherPartyDisplayName(partyConnection.ac, partyDN, originatorPresentation.Item4),
                            OtherPartyDn = DNNumber(partyDN),
                            OtherPartyCompanyContactRefs = GetPBContacts(partyConnection.ac, partyDN),
                            IsIncoming = thisConnection.IsInbound,
                            StartedAt = thisConnection.LastChangeStatus,
                            AnsweredAt = null,
                            OwnerType = TypeOfDN(ownerDN),
                            OwnerDn = thisConnection.DN?.Number,
                            OwnerDisplayName = GetCallerName(thisConnection, ownerDN),
                            OwnerCallerId = GetCallerID(thisConnection,ownerDN),
                            Capabilities = (int)(ConnectionCapabilities.CC_Drop |
                                                    ((originatorPresentation.Item1 != DnType.Parking && originatorPresentation.Item1 != DnType.Queue && originatorPresentation.Item1 != DnType.RingGroup)
                                                        ? ConnectionCapabilities.CC_Divert
                                                        : ConnectionCapabilities.CC_None) |
                                                    ConnectionCapabilities.CC_Pickup),
                            SLABreach = thisConnection["public_sla_breached"]=="1",
                            OwnerDeviceContact = thisConnection["devcontact"],
                            Recording = (thisConnection["recordstate"] == "1"),
                            OnBehalfOf = GetOnBehalfOf(thisConnection, ownerDN)
                        };
                    }
                }
                // Every combination of State and connection not matched above ends here with null,
                // meaning the connection has no reportable state.
                return null;
            }

            /// <summary>
            /// Gives an empty string for a missing DN, so OtherPartyDn is never null.
            /// </summary>
            private string DNNumber(DN dN) => dN==null ? "": dN.Number;

            public int ID
            {
                get
                {
                    return _ID;
                }
            }
            /// <summary>
            /// Set by UpdateCallState and read by GetConnectionState to pick a branch.
            /// </summary>
            public CallState State { get; internal set; }
            /// <summary>
            /// The lowest-numbered remaining talking leg, as ordered by talking_list.
            /// </summary>
            public ActiveConnectionFields Owner { get; internal set; }
            /// <summary>
            /// Finds the captured fields for a connection by Equals, searching Owner, then TalkTo,
            /// RoutingTo and Bargein; the first match wins. All four must be set, which
            /// UpdateCallState does together. Null means the connection is not in this snapshot.
            /// </summary>
            public ActiveConnectionFields GetACFields(ActiveConnection ac)
            {
                if (ac == null)
                    return null;

                if (ac.Equals(Owner.ac))
                    return Owner;
                return TalkTo.FirstOrDefault(x => ac.Equals(x.ac))
                        ?? RoutingTo.FirstOrDefault(x => ac.Equals(x.ac))
                            ?? Bargein.FirstOrDefault(x => ac.Equals(x.ac));
            }
            /// <summary>
            /// Set only in Initiating, to the dialing owner's ExternalParty string.
            /// </summary>
            public string Destination { get; internal set; }
            /// <summary>
            /// The ringing legs, ordered by leg ID.
            /// </summary>
            public List<ActiveConnectionFields> RoutingTo { get; internal set; }
            /// <summary>
            /// The talking legs other than the owner, ordered by leg ID, without legs that another
            /// talking leg names as ReferredBy.
            /// </summary>
            public List<ActiveConnectionFields> TalkTo { get; internal set; }
            /// <summary>
            /// The barge-in legs, ordered by leg ID.
            /// </summary>
            public List<ActiveConnectionFields> Bargein { get; internal set; }
            /// <summary>
            /// Set only when every ringing leg that has a ReferredBy value names the same leg, and
            /// that leg is still part of the call.
            /// </summary>
            public ActiveConnectionFields Transferror { get; internal set; }
            /// <summary>
            /// Copied from Call.startedAt when the snapshot is built.
            /// </summary>
            public DateTime? StartedAt { get; internal set; }
            public DateTime? AnsweredAt { get; internal set; }
            /// <summary>
            /// DN IDs and on-behalf hashes of every leg in the call, with zero removed.
            /// </summary>
            public HashSet<int> Participants { get; internal set; }

            /// <summary>
            /// All other properties are filled in afterwards by UpdateCallState through their
            /// internal setters.
            /// </summary>
            public CallStateSnapshot(int id)
            {
                _ID = id;
            }

            /// <summary>
            /// For an external line or a missing DN, the caller ID is the connection's
            /// ExternalParty string. A special menu reports the number of the DN it acts on behalf
            /// of, if any. In every other case, including a special menu with no on-behalf DN, the
            /// result is the DN's own number.
            /// </summary>
            public static string GetCallerID(ActiveConnection ac, DN theDN)
            {
                if (theDN is ExternalLine || theDN == null)
                    return ac.ExternalParty;
                else if (theDN is SpecialMenu)
                {
                    var behalfof = ac.OnBehalfOf;
                    if (behalfof != null)
                        return behalfof.Number;
                }

                return theDN.Number;
            }

            /// <summary>
            /// Takes the first non-empty of the display-name override, the looked-up name and the
            /// SIP display name. IVR, parking, conference and queue DNs fall back to their own name
            /// when all three are empty, and return with no decoration. Other DNs may get the
            /// inbound DID rule and the originator name joined on, depending on two system
            /// parameters.
            /// </summary>
            public string BuildOtherPartyDisplayName(ActiveConnection otherPartyConnection,DN otherPartyDN, string originatorname)
            {
                // A DN numbered "QCB" always shows the SIP display name, skipping every other
                // rule.
                if (otherPartyDN?.Number == "QCB")
                    return otherPartyConnection["sip_displayname"];

                string otherpartyname = otherPartyConnection["public_lookup_displayname_override"];
                if (string.IsNullOrEmpty(otherpartyname))
                    otherpartyname = otherPartyConnection["lookup_displayname"];
                if (string.IsNullOrEmpty(otherpartyname))
                    otherpartyname = otherPartyConnection["sip_displayname"];

                if (otherPartyDN is IVR || otherPartyDN is ParkExtension || otherPartyDN is ConferencePlaceExtension || otherPartyDN is Queue)
                {
                    if (string.IsNullOrEmpty(otherpartyname))
                    {
                        // This fallback applies only when no attribute gave a name. The IVR name
                        // comes first, then the parking number; a conference place always becomes
                        // "ConferencePlace" and a queue always its own name, overriding the
                        // earlier picks.
                        otherpartyname = (otherPartyDN as IVR)?.Name;
                        if (string.IsNullOrEmpty(otherpartyname))
                            otherpartyname = (otherPartyDN as ParkExtension)?.Number;
                        if (otherPartyDN is ConferencePlaceExtension)
                            otherpartyname = "ConferencePlace";
                        if (otherPartyDN is Queue)
                            otherpartyname = (otherPartyDN as Queue).Name;
                    }

                    return otherpartyname;
                }

                // The DID rule is read from the other party's connection, not from the one the
                // view is built for.
                var didrule = otherPartyConnection["inbound_did_rule"];

                // When APPENDCIDQUEUE is "1", the DID rule and the originator name are joined to
                // the name with ':', either in front or behind. For example, with name "Name",
                // rule "Sales" and originator "Q1", PREPENDNAMETOCID "1" gives "Q1:Sales:Name";
                // any other value gives "Name:Sales:Q1". Empty parts are skipped.
                if (PhoneSystem.CoreRoot.GetParameterValue("APPENDCIDQUEUE") == "1")
                {
                    if (PhoneSystem.CoreRoot.GetParameterValue("PREPENDNAMETOCID") == "1")
                    {
                        if (!string.IsNullOrEmpty(didrule))
                            otherpartyname = didrule +  ":" + otherpartyname;
                        if (!string.IsNullOrEmpty(originatorname))
                            otherpartyname = originatorname + ":" + otherpartyname;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(didrule))
                            otherpartyname = otherpartyname + ":" + didrule;
                        if (!string.IsNullOrEmpty(originatorname))
                            otherpartyname = otherpartyname + ":" + originatorname;
                    }
                }
                return otherpartyname;
            }

            /// <summary>
            /// For outbound connections, the public caller name and then the caller name come
            /// first. Otherwise, or when both are empty, it falls back to the looked-up name, the
            /// SIP display name, and then the IVR or queue name. It can return null or an empty
            /// string when nothing is found, and an empty string if any step throws.
            /// </summary>
            public static string GetCallerName(ActiveConnection ac, DN theDN)
            {
                try
                {
                    string cn = null;
                    if (ac.IsOutbound)
                    {
                        cn = ac["public_caller_name"];
                        if (string.IsNullOrEmpty(cn))
                            cn = ac["caller_name"];
                    }

                    if (!string.IsNullOrEmpty(cn))
                        return cn;

                    cn = ac["lookup_displayname"];
                    if (string.IsNullOrEmpty(cn))
                        cn = ac["sip_displayname"];

                    if (string.IsNullOrEmpty(cn))
                    {
                        if (theDN is IVR ivr)
                            cn = ivr.Name;
                        if (theDN is Queue queue)
                            cn = queue.Name;
                    }

                    // Keeps theDN reachable until this point, so the object stays alive while the
                    // connection's attributes are read.
                    GC.KeepAlive(theDN);

                    return cn;
                }
                catch { return "";}
            }

            /// <summary>
            /// Only external lines and queues carry company contact references; any other DN gives
            /// an empty string.
            /// </summary>
            public string GetPBContacts(ActiveConnection ac, DN theDN)
            {
                if (theDN is ExternalLine || theDN is Queue)
                    return ac["public_company_pb_refs"];
                return "";
            }
            public static string ToCallerStr(ActiveConnectionFields ac)
            {
                var result = "";

                if (ac.dn is ExternalLine)
                    result += string.Format("{0}({1})", ac.ac.ExternalParty, ac.dn.Number);
                else
                    result += ac.dn?.Number;

                if (ac.ac.OriginatedBy != null)
                {
                    result += ":";
                    result += ac.ac.OriginatedBy.Number;
                }

                return result;
            }

            /// <summary>
            /// One caller string per leg, in list order.
            /// </summary>
            public static List<string> ToCallerStrArray(List<ActiveConnectionFields> theList) => theList.Select(x => ToCallerStr(x)).ToList();
            
            /// <summary>
            /// Joins the legs' caller strings as "[a,b]"; an empty list gives "[]". Used by
            /// Call.ToString.
            /// </summary>
            public static string ToCallerStr(List<ActiveConnectionFields> theList)
            {
                StringBuilder sb = new StringBuilder("[");
                bool first = true;
                foreach(var f in theList)
                {
                    if(first)
                        first = false;
                    else
                        sb.Append(',');
                    sb.Append(ToCallerStr(f));
                }
                sb.Append(']');
                return sb.ToString();
            }
        }

        /// <summary>
        /// Maps call ID to Call. It is a concurrent dictionary, so AllCalls, CallCount, the indexer
        /// and GetCall read it without locking, while writers also take a lock on this object.
        /// </summary>
        private ConcurrentDictionary<int, Call> Calls = new ConcurrentDictionary<int, Call>();
        /// <summary>
        /// Maps a connection's snapshot hash to its call ID, for GetActiveConnection(int). It is a
        /// plain Dictionary, and every read and write of it happens under the lock on Calls.
        /// </summary>
        private Dictionary<int, int> activeconnectionsMap = new Dictionary<int, int>();
        /// <summary>
        /// Maps an on-behalf DN's snapshot hash to the hashes of the connections acting for it.
        /// Delete empties entries from a set but leaves the key in place.
        /// </summary>
        private Dictionary<int, HashSet<int>> onBehalfConnectionMap = new Dictionary<int, HashSet<int>>();

        public event UpdatedHandler Updated;
        public event RemovedHandler Removed;
        public event ReloadedHandler Reloaded;

        /// <summary>
        /// With LoadAll the collector fills itself from the phone system at once, so Reloaded fires
        /// inside the constructor, before any caller can subscribe.
        /// </summary>
        public OMCallCollector(bool LoadAll=false)
        {
            if(LoadAll)
                Reload();
        }

        public Call[] AllCalls
        {
            // A copy taken when read; later changes to the map do not affect the returned array.
            get => Calls.Values.ToArray();
        }

        public int CallCount
        {
            // Counts calls that are still in the map, including any whose state was never built.
            get => Calls.Count;
        }

        /// <summary>
        /// Returns null when no call has that ID.
        /// </summary>
        internal Call this[int idx]
        {
            get
            {
                Call result;
                Calls.TryGetValue(idx, out result);
                return result;
            }
        }
        /// <summary>
        /// The latest stored snapshot of the call, or null if the call is unknown or no state has
        /// been built yet.
        /// </summary>
        public CallStateSnapshot GetCallState(int callid)
        {
            return GetCall(callid)?.TheState;
        }

        public Call GetCall(int id)
        {
            if (!Calls.TryGetValue(id, out Call result))
                return null;
            return result;
        }
        
        /// <summary>
        /// Adds a connection: creates its Call the first time the call ID is seen, lets the Call
        /// rebuild and publish its state, records the connection hash against the call ID, and adds
        /// the connection to its on-behalf DN's set. A connection without a DN is ignored, and any
        /// exception thrown inside is swallowed.
        /// </summary>
        public void Insert(ActiveConnection a)
        {
            try
            {
                if (a != null && a.DN != null)
                {
                    lock (Calls)
                    {
                        // The snapshot hash identifies the connection in both lookup maps, and
                        // GetActiveConnectionHash matches connections the same way.
                        var hash = ((IOMSnapshot)a).GetHashCode();

                        var callid = a.CallID;
                        if (!Calls.TryGetValue(callid, out Call theCall))
                        {
                            Calls[callid] = theCall = new Call(callid, this);
                        }

                        theCall.Insert(a);

                        // A later event for the same connection overwrites this entry with the
                        // same call ID.
                        activeconnectionsMap[hash] = callid;

                        var behalfof = a.OnBehalfOf;
                        if (behalfof != null)
                        {
                            try
                            {
                                var behalfofhash = ((IOMSnapshot)behalfof).GetHashCode();
                                // The set is created on the first connection for that DN;
                                // HashSet.Add ignores a hash that is already present.
                                if (!onBehalfConnectionMap.TryGetValue(behalfofhash, out HashSet<int> conset))
                                    onBehalfConnectionMap[behalfofhash] = conset = new HashSet<int>();

                                conset.Add(hash);
                            }
                            finally
                            {
                                // Keeps the on-behalf DN object reachable until its hash has been
                                // taken and stored.
                                GC.KeepAlive(behalfof);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Does the same bookkeeping as Insert but goes through Call.Update. It has no DN check and
        /// no catch, so an exception reaches the caller.
        /// </summary>
        public void Update(ActiveConnection a)
        {
            if (a != null)
            {

                lock (Calls)
                {
                    var hash = ((IOMSnapshot)a).GetHashCode();

                    var callid = a.CallID;
                    if (!Calls.TryGetValue(callid, out Call theCall))
                    {
                        Calls[callid] = theCall = new Call(callid, this);
                    }

                    theCall.Update(a);

                    activeconnectionsMap[hash] = callid;

                    var behalfof = a.OnBehalfOf;
                    if (behalfof != null)
                    {
                        try
                        {
                            var behalfofhash = ((IOMSnapshot)behalfof).GetHashCode();
                            if (!onBehalfConnectionMap.TryGetValue(behalfofhash, out HashSet<int> conset))
                                onBehalfConnectionMap[behalfofhash] = conset = new HashSet<int>();

                            conset.Add(hash);
                        }
                        finally
                        {
                            GC.KeepAlive(behalfof);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a connection from its Call, which may take the call out of the map and raise
        /// Removed, then drops its hash entry and on-behalf entry. For an unknown call ID a fresh
        /// Call is added; its Delete finds all sets empty, removes it again and raises Removed with
        /// a null snapshot.
        /// </summary>
        public void Delete(ActiveConnection a)
        {
            if (a != null)
            {

                lock (Calls)
                {
                    var hash = ((IOMSnapshot)a).GetHashCode();

                    var callid = a.CallID;
                    if (!Calls.TryGetValue(callid, out Call theCall))
                    {
                        Calls[callid] = theCall =new Call(callid, this);
                    }


                    theCall.Delete(a);

                    // Removes the same hash computed above into hash.
                    activeconnectionsMap.Remove(((IOMSnapshot)a).GetHashCode());

                    var behalfof = a.OnBehalfOf;
                    if (behalfof != null)
                    {
                        try
                        {
                            var behalfofhash = ((IOMSnapshot)behalfof).GetHashCode();
                            if (onBehalfConnectionMap.TryGetValue(behalfofhash, out HashSet<int> conmap))
                            {
                                // Only the hash is removed from the set; an empty set stays under
                                // its key.
                                conmap.Remove(hash);
                            }
                        }
                        finally
                        {
                            GC.KeepAlive(behalfof);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all calls with the phone system's current connections. Each call's connections
        /// are inserted in ascending ID order, and that order decides which leg's times end up in
        /// startedAt and answeredAt. Updated fires for every insert, and Reloaded fires once at the
        /// end, outside the lock. The two lookup dictionaries are not cleared here; the inserts
        /// overwrite their entries.
        /// </summary>
        public void Reload()
        {
            lock (Calls)
            {
                var activeconnections = PhoneSystem.CoreRoot.GetActiveConnectionsByCallID();

                // Calls is cleared without raising Removed for the calls that disappear.
                Calls.Clear();

                foreach (var pair in activeconnections)
                {
                    foreach (var ac in pair.Value.OrderBy(x => x.ID))
                    {
                        // Insert locks Calls again; Monitor locks are re-entrant on the same
                        // thread, so this does not block.
                        Insert(ac);
                    }
                }
            }

            try
            {
                Reloaded?.Invoke();
            }
            catch (Exception e)
            {
                // A failing Reloaded handler is logged, so Reload itself completes normally.
                PhoneSystem.Logger.Error("Reload handler failed on call storage\n{0}", e);
            }
        }

        /// <summary>
        /// Looks up a leg by call ID and leg ID; the result is null if either ID is null or
        /// unknown.
        /// </summary>
        public ActiveConnection GetActiveConnection(int? callid, int? legid)
        {
            if (callid == null || legid == null)
                return null;
            lock (Calls)
            {
                if (!Calls.TryGetValue(callid.Value, out Call thecall))
                    return null;
                return thecall.GetActiveConnection(legid.Value);
            }
        }

        /// <summary>
        /// Resolves a snapshot hash through activeconnectionsMap, then scans that call's legs for a
        /// connection with the same hash. The result is null when either step finds nothing.
        /// </summary>
        public ActiveConnection GetActiveConnection(int hashcode)
        {
            lock (Calls)
            {
                if (activeconnectionsMap.TryGetValue(hashcode, out int callid))
                {
                    if (!Calls.TryGetValue(callid, out Call thecall))
                        return null;
                
                    return thecall.GetActiveConnectionHash(hashcode);
                }
            }
            
            return null;
        }
        /// <summary>
        /// Returns the connections currently acting on behalf of the DN with this snapshot hash,
        /// and drops hashes that no longer resolve to a connection. An unknown DN gives an empty
        /// array.
        /// </summary>
        public ActiveConnection[] GetOnBehalfConnections(int dnhash)
        {
            lock (Calls)
            {
                if (onBehalfConnectionMap.TryGetValue(dnhash, out HashSet<int> conset))
                    return conset?.Select(x => GetActiveConnection(x)).Where(x => x != null).ToArray() ?? new ActiveConnection[0];
            }

            return new ActiveConnection[0];
        }
        /// <summary>
        /// One call's legs, keyed by leg ID (CallConnectionID), plus three sets that classify them
        /// as barge-in, ringing or talking, and the call's start and answer times. Each Insert,
        /// Update or Delete refreshes the sets first and then rebuilds the snapshot through
        /// UpdateCallState.
        /// </summary>
        public class Call
        {
            private int callid;
            /// <summary>
            /// startedAt and answeredAt persist across events and are copied into every new
            /// snapshot.
            /// </summary>
            private DateTime? startedAt;
            private DateTime? answeredAt;
            private CallStateSnapshot thestate;
            OMCallCollector callStorage;
            /// <summary>
            /// A leg can sit in more than one of these sets: Insert only adds, Update removes a leg
            /// from routing only when it connects, and only Delete removes a leg from all three.
            /// </summary>
            HashSet<int> bargedin = new HashSet<int>();
            HashSet<int> talking = new HashSet<int>();
            HashSet<int> routing = new HashSet<int>();

            /// <summary>
            /// Assigning null keeps the previous snapshot. Updated is raised whenever a snapshot is
            /// held after the assignment, so a rebuild that yields no state announces the last one
            /// again. Handlers are called one by one from the invocation list, and each failure is
            /// logged so the remaining handlers still run.
            /// </summary>
            public CallStateSnapshot TheState
            {
                get
                {
                    lock (this) { return thestate; }
                }
                private set
                {
                    CallStateSnapshot theChange = null;
                    lock (this)
                    {
                        // value ?? thestate keeps the old snapshot when the rebuild returned null.
                        theChange = thestate = value ?? thestate;
                    }

                    if (theChange != null)
                    {
                        // do it outside of any lock
                        foreach (var u in callStorage?.Updated?.GetInvocationList().Cast<UpdatedHandler>() ?? new UpdatedHandler[0])
                        {
                            try
                            {
                                u?.Invoke(callid, theChange);
                            }
                            catch (Exception e)
                            {
                                PhoneSystem.Logger.Error($"Updated event on {u}.{u?.Target} has failed with exception:\n{e}");
                            }
                        }
                    }

                }
            }

            /// <summary>
            /// owner gives the Call access to the collector's events and to its Calls map, which
            /// Delete uses to remove the call.
            /// </summary>
            internal Call(int id, OMCallCollector owner)
            {
                callid = id;
                callStorage = owner;
            }
            /// <summary>
            /// Latest fields for each leg ID. A leg stays here until it is deleted, whichever sets
            /// it is in.
            /// </summary>
            ConcurrentDictionary<int, ActiveConnectionFields> allparticipants = new ConcurrentDictionary<int, ActiveConnectionFields>();

            /// <summary>
            /// A Dialing leg sets the start time and clears the answer time. A Connected leg, or
            /// any leg when no start time is known yet, sets both to its last status change. For
            /// example, inserting a Connected leg at time t1 and then a Dialing leg at t2 leaves
            /// startedAt = t2 and answeredAt = null.
            /// </summary>
            public void Insert(ActiveConnection a)
            {
                if (a.Status == ConnectionStatus.Dialing)
                {
                    startedAt = a.LastChangeStatus;
                    answeredAt = null;
                }
                else if (a.Status == ConnectionStatus.Connected || !startedAt.HasValue)
                {
                    startedAt = a.LastChangeStatus;
                    answeredAt = a.LastChangeStatus;
                }

                allparticipants[a.CallConnectionID] = new ActiveConnectionFields(a);
                // Barge-in is tested first, so a barge-in leg never enters the routing or talking
                // set here. A status other than Ringing, Connected or Dialing puts the leg in no
                // set.
                if (a.ExternalParty == "cm_barge_in")
                {
                    bargedin.Add(a.CallConnectionID);
                }
                else if (a.Status == ConnectionStatus.Ringing)
                {
                    routing.Add(a.CallConnectionID);
                }
                else if (a.Status == ConnectionStatus.Connected || a.Status == ConnectionStatus.Dialing)
                {
                    talking.Add(a.CallConnectionID);
                }

                TheState = UpdateCallState();
            }

            /// <summary>
            /// The answer time is recorded once: the first time a leg becomes Connected, coming
            /// from Dialing or from being unseen, while no answer time exists. When that change
            /// leaves this leg as the only talking one, the rebuild is skipped and no Updated fires
            /// until a later event.
            /// </summary>
            public void Update(ActiveConnection a)
            {
                if (!allparticipants.TryGetValue(a.CallConnectionID, out ActiveConnectionFields previous))
                    previous = null;

                if (!answeredAt.HasValue && (previous == null || previous.ac.Status == ConnectionStatus.Dialing)
                    && a.Status == ConnectionStatus.Connected)
                {
                    answeredAt = a.LastChangeStatus;
                }

                // The stored fields are replaced before the sets change, so UpdateCallState always
                // sees the newest connection.
                allparticipants[a.CallConnectionID] = new ActiveConnectionFields(a);
                if (a.ExternalParty == "cm_barge_in")
                {
                    bargedin.Add(a.CallConnectionID);
                }
                else if (a.Status == ConnectionStatus.Ringing)
                {
                    routing.Add(a.CallConnectionID);
                }
                else if (a.Status == ConnectionStatus.Connected || a.Status == ConnectionStatus.Dialing)
                {
                    // An answering leg leaves the ringing set, which is how a call moves from
                    // Routing or Rerouting towards Talking.
                    routing.Remove(a.CallConnectionID);
                    talking.Add(a.CallConnectionID);
                }

                // workaround for transfer race
                // when external party first answer the transferred call and two parties of interest become dialing
                // then the the IsInbound attribute of one of the connection is lost returning two outbound connection
                // only later on the another update bringingback is inbound attribute
                // this UP attempts to hold this build state notification to avoid sending out false two outbound connection
                // until the other update with is inbound could arrive
                if (previous != null && talking.Count == 1 && talking.Contains(a.CallConnectionID) &&
                    previous.ac.Status==ConnectionStatus.Dialing && a.Status == ConnectionStatus.Connected)
                    return;

                // do it outside of any lock
                TheState = UpdateCallState();
            }

            /// <summary>
            /// Removes the leg from every set and from allparticipants. If no barge-in, ringing or
            /// talking leg remains, the call leaves the collector's map and Removed gets the last
            /// stored snapshot; otherwise the state is rebuilt and published. Legs stored only in
            /// allparticipants do not keep the call alive.
            /// </summary>
            public void Delete(ActiveConnection a)
            {
                bargedin.Remove(a.CallConnectionID);
                talking.Remove(a.CallConnectionID);
                routing.Remove(a.CallConnectionID);

                allparticipants.TryRemove(a.CallConnectionID, out ActiveConnectionFields _);

                if (bargedin.Count == 0 && talking.Count == 0 && routing.Count == 0)
                {
                    // the call has hanged up
                    if (callStorage.Calls.TryRemove(a.CallID, out Call tmp))
                    {
                        // do it outside of any lock
                        foreach (var r in callStorage?.Removed?.GetInvocationList().Cast<RemovedHandler>() ?? new RemovedHandler[0])
                        {
                            try
                            {
                                // TheState is read after the removal, so handlers get the snapshot
                                // from before this leg went away.
                                r?.Invoke(a.CallID, tmp?.TheState);
                            }
                            catch (Exception e)
                            {
                                // A failing Removed handler is logged and the remaining handlers
                                // still run.
                                PhoneSystem.Logger.Error($"Removed event on {r}.{r?.Target} has failed with exception:\n{e}");
                            }
                        }
                    }
                }
                else
                {
                    // do it outside of any lock
                    TheState = UpdateCallState();
                }
            }

            /// <summary>
            /// Builds a new snapshot from the current sets. The lowest remaining talking leg
            /// becomes Owner, the ringing legs become RoutingTo, the other talking legs become
            /// TalkTo, and a ReferredBy shared by all referred ringing legs names the Transferror.
            /// State is then chosen from the set counts. With no talking leg, an unhandled shape or
            /// any exception, the result is null.
            /// </summary>
            private CallStateSnapshot UpdateCallState()
            {
                var res = new CallStateSnapshot(callid);

                // The times are copied before the try block, but a snapshot that ends Unknown is
                // discarded anyway.
                res.StartedAt = startedAt;
                res.AnsweredAt = answeredAt;

                try
                {
                    var talking_list = this.talking_list();


                    if (talking_list.Count > 0)
                    {
                        res.Owner = allparticipants[talking_list[0]];
                        // Only ringing legs that still have stored fields are included.
                        res.RoutingTo = routing.Where(x => allparticipants.ContainsKey(x))
                            .OrderBy(x => x)
                            .Select(x => allparticipants[x])
                            .ToList();

                        // A ReferredBy of zero means the leg was not referred. The remaining
                        // values must all agree: ringing legs referred by [5,5] make leg 5 the
                        // Transferror, while [5,7] leave it null.
                        var xfers = res.RoutingTo.Where(x => x.ac.ReferredBy != 0)
                                .Select(x => x.ac.ReferredBy);
                        if (xfers.Any())
                        {
                            var xfer = xfers.First();
                            if (xfers.All(x => x == xfer))
                            {
                                if (allparticipants.TryGetValue(xfer, out ActiveConnectionFields transferedby))
                                {
                                    res.Transferror = transferedby;
                                }
                                else
                                    res.Transferror = null;
                            }
                        }

                        // Skip(1) drops the owner, which talking_list puts first as the lowest leg
                        // ID.
                        res.TalkTo = talking_list.Skip(1)
                            .Where(x => allparticipants.ContainsKey(x))
                            .OrderBy(x => x)
                            .Select(x => allparticipants[x])
                            .ToList();

                        res.Bargein = bargedin.Where(x => allparticipants.ContainsKey(x))
                            .OrderBy(x => x)
                            .Select(x => allparticipants[x])
                            .ToList();

                        // Participants combines DN IDs and on-behalf hashes; zero, meaning no DN
                        // or no on-behalf DN, is removed afterwards.
                        res.Participants = new HashSet<int>(allparticipants.Select(x => x.Value.dnhash));
                        res.Participants.UnionWith(new HashSet<int>(allparticipants.Select(x => x.Value.onbehalf)));
                        res.Participants.Remove(0);

                        // A lone talking leg is Initiating while it dials, and Routing once
                        // something rings. A lone leg that is not dialing, with legs ringing,
                        // makes the call Rerouting. For example, a Dialing owner with one ringing
                        // leg gives Routing, and a Connected owner with one ringing leg gives
                        // Rerouting.
                        if (talking_list.Count == 1 && (routing.Count > 0 || res.Owner.ac.Status == ConnectionStatus.Dialing))
                        {
                            if (res.Owner.ac.Status == ConnectionStatus.Dialing)
                            {
                                res.State = CallStateSnapshot.CallState.Initiating;
                                res.Destination = res.Owner.ac.ExternalParty;
                            }
                            else
                            {
                                res.State = CallStateSnapshot.CallState.Rerouting;
                            }

                            if (routing.Count > 0 && res.State == CallStateSnapshot.CallState.Initiating)
                                res.State = CallStateSnapshot.CallState.Routing;
                        }
                        else if (talking.Count > 1)
                        {
                            // This branch tests the raw talking set, which can be larger than
                            // talking_list. No ringing leg means Talking; ringing legs with a
                            // Transferror mean Transferring. Otherwise a non-dialing owner becomes
                            // Rerouting only if the previous snapshot was Talking or Rerouting,
                            // and any other case stays Unknown.
                            if (routing.Count == 0)
                                res.State = CallStateSnapshot.CallState.Talking;
                            else if (res.Transferror != null)
                                res.State = CallStateSnapshot.CallState.Transferring;
                            else if (res.Owner.ac.Status != ConnectionStatus.Dialing)
                            {
                                switch (thestate?.State)
                                {
                                    case CallStateSnapshot.CallState.Talking:
                                        res.State = CallStateSnapshot.CallState.Rerouting;
                                        break;
                                    case CallStateSnapshot.CallState.Rerouting:
                                        res.State = CallStateSnapshot.CallState.Rerouting;
                                        break;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception during the rebuild makes the state Unknown, so no partial
                    // snapshot is published.
                    res.State = CallStateSnapshot.CallState.Unknown;
                }


                if (res.State == CallStateSnapshot.CallState.Unknown)
                    return null;

                return res;
            }

            /// <summary>
            /// Returns the talking leg IDs in sorted order, minus legs with no stored fields and
            /// minus any talking leg that another talking leg names as ReferredBy. For example,
            /// talking legs {3,8} where leg 8 has ReferredBy 3 give [8].
            /// </summary>
            private List<int> talking_list()
            {
                var result = talking.OrderBy(x => x).ToList();

                // The loop runs over the original set while removing from the copy, so removals do
                // not disturb the enumeration.
                foreach (var pcid in talking)
                {
                    if (!allparticipants.TryGetValue(pcid, out ActiveConnectionFields pcinfo))
                        result.Remove(pcid);
                    else if (talking.Contains(pcinfo.ac.ReferredBy))
                        result.Remove(pcinfo.ac.ReferredBy);
                }
                return result;
            }

            /// <summary>
            /// Human-readable one-line summary of the current snapshot, such as who dials or talks
            /// to whom; it returns an empty string when there is no snapshot.
            /// </summary>
            public override string ToString()
            {
                var s = TheState;
                // Outside the Initiating to Rerouting range only Unknown remains, which a stored
                // snapshot does not carry.
                if (s == null || s.State < CallStateSnapshot.CallState.Initiating || s.State > CallStateSnapshot.CallState.Rerouting)
                    return "";

                StringBuilder sb = new StringBuilder(1024);

                sb.AppendFormat("Call({0}): {1}", callid, CallStateSnapshot.ToCallerStr(s.Owner));
                if (s.State == CallStateSnapshot.CallState.Initiating)
                {
                    sb.AppendFormat(" dialing to '{0}'", s.Destination);
                }
                else if (s.State == CallStateSnapshot.CallState.Routing)
                {
                    sb.AppendFormat(" dialing to '{0}': waiting for anser from {1}", s.Destination, CallStateSnapshot.ToCallerStr(s.RoutingTo));
                }
                else if (s.State == CallStateSnapshot.CallState.Talking)
                {
                    sb.AppendFormat(" is talking to {0}", CallStateSnapshot.ToCallerStr(s.TalkTo));
                }
                else if (s.State == CallStateSnapshot.CallState.Transferring)
                {
                    // A reference comparison: the owner is the transferror only when both point to
                    // the same stored fields object.
                    if (s.Transferror == s.Owner)
                    {
                        sb.AppendFormat(" is transfering {0} to ({1})", CallStateSnapshot.ToCallerStr(s.TalkTo), CallStateSnapshot.ToCallerStr(s.RoutingTo));
                    }
                    else
                    {
                        sb.AppendFormat("  is waiting until {0} is transfering call to ({1})", CallStateSnapshot.ToCallerStr(s.TalkTo), CallStateSnapshot.ToCallerStr(s.RoutingTo));
                    }
                }
                else if (s.State == CallStateSnapshot.CallState.Rerouting)
                {
                    // TalkTo is empty when a lone talking leg is being rerouted.
                    if (s.TalkTo.Count > 0)
                    {
                        sb.AppendFormat(" is connected with {0} - Active Routes:", CallStateSnapshot.ToCallerStr(s.TalkTo));
                    }
                    else
                    {
                        sb.Append(" is rerouted to ");
                    }
                    sb.AppendFormat("({0})", CallStateSnapshot.ToCallerStr(s.RoutingTo));
                }
                // Barge-in legs are appended to whatever state text was produced.
                if (s.Bargein != null && s.Bargein.Count > 0)
                {
                    sb.AppendFormat(" and {0} is monitoring the call",CallStateSnapshot.ToCallerStr(s.Bargein));
                }

                return sb.ToString();
            }

            /// <summary>
            /// Returns the stored connection for a leg ID, or null for an unknown leg.
            /// </summary>
            internal ActiveConnection GetActiveConnection(int legid)
            {
                lock (this)
                {
                    return allparticipants.TryGetValue(legid, out ActiveConnectionFields fields) ? fields.ac : null;
                }
            }

            /// <summary>
            /// Scans the legs one by one, comparing snapshot hashes; if two legs share a hash, the
            /// first one found wins.
            /// </summary>
            internal ActiveConnection GetActiveConnectionHash(int hashcode)
            {
                lock (this)
                {
                    return allparticipants.Values.FirstOrDefault(x => hashcode == ((IOMSnapshot)x.ac).GetHashCode())?.ac;
                }
            }
        }
    }
}
