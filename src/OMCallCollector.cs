/*
 * Groups connection legs into calls keyed by call id and rebuilds a call's state snapshot whenever
 * a leg is inserted, updated or deleted, then announces it through Updated, Removed and Reloaded.
 * OMCallCollector owns the call table and two side indexes: connection hash to call id, and
 * on-behalf DN hash to connection hashes. All of these change under a lock on the call table. Each
 * Call sorts its legs into barge-in, talking and ringing sets and derives a CallStateSnapshot from
 * them. The snapshot's GetConnectionState then builds one leg's view: its local state, the party
 * it sees, names and allowed actions.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using static SOLLAVEX.Configuration.PhoneSystem;

using ActiveConnection = SOLLAVEX.Configuration.Interop.Wconnection;
using DN = SOLLAVEX.Configuration.Interop.Wdn;
using CallStateSnapshot = SOLLAVEX.Configuration.OMCallCollector.CallStateSnapshot;
using ConnectionState = SOLLAVEX.Configuration.OMCallCollector.CallStateSnapshot.ConnectionState;
using ActiveConnectionFields = SOLLAVEX.Configuration.OMCallCollector.ActiveConnectionFields;
using LocalConnectionState = SOLLAVEX.Configuration.OMCallCollector.LocalConnectionState;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    /// <summary>
    /// Every leg change must go through Insert, Update and Delete so the call table and both side
    /// indexes stay in step. Those methods, Reload, AddCallMonitor and the lookups all lock the
    /// Calls dictionary. Events raised from Insert, Update and Delete, and the Removed events of
    /// Reload, therefore run while that lock is held.
    /// </summary>
    public class OMCallCollector
    {
        /// <summary>
        /// Keyed by CallID. Although it is a concurrent dictionary, it also serves as the lock
        /// object for the two plain dictionaries below and for the calls' leg sets.
        /// </summary>
        private readonly ConcurrentDictionary<int, Call> Calls = new();

        /// <summary>
        /// Lets GetActiveConnection(int) find a leg from its hash alone; Insert and Update
        /// overwrite the entry and Delete removes it.
        /// </summary>
        private readonly Dictionary<int, int> activeconnectionsMap = new();  //map ActiveConnection.GetHashCode() -> ActiveConnection.CallID
        /// <summary>
        /// Delete only removes the hash from its set, so a DN's set stays in the map once emptied,
        /// and GetOnBehalfConnections then returns an empty array for that DN.
        /// </summary>
        private readonly Dictionary<int, HashSet<int>> onBehalfConnectionMap = new();  //map DN.GetHashCode() -> {ActiveConnection.GetHashCode() }

        public OMCallCollector()
        {
        }

        /// <summary>
        /// Updated fires from Call.TheState each time a snapshot is stored, Removed when a call
        /// loses its last leg or is cleared by Reload, and Reloaded once after a Reload finishes.
        /// </summary>
        public event UpdatedHandler Updated;
        public event RemovedHandler Removed;
        public event ReloadedHandler Reloaded;

        /// <summary>
        /// Replays the current snapshot of every call to the new Updated handler, then subscribes
        /// both handlers. Both steps run under the Calls lock, and the collector's Insert, Update
        /// and Delete publish snapshots under that same lock. The subscriber therefore misses no
        /// update and gets none before its initial replay.
        /// </summary>
        public void AddCallMonitor(UpdatedHandler UpdateCallHandler, RemovedHandler RemoveCallHandler)
        { 
            lock (Calls)
            {
                // OfType drops calls whose snapshot is still null, that is, calls whose legs have
                // not yet given a known state.
                foreach (var x in Calls.Select(x => x.Value.TheState).OfType<CallStateSnapshot>())
                    UpdateCallHandler(x.ID, x); //send the entire list so that clients can build up the current state

                Updated += UpdateCallHandler;
                Removed += RemoveCallHandler;
            }
        }
        /// <summary>
        /// Runs without the Calls lock; removing a handler that was never added leaves the events
        /// unchanged.
        /// </summary>
        public void RemoveCallMonitor(UpdatedHandler UpdateCallHandler, RemovedHandler RemoveCallHandler)
        {
            Updated -= UpdateCallHandler;
            Removed -= RemoveCallHandler;
        }

        /// <summary>
        /// Copies the values, so the array does not follow later inserts or removals.
        /// </summary>
        public Call[] AllCalls => Calls.Values.ToArray();
        public int CallCount => Calls.Count;

        /// <summary>
        /// Same lookup as GetCall, but visible only inside this assembly.
        /// </summary>
        internal Call this[int idx]
        {
            get
            {
                if (Calls.TryGetValue(idx, out Call ac))
                    return ac;
                return null;
            }
        }

        /// <summary>
        /// Null both for an unknown call id and for a call whose state has not been derived yet.
        /// </summary>
        public CallStateSnapshot GetCallState(int callid) => GetCall(callid)?.TheState;

        /// <summary>Access to the call storage object for a given call id</summary>
        /// <returns>call object or null</returns>
        public Call GetCall(int id)
        {
            if(!Calls.TryGetValue(id, out Call ret))
                return null;
            return ret;
        }


        /// <summary>Insert connection into calls</summary>
        public void Insert(ActiveConnection a)
        {
            // Any exception from the leg or its DN is swallowed, so a failing leg is simply not
            // tracked and Reload carries on with the next one.
            try
            {
                // Legs without a DN are ignored here, while Update and Delete accept them.
                if (a is { DN: { } })
                {
                    lock (Calls)
                    {
                        // The connection hash keys the side indexes; the call id keys the call
                        // table.
                        var id = a.GetHashCode();
                        var idx = a.CallID;
                        // The first leg seen for a call id creates the Call, which raises Updated
                        // for it as soon as a known state can be derived.
                        if (!Calls.TryGetValue(idx, out Call m))
                            Calls[idx] = m = new Call(idx, this);
                        m.Insert(a);
                        // Overwriting keeps the entry valid when the same connection is inserted
                        // again.
                        activeconnectionsMap[id] = idx;

                        // Only legs carrying an OnBehalfOf DN are indexed under that DN's hash, so
                        // that GetOnBehalfConnections can list them.
                        var onbehalf = a.OnBehalfOf;
                        if (onbehalf is { })
                        {
                            var onbehalfid = onbehalf.GetHashCode();
                            try
                            {
                                if (!onBehalfConnectionMap.TryGetValue(onbehalfid, out var ids))
                                    onBehalfConnectionMap[onbehalfid] = ids = new HashSet<int>();
                                ids.Add(id);
                            }
                            finally
                            {
                                // Keeps the OnBehalfOf object reachable until its hash has been
                                // taken and the set updated.
                                GC.KeepAlive(onbehalf);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>Update connection into calls</summary>
        public void Update(ActiveConnection a)
        {
            // Does the same bookkeeping as Insert, but has no DN check and no exception guard, so
            // an exception thrown by the leg reaches the caller.
            if (a is { })
            {
                lock (Calls)
                {
                    var id = a.GetHashCode();
                    var idx = a.CallID;
                    // An update for an unseen call id creates the call, so a leg reported first
                    // through Update is still tracked.
                    if (!Calls.TryGetValue(idx, out Call m))
                        Calls[idx] = m = new Call(idx, this);
                    m.Update(a);
                    activeconnectionsMap[id] = idx;

                    var onbehalf = a.OnBehalfOf;
                    if (onbehalf is { })
                    {
                        var onbehalfid = onbehalf.GetHashCode();
                        try
                        {
                            if (!onBehalfConnectionMap.TryGetValue(onbehalfid, out var ids))
                                onBehalfConnectionMap[onbehalfid] = ids = new HashSet<int>();
                            ids.Add(id);

                        }
                        finally
                        {
                            GC.KeepAlive(onbehalf);
                        }
                    }

                }
            }
        }

        /// <summary>Delete connection reference from call</summary>
        public void Delete(ActiveConnection a)
        {
            // Removes the leg from its call and from both indexes; the Call itself decides whether
            // the call has ended.
            if( a is { })
            {
                lock (Calls)
                {
                    var id = a.GetHashCode();
                    var idx = a.CallID;
                    // For an unknown call id a fresh Call is created here. Deleting from it finds
                    // all its leg sets empty, so it is removed again at once and Removed fires
                    // with a null snapshot.
                    if (!Calls.TryGetValue(idx, out Call m))
                        Calls[idx] = m = new Call(idx, this);
                    m.Delete(a);
                    activeconnectionsMap.Remove(a.GetHashCode());

                    var onbehalf = a.OnBehalfOf;
                    if (onbehalf is { })
                    {
                        var onbehalfid = onbehalf.GetHashCode();
                        try
                        {
                            if (onBehalfConnectionMap.TryGetValue(onbehalfid, out var ids))
                                ids.Remove(id);
                        }
                        finally
                        {
                            GC.KeepAlive(onbehalf);
                        }
                    }
                }
            }
        }

        /// <summary>Clear and reload all calls</summary>
        public void Reload()
        {
            // The lock is held across the clear and the refill, so no leg change is applied
            // between the Removed notifications and the rebuild.
            lock (Calls)
            {
                //clear all calls
                foreach (var rem in Calls)
                {
                    // Every subscriber hears Removed for every current call. Each handler runs in
                    // its own try, so one failing handler stops neither the others nor the reload.
                    foreach (var remhnd in Removed?.GetInvocationList()?.Cast<RemovedHandler>() ?? Array.Empty<RemovedHandler>())
                    {
                        try
                        {
                            remhnd?.Invoke(rem.Key, rem.Value?.TheState);
                        }
                        catch (Exception e)
                        {
                            Logger.Error($"Removed event on {remhnd}.{remhnd?.Target} has failed with exception:\n{e}");
                        }
                    }
                }
                // Only the call table is cleared; the side indexes keep their entries, and Insert
                // overwrites or extends them during the refill.
                Calls.Clear();

                //reload
                foreach (var c in SOLLAVEX.Configuration.Interop.WbaseT<Wconnection>.All
                    .OfType<ActiveConnection>()
                    .OrderBy(x => x.ID))
                {
                    // Connections are re-added in ascending ID order. The last dialing or
                    // connected leg inserted for a call sets its start time in Call.Insert, so
                    // this order decides which leg's time is kept.
                    Insert(c);
                }
            }
            try
            {
                // Raised after the lock is released; a failing handler is logged and its exception
                // does not propagate.
                Reloaded?.Invoke();
            }
            catch (Exception e)
            {
                Logger.Error("Reload handler failed on call storage\n{0}", e);
            }
        }

        /// <summary>
        /// Finds a leg by call id and leg id (CallConnectionID); if either id is missing the result
        /// is null.
        /// </summary>
        public ActiveConnection GetActiveConnection(int? callid, int? legid)
        {
            if (callid == null || legid == null)
                return null;
            lock (Calls)
                if (Calls.TryGetValue(callid.Value, out Call m))
                    return m.GetActiveConnection(legid.Value);
            return null;
        }

        /// <summary>
        /// Resolves a connection from its hash in two steps: the hash index gives the call id, then
        /// the call scans its legs for a matching hash. Returns null if the hash is not indexed or
        /// its call is gone.
        /// </summary>
        public ActiveConnection GetActiveConnection(int hashcode)
        {
            lock (Calls)
            {
                if (activeconnectionsMap.TryGetValue(hashcode, out int callid))
                {
                    if (!Calls.TryGetValue(callid, out Call m))
                        return null;
                    return m.GetActiveConnectionHash(hashcode);
                }
            }
            return null;
        }

        /// <summary>
        /// separate list for tracking active connections for DNs with OnBehalfOf connections (ExternalLines, SpecialMenus)
        /// </summary>
        public ActiveConnection[] GetOnBehalfConnections(int dnhash)
        {
            // Answers from the on-behalf index that Insert, Update and Delete maintain.
            lock (Calls)
            {
                if (onBehalfConnectionMap.TryGetValue(dnhash, out var ids))
                {
                    // Each stored hash is resolved again, and hashes whose leg has left its call
                    // resolve to null and are dropped by OfType. The nested lock on Calls is
                    // re-entered by the same thread.
                    return ids?.Select(x => GetActiveConnection(x))?.OfType<ActiveConnection>()?.ToArray() ?? Array.Empty<ActiveConnection>();
                }
            }
            return Array.Empty<ActiveConnection>();
        }

        /// <summary>
        /// Built on each insert or update of a leg. The DN-related values are read once in the
        /// constructor, while the leg itself is kept by reference in ac.
        /// </summary>
        public class ActiveConnectionFields
        {
            public ActiveConnectionFields(ActiveConnection acdata)
            {
                ac = acdata;
                // dn briefly holds the OnBehalfOf DN so its hash can be taken. A value of 0 marks
                // a leg without one, and the snapshot's participant set drops that 0.
                dn = ac.OnBehalfOf;
                if (dn is { })
                    onbehalf = dn.GetHashCode();
                else
                    onbehalf = 0;
                // From here on dn is the leg's own DN. dnhash stores that DN's ID, not its hash,
                // and is 0 when the DN is null.
                dn = ac.DN;
                dnhash = dn?.ID ?? 0;
                partyDN = ac.InternalParty;
                partyConnection = ac.GetPartyConnection(); //save a handle to party connection snapshot
                originatedByDN = ac.OriginatedBy; //save a handle to originator dn
            }

            public DN originatedByDN { get; private set; } //Originator DN (e.g. the DN that conference, queue, park, etc... originated this connection snapshot)
            public ActiveConnection partyConnection { get; private set; }
            public DN partyDN { get; private set; }
            public ActiveConnection ac { get; private set; }
            public DN dn { get; private set; }
            public int dnhash { get; private set; } //DN.ID of the connection owner
            public int onbehalf { get; private set; }

            public override string ToString()
            {
                // Lists every public property as name=value, one per line. Continuation lines of
                // multi-line values are indented by four spaces so nested objects stay readable.
                return string.Join("\n", typeof(ActiveConnectionFields).GetProperties().Select(x => $"{x.Name}={x.GetValue(this)}".Replace("\n", "\n    ")));
            }
        }
        /// <summary>
        /// Each value is a separate bit, but the code here only compares single values and never
        /// combines them.
        /// </summary>
        public enum DnType
        {
            None = 0,
            Extension = 1,
            Queue = 2,
            RingGroup = 4,
            IVR = 8,
            Fax = 0x10,
            Conference = 0x20,
            Parking = 0x40,
            ExternalLine = 0x80,
            SpecialMenu = 0x100,
        }

        /// <summary>
        /// Values are combined with bitwise or into ConnectionState.Capabilities. For example, a
        /// ringing leg whose originator is not a queue, ring group or parking gets Drop, Divert and
        /// Pickup: 0x01 | 0x02 | 0x08 = 0x0B. The same leg ringing from a queue gets 0x01 | 0x08 =
        /// 0x09.
        /// </summary>
        [Flags]
        public enum ConnectionCapabilities
        {
            CC_None = 0x00,
            CC_Drop = 0x01,
            CC_Divert = 0x02,
            CC_Transfer = 0x04,
            CC_Pickup = 0x08,
            CC_BargeIn = 0x10,
        }

        /// <summary>
        /// The state of one leg as shown to that leg's owner, as opposed to CallState, which
        /// describes the whole call.
        /// </summary>
        public enum LocalConnectionState
        {
            UnknownState = 0,
            Ringing,
            Dialing,
            Connected,
            WaitingForNewParty,
            TryingToTransfer,
        }

        /// <summary>
        /// Both Updated and Removed handlers receive the call id and a snapshot. For Removed it is
        /// the last stored snapshot, which is null if the call never reached a known state.
        /// </summary>
        public delegate void UpdatedHandler(int callid, CallStateSnapshot snapshot);
        public delegate void RemovedHandler(int callid, CallStateSnapshot snapshot);
        public delegate void ReloadedHandler();

        /// <summary>
        /// Immutable picture of a call, built by Call.UpdateCallState: the owner leg, its talk
        /// partners, the ringing legs, the barge-in legs and an optional transferror.
        /// GetConnectionState turns it into each leg's own view.
        /// </summary>
        public class CallStateSnapshot
        {
            public CallStateSnapshot(int id)
            {
                this.ID = id;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // The header names the call id; each property then follows on its own indented
                // line.
                sb.Append($"CallStateSnapshot.{ID}:");
                var properties = typeof(CallStateSnapshot).GetProperties();
                foreach (var prop in properties)
                {
                    sb.AppendLine();
                    sb.Append($"    {prop.Name}=");
                    // List properties such as TalkTo, RoutingTo and Bargein pass this test through
                    // interface covariance and print a count plus indexed items. Participants, a
                    // set of int, fails it because covariance does not cover value types, so it
                    // goes to the next branch.
                    if (prop.PropertyType.GetInterfaces().Any(x => typeof(IEnumerable<object>).IsAssignableFrom(x)))
                    {
                        var arr = ((IEnumerable<object>)prop.GetValue(this)) ?? Array.Empty<object>();
                        int count = arr.Count();
                        sb.Append($"[{count}]");
                        if (count > 0)
                        {
                            sb.Append("\n        ");
                            int i = 0;
                            // Items are numbered from zero, and line breaks inside an item are
                            // indented once for the item and once more for the property block.
                            sb.Append(string.Join("\n", arr.Select(x => $"[{i++}]={x}".Replace("\n","\n    "))).Replace("\n", "\n        "));
                        }

                    }
                    else if (prop.PropertyType.GetInterfaces().Any(x => typeof(IEnumerable<int>).IsAssignableFrom(x)))
                    {
                        // Prints int collections such as Participants on one line, for example
                        // [12,57].
                        sb.Append($"[{string.Join(",", ((IEnumerable<int>)prop.GetValue(this)) ?? Array.Empty<int>())}]");
                    }
                    else
                    {
                        // Strings and other single values land here; a null value prints as
                        // nothing.
                        sb.Append($"{prop.GetValue(this)}".Replace("\n", "\n        "));
                    }
                }
                return sb.ToString();
            }

            public int ID { get; }
            /// <summary>
            /// Chosen by UpdateCallState. Initiating: the only talking leg dials and nothing rings.
            /// Routing: legs ring for that dialing owner. Talking: two or more talking legs and
            /// nothing ringing. Transferring: ringing legs share one referring leg. Rerouting: legs
            /// ring while the owner is already answered.
            /// </summary>
            public enum CallState
            {
                Unknown = 0,
                Initiating,
                Routing, //while connection dialing at bridge target
                Talking, //once connection is answered
                Transferring,
                Rerouting,
            }
            public CallState State { get; init; }

            /// <summary>
            /// Type tests run in this order and the first match wins; a null DN or any other type
            /// gives None.
            /// </summary>
            public static DnType TypeOfDN(DN dn)
            {
                if (dn is Extension) return DnType.Extension;
                if (dn is RingGroup) return DnType.RingGroup;
                if (dn is FaxExtension) return DnType.Fax;
                if (dn is IVR) return DnType.IVR;
                if (dn is Queue) return DnType.Queue;
                if (dn is ParkExtension) return DnType.Parking;
                if (dn is ConferencePlaceExtension) return DnType.Conference;
                if (dn is ExternalLine) return DnType.ExternalLine;
                if (dn is SpecialMenu) return DnType.SpecialMenu;
                return DnType.None;
            }
            /// <summary>
            /// Only legs owned by an external line, a special menu or no DN expose their OnBehalfOf
            /// DN. For every other owner the view carries null.
            /// </summary>
            public static DN GetOnBehalfOf(ActiveConnection ac, DN owner)
            {
                return owner is ExternalLine or SpecialMenu or null ? ac.OnBehalfOf : null;
            }
            (DnType, DN, string, string) GetOriginatorPresentation(DN originatorDN)
            {
                // Returns the originator as (type, DN, number, name). Queues, ring groups and IVRs
                // also supply their Name. Any other DN, including null, gets TypeOfDN, its number
                // or an empty string, and an empty name. Callers use the type to withhold Divert
                // and the name inside display names.
                if (originatorDN is Queue queue)
                    return (DnType.Queue, queue, originatorDN.Number, queue.Name);
                else if (originatorDN is RingGroup ringgroup)
                    return (DnType.RingGroup, ringgroup, originatorDN.Number, ringgroup.Name);
                else if (originatorDN is IVR iVR)
                    return (DnType.IVR, iVR, originatorDN.Number, iVR.Name);
                else
                    return (TypeOfDN(originatorDN), originatorDN, originatorDN?.Number ?? "", "");
            }
            /// <summary>
            /// Builds the view of one leg, or returns null when that leg should get none. The leg
            /// must belong to this snapshot and have a DN. The answer then depends on the call
            /// State and on whether the leg is the owner, a talk partner, a ringing leg, a barge-in
            /// leg or the transferror.
            /// </summary>
            public ConnectionState GetConnectionState(ActiveConnection requestedac)
            {
                // thethiscon holds the requested leg's stored fields. otherparty holds that leg's
                // own DN and fills the Owner fields of the view, while otherpartyDN holds the
                // leg's internal party DN.
                var thethiscon = GetACFields(requestedac);
                if (thethiscon == null)
                    return null;
                var otherparty = thethiscon.dn;
                if (otherparty == null)
                    return null;

                //return NULL if we don't have to send anything
                var thisConnection = thethiscon.ac;
                DN otherpartyDN = thethiscon.partyDN;
                // The dialing owner of an Initiating call has no party yet. Its view shows the
                // dialed string (Destination) as the other party's caller id and offers only Drop.
                if (State == CallState.Initiating && thisConnection.Equals(Owner.ac))
                {
                    return new()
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
                        OwnerType = TypeOfDN(otherparty),
                        OwnerDn = otherparty.Number,
                        OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                        OwnerCallerId = GetCallerID(thisConnection, otherparty),
                        Capabilities = (int)ConnectionCapabilities.CC_Drop,
                        SLABreach = thisConnection["public_sla_breached"] == "1",
                        OwnerDeviceContact = thisConnection["devcontact"],
                        Recording = thisConnection["recordstate"] == "1",
                        OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                    };
                }
                // myparty holds the party connection's fields. It is found only if that connection
                // is itself a leg of this snapshot; otherwise it is null.
                var myparty = this.GetACFields(thethiscon.partyConnection);
                // The originator presentation comes from the DN that originated this leg, such as
                // a queue or ring group, and most views below use it.
                var originatorInfo = GetOriginatorPresentation(thethiscon.originatedByDN);
                // Barge-in legs are recognised by the external party string cm_barge_in and are
                // handled before any state-specific branch.
                if (this.Bargein.Count > 0 && thisConnection.ExternalParty == "cm_barge_in")
                {
                    // A barge-in leg that is missing from the Bargein list skips this block and is
                    // treated like any other leg.
                    var thebarge = this.Bargein.FirstOrDefault(x => thisConnection.Equals(x.ac));
                    if (thebarge is { dn: { } })
                    {
                        // Only ringing or connected barge-in legs get a view. The other party is
                        // shown as Barge In, followed by the monitored party's SIP display name
                        // and number when myparty is known. For example, display name Desk and
                        // number 101 give Barge In (Desk[101]).
                        if (thisConnection.Status is ConnectionStatus.Connected or ConnectionStatus.Ringing)
                        {
                            var thestatus = thisConnection.Status;
                            var startTime = (DateTime?)null;
                            LocalConnectionState state;
                            if (thestatus == ConnectionStatus.Ringing)
                                state = LocalConnectionState.Ringing;
                            else
                            {
                                state = LocalConnectionState.Connected;
                                startTime = thisConnection.LastChangeStatus;
                            }
                            return new()
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = state,
                                OriginatorType = DnType.None,
                                OriginatorDn = "",
                                OriginatorName = "",
                                OtherPartyType = DnType.None,
                                OtherPartyCallerId = "",
                                OtherPartyDisplayName = "Barge In"  + ((myparty == null) ? "" : $" ({myparty.ac?["sip_displayname"]}[{myparty.dn?.Number}])"),
                                OtherPartyDn = "",
                                IsIncoming = thethiscon.ac.IsInbound,
                                StartedAt = thisConnection.LastChangeStatus,
                                AnsweredAt = startTime,
                                OwnerType = TypeOfDN(otherparty),
                                OwnerDn = otherparty.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                                OwnerCallerId = GetCallerID(thisConnection, otherparty),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"] == "1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = thisConnection["recordstate"] == "1",
                                OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                            };
                        }
                        // A barge-in leg in any other status gets no view.
                        return null;
                    }
                }
                // Every later branch needs both the party's fields and its DN.
                if (myparty == null)
                    return null;

                //return information about the remote party
                if (otherpartyDN == null)
                    return null;
 
                // In Routing, the owner leg sees whom it is ringing, and each ringing leg sees the
                // caller.
                if (State == CallState.Routing)
                {
                    if (thisConnection.Equals(this.Owner.ac))
                    {
                        // With no ringing legs the owner gets no view.
                        if (this.RoutingTo.Count > 0)
                        {
                            //if the first connection is is a queue or a router, walk down the tree to find the source of this connection
                            ActiveConnectionFields othercon2 = null;
                            // A queue or ROUTER party is kept as it is. Otherwise the ringing legs
                            // whose party connection is this leg are scanned: a ring group wins at
                            // once, or else the last route point or group found replaces myparty.
                            if (!(myparty.dn is Queue) && myparty.dn?.Number != "ROUTER")
                            {
                                foreach (var x in this.RoutingTo.Where(x => x.ac.PartyConnectionID == thisConnection.ID))
                                {
                                    if (x.dn is RoutePoint or Group)
                                        othercon2 = x;
                                    else if (x.dn is RingGroup)
                                    {
                                        othercon2 = x;
                                        break;
                                    }
                                }
                            }
                            if (othercon2 != null)
                            {
                                myparty = othercon2;
                                otherpartyDN = myparty.dn;
                                // A ROUTER leg is shown through its route target's full snapshot,
                                // falling back to the ROUTER DN itself when there is no target.
                                if (myparty.dn?.Number == "ROUTER")
                                    otherpartyDN = myparty.ac.RouteTarget?.GetFullSnapshot() ?? myparty.dn;
                            }

                            // The owner is still dialing, so AnsweredAt stays null and only Drop
                            // is offered.
                            return new()
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = LocalConnectionState.Dialing,
                                OriginatorType = originatorInfo.Item1,
                                OriginatorDn = originatorInfo.Item3,
                                OriginatorName = originatorInfo.Item4,
                                OtherPartyType = TypeOfDN(otherpartyDN),
                                OtherPartyDn = DNNumber(otherpartyDN),
                                OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                                OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                                OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                                IsIncoming = thisConnection.IsInbound,
                                StartedAt = thisConnection.LastChangeStatus,
                                AnsweredAt = null,
                                OwnerType = TypeOfDN(otherparty),
                                OwnerDn = otherparty.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                                OwnerCallerId = GetCallerID(thisConnection, otherparty),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"] == "1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = thisConnection["recordstate"] == "1",
                                OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                            };
                        }
                        //there was a break in the route, so tell our caller to send a remove connection notice
                        return null;
                    }
                    else if (thisConnection.Status == ConnectionStatus.Ringing)
                    {
                        //ringging connections get the connection list that is being routed
                        return new()
                        {
                            Id = thisConnection.ID,
                            CallId = ID,
                            LegId = thisConnection.CallConnectionID,
                            State = LocalConnectionState.Ringing,
                            OriginatorType = originatorInfo.Item1,
                            OriginatorDn = originatorInfo.Item3,
                            OriginatorName = originatorInfo.Item4,
                            OtherPartyType = TypeOfDN(otherpartyDN),
                            OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                            OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                            OtherPartyDn = DNNumber(otherpartyDN),
                            OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                            IsIncoming = thisConnection.IsInbound,
                            StartedAt = thisConnection.LastChangeStatus,
                            AnsweredAt = null,
                            OwnerType = TypeOfDN(otherparty),
                            OwnerDn = otherparty.Number,
                            OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                            OwnerCallerId = GetCallerID(thisConnection, otherparty),
                            Capabilities = (int)ConnectionCapabilities.CC_Drop | (
                            (originatorInfo.Item1 is DnType.Queue or DnType.RingGroup or DnType.Parking) ? 0
                            : (int)ConnectionCapabilities.CC_Divert)
                            | ((int)ConnectionCapabilities.CC_Pickup),
                            SLABreach = thisConnection["public_sla_breached"] == "1",
                            OwnerDeviceContact = thisConnection["devcontact"],
                            Recording = thisConnection["recordstate"] == "1",
                            OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                        };
                    }
                    //not a routing connection and not the dialing connection so don't send anything
                    return null;
                }
                else if (State == CallState.Talking)
                {
                    // A plain two-party talk needs an owner, exactly one TalkTo leg and no
                    // transferror; any other shape gets no view here. The short-circuit ensures
                    // TalkTo[0] is read only when TalkTo holds exactly one leg.
                    var IsTransfer = this.Transferror is { } || !(this.Owner is { } && TalkTo.Count == 1);
                    if (!IsTransfer && (thisConnection.Equals(this.TalkTo[0].ac) || thisConnection.Equals(this.Owner.ac)))
                    {
                        //Exactly two connections in this call so fall through and send two connection lists
                        var ptyType = TypeOfDN(otherpartyDN);
                        // Local state follows the leg's own status, so in a Talking call a leg
                        // still dialing or ringing shows as such. Transfer is offered only to a
                        // connected leg whose party is not parking, a queue, a special menu, an
                        // IVR, a ring group or a system DN. Capabilities are then 0x01 | 0x04 = 5,
                        // otherwise 1.
                        LocalConnectionState state = thisConnection.Status switch {
                            ConnectionStatus.Dialing => LocalConnectionState.Dialing,
                            ConnectionStatus.Ringing => LocalConnectionState.Ringing,
                            _ => LocalConnectionState.Connected,
                        };
                        //Capability to do a blind transfer (push intercom)
                        var canDoTransfer = !(state != LocalConnectionState.Connected
                         || ptyType is DnType.Parking or DnType.Queue or DnType.SpecialMenu or DnType.IVR or DnType.RingGroup || otherpartyDN.SystemDN);

                        // StartedAt is the call-level start, while AnsweredAt is this leg's last
                        // status change and is set only once the leg is connected.
                        return new()
                        {
                            Id = thisConnection.ID,
                            CallId = ID,
                            LegId = thisConnection.CallConnectionID,
                            State = state,
                            OriginatorType = originatorInfo.Item1,
                            OriginatorDn = originatorInfo.Item3,
                            OriginatorName = originatorInfo.Item4,
                            OtherPartyType = ptyType,
                            OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                            OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                            OtherPartyDn = DNNumber(otherpartyDN),
                            OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                            IsIncoming = thisConnection.IsInbound,
                            StartedAt = this.StartedAt,
                            AnsweredAt = (state == LocalConnectionState.Connected) ? thisConnection.LastChangeStatus : null,
                            OwnerType = TypeOfDN(otherparty),
                            OwnerDn = otherparty.Number,
                            OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                            OwnerCallerId = GetCallerID(thisConnection, otherparty),
                            Capabilities = (int)ConnectionCapabilities.CC_Drop
                            | (canDoTransfer ? 
                            (int)ConnectionCapabilities.CC_Transfer 
                            : 0),
                            SLABreach = thisConnection["public_sla_breached"] == "1",
                            OwnerDeviceContact = thisConnection["devcontact"],
                            Recording = thisConnection["recordstate"] == "1",
                            OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                        };

                    }
                    //there was a break in the route, so tell our caller to send a remove connection notice
                    return null;
                }
                else if (State == CallState.Transferring)
                {

                    // Transferring needs a transferror, an owner and exactly one TalkTo leg. If
                    // any is missing, control falls through to the final null.
                    if (this.Transferror is { } && this.Owner is { } && TalkTo.Count == 1)
                    {
                        // A leg other than the owner, the transferror and the talk partner gets a
                        // view only while it is ringing; otherwise the final null applies.
                        if (!thisConnection.Equals(this.Owner.ac) && !thisConnection.Equals(this.Transferror.ac) && !thisConnection.Equals(TalkTo[0].ac))
                        {
                            // The transferror replaces the originator only when the originator DN
                            // is null or is a route point numbered ROUTER; a real queue or ring
                            // group originator is kept.
                            if (thisConnection.Status == ConnectionStatus.Ringing)
                            {
                                //the new ring leg for the transfer, we use info from the transferror rather than the route pointer from the call to present the queue name as originator
                                if (originatorInfo.Item2 is null or RoutePoint { Number: "ROUTER" })
                                    originatorInfo = GetOriginatorPresentation(this.Transferror?.dn);

                                return new()
                                {
                                    Id = thisConnection.ID,
                                    CallId = ID,
                                    LegId = thisConnection.CallConnectionID,
                                    State = LocalConnectionState.Ringing,
                                    OriginatorType = originatorInfo.Item1,
                                    OriginatorDn = originatorInfo.Item3,
                                    OriginatorName = originatorInfo.Item4,
                                    OtherPartyType = TypeOfDN(otherpartyDN),
                                    OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                                    OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                                    OtherPartyDn = DNNumber(otherpartyDN),
                                    OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                                    IsIncoming = thisConnection.IsInbound,
                                    StartedAt = thisConnection.LastChangeStatus,
                                    AnsweredAt = null,
                                    OwnerType = TypeOfDN(otherparty),
                                    OwnerDn = otherparty.Number,
                                    OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                                    OwnerCallerId = GetCallerID(thisConnection, otherparty),
                                    Capabilities = (int)ConnectionCapabilities.CC_Drop | (
                                    (originatorInfo.Item1 is DnType.Queue or DnType.RingGroup or DnType.Parking) ? 0
                                    : (int)ConnectionCapabilities.CC_Divert)
                                    | ((int)ConnectionCapabilities.CC_Pickup),
                                    SLABreach = thisConnection["public_sla_breached"] == "1",
                                    OwnerDeviceContact = thisConnection["devcontact"],
                                    Recording = thisConnection["recordstate"] == "1",
                                    OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                                };
                            }
                        }
                        else if (thisConnection.Equals(Transferror.ac))
                        {
                            // The transferror sees its own party with state TryingToTransfer, and
                            // AnsweredAt is taken from its last status change.
                            return TalkTo.Count == 0 ? (ConnectionState)null : new ConnectionState
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = LocalConnectionState.TryingToTransfer,
                                OriginatorType = originatorInfo.Item1,
                                OriginatorDn = originatorInfo.Item3,
                                OriginatorName = originatorInfo.Item4,
                                OtherPartyType = TypeOfDN(otherpartyDN),
                                OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                                OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                                OtherPartyDn = DNNumber(otherpartyDN),
                                OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                                IsIncoming = thisConnection.IsInbound,
                                StartedAt = this.StartedAt,
                                AnsweredAt = thisConnection.LastChangeStatus,
                                OwnerType = TypeOfDN(otherparty),
                                OwnerDn = otherparty.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                                OwnerCallerId = GetCallerID(thisConnection, otherparty),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"] == "1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = thisConnection["recordstate"] == "1",
                                OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                            };
                            
                        }
                        else if ((thisConnection.Equals(Owner.ac) || (TalkTo.Count > 0 && thisConnection.Equals(TalkTo[0].ac))) && RoutingTo.Count > 0)
                        {
                            // Both the owner and the talk partner wait on the first ringing leg in
                            // leg-id order and see it as their other party; a ROUTER leg is
                            // replaced by its route target.
                            myparty = RoutingTo[0];
                            otherpartyDN = myparty.dn;
                            if (myparty.dn?.Number == "ROUTER")
                                otherpartyDN = myparty.ac.RouteTarget?.GetFullSnapshot() ?? myparty.dn;

                            return new()
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = LocalConnectionState.WaitingForNewParty,
                                OriginatorType = originatorInfo.Item1,
                                OriginatorDn = originatorInfo.Item3,
                                OriginatorName = originatorInfo.Item4,
                                OtherPartyType = TypeOfDN(myparty.dn),
                                OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                                OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                                OtherPartyDn = DNNumber(otherpartyDN),
                                OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                                IsIncoming = thisConnection.IsInbound,
                                StartedAt = this.StartedAt,
                                AnsweredAt = thisConnection.LastChangeStatus,
                                OwnerType = TypeOfDN(otherparty),
                                OwnerDn = otherparty.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                                OwnerCallerId = GetCallerID(thisConnection, otherparty),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"] == "1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = thisConnection["recordstate"] == "1",
                                OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                            };
                        }
                        //there was a break in the route, so tell our caller to send a remove connection notice
                        return null;
                    }
                }
                else if (State == CallState.Rerouting)
                {
                    // In Rerouting, the owner or the first TalkTo leg sees the ringing side.
                    if (thisConnection.Equals(this.Owner.ac) || (TalkTo.Count > 0 && thisConnection.Equals(TalkTo[0].ac)))
                    {
                        if (this.RoutingTo.Count > 0)
                        {
                            //if the first connection is is a queue or a router, walk down the tree to find the source of this connection
                            ActiveConnectionFields foundcon = null;
                            // This is the same scan as in Routing: a queue or ROUTER party is
                            // kept, otherwise a ring group among the ringing legs whose party
                            // connection is this leg wins, or else the last route point or group.
                            if (!(myparty.dn is Queue) && myparty.dn?.Number != "ROUTER")
                            {
                                foreach (var x in this.RoutingTo.Where(x => x.ac.PartyConnectionID == thisConnection.ID))
                                {
                                    if (x.dn is RoutePoint or Group)
                                        foundcon = x;
                                    else if (x.dn is RingGroup)
                                    {
                                        foundcon = x;
                                        break;
                                    }
                                }
                            }
                            if(foundcon != null)
                            {
                                myparty = foundcon;
                                otherpartyDN = myparty.dn;
                                if(myparty.dn?.Number == "ROUTER")
                                    otherpartyDN = myparty.ac.RouteTarget?.GetFullSnapshot() ?? myparty.dn;
                            }
                            // The state is WaitingForNewParty while the chosen party still rings
                            // and Connected once it no longer does.
                            return new()
                            {
                                Id = thisConnection.ID,
                                CallId = ID,
                                LegId = thisConnection.CallConnectionID,
                                State = (myparty.ac.Status == ConnectionStatus.Ringing) ? LocalConnectionState.WaitingForNewParty : LocalConnectionState.Connected,
                                OriginatorType = originatorInfo.Item1,
                                OriginatorDn = originatorInfo.Item3,
                                OriginatorName = originatorInfo.Item4,
                                OtherPartyType = TypeOfDN(myparty.dn),
                                OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                                OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                                OtherPartyDn = DNNumber(otherpartyDN),
                                OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                                IsIncoming = thisConnection.IsInbound,
                                StartedAt = this.StartedAt,
                                AnsweredAt = thisConnection.LastChangeStatus,
                                OwnerType = TypeOfDN(otherparty),
                                OwnerDn = otherparty.Number,
                                OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                                OwnerCallerId = GetCallerID(thisConnection, otherparty),
                                Capabilities = (int)ConnectionCapabilities.CC_Drop,
                                SLABreach = thisConnection["public_sla_breached"] == "1",
                                OwnerDeviceContact = thisConnection["devcontact"],
                                Recording = thisConnection["recordstate"] == "1",
                                OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                            };
                        }
                    }
                    // Any ringing leg other than the owner sees its own party, with a ROUTER party
                    // shown through its route target. Here the Owner fields come straight from the
                    // leg's DN.
                    if (thisConnection.Status == ConnectionStatus.Ringing && !thisConnection.Equals(Owner.ac))
                    {
                        if(myparty.dn?.Number == "ROUTER")
                            otherpartyDN = myparty.ac.RouteTarget?.GetFullSnapshot() ?? myparty.dn;
                        return new()
                        {
                            Id = thisConnection.ID,
                            CallId = ID,
                            LegId = thisConnection.CallConnectionID,
                            State = LocalConnectionState.Ringing,
                            OriginatorType = originatorInfo.Item1,
                            OriginatorDn = originatorInfo.Item3,
                            OriginatorName = originatorInfo.Item4,
                            OtherPartyType = TypeOfDN(otherpartyDN),
                            OtherPartyCallerId = GetCallerID(myparty.ac, otherpartyDN),
                            OtherPartyDisplayName = BuildOtherPartyDisplayName(myparty.ac, otherpartyDN, originatorInfo.Item4),
                            OtherPartyDn = DNNumber(otherpartyDN),
                            OtherPartyCompanyContactRefs = GetPBContacts(myparty.ac, otherpartyDN),
                            IsIncoming = thisConnection.IsInbound,
                            StartedAt = thisConnection.LastChangeStatus,
                            AnsweredAt = null,
                            OwnerType = TypeOfDN(thisConnection.DN),
                            OwnerDn = thisConnection.DN?.Number,
                            OwnerDisplayName = GetCallerName(thisConnection, otherparty),
                            OwnerCallerId = GetCallerID(thisConnection, otherparty),
                            Capabilities = (int)ConnectionCapabilities.CC_Drop | (
                            (originatorInfo.Item1 is DnType.Queue or DnType.RingGroup or DnType.Parking) ? 0
                            : (int)ConnectionCapabilities.CC_Divert)
                            | ((int)ConnectionCapabilities.CC_Pickup),
                            SLABreach = thisConnection["public_sla_breached"] == "1",
                            OwnerDeviceContact = thisConnection["devcontact"],
                            Recording = thisConnection["recordstate"] == "1",
                            OnBehalfOf = GetOnBehalfOf(thisConnection, otherparty),
                        };
                    }
                }
                // Every state and leg combination not handled above yields no view.
                return null;
            }
            /// <summary>
            /// Null-safe number, so every view's OtherPartyDn is a string and never null.
            /// </summary>
            string DNNumber(DN dN) => dN?.Number ?? "";

            /// <summary>
            /// Searches Owner, TalkTo, RoutingTo and Bargein in that order and returns the first
            /// leg whose connection equals ac. Returns null for a null ac or for a leg outside this
            /// snapshot.
            /// </summary>
            public ActiveConnectionFields GetACFields(ActiveConnection ac)
            {
                if (ac == null)
                    return null;
                if (ac.Equals(this.Owner.ac))
                    return this.Owner;
                return this.TalkTo.FirstOrDefault(x => ac.Equals(x.ac)) ??
                    this.RoutingTo.FirstOrDefault(x => ac.Equals(x.ac))??
                    this.Bargein.FirstOrDefault(x => ac.Equals(x.ac));
            }
            /// <summary>
            /// The lowest leg id left after TalkingList filtering.
            /// </summary>
            public required ActiveConnectionFields Owner { get; init; }
            /// <summary>
            /// Set only for Initiating calls, from the owner's external party string.
            /// </summary>
            public string Destination { get; init; }
            /// <summary>
            /// Legs in the call's ringing set, sorted by leg id.
            /// </summary>
            public required List<ActiveConnectionFields> RoutingTo { get; init; }
            /// <summary>
            /// Talking legs after the owner, in leg-id order.
            /// </summary>
            public required List<ActiveConnectionFields> TalkTo { get; init; }
            /// <summary>
            /// Barge-in legs, sorted by leg id.
            /// </summary>
            public required List<ActiveConnectionFields> Bargein { get; init; }
            /// <summary>
            /// The one leg that every referring ringing leg names, or null.
            /// </summary>
            public ActiveConnectionFields Transferror { get; init; }
            /// <summary>
            /// The call-level start and answer times, copied from the Call when the snapshot is
            /// built.
            /// </summary>
            public DateTime? StartedAt { get; init; }
            public DateTime? AnsweredAt { get; init; }
            public required HashSet<int> Participants { get; init; } //DN ids and OnBehalfOf DN hashes of all participants

            /// <summary>
            /// External lines and a null DN show the connection's external party string. A special
            /// menu shows the number of the DN it acts for, or its own number when it has none.
            /// Every other DN shows its own number.
            /// </summary>
            public static string GetCallerID(ActiveConnection ac, DN theDN)
            {
                if (theDN is ExternalLine || theDN is null)
                {
                    return ac.ExternalParty;
                }
                else if (theDN is SpecialMenu)
                {
                    var originatedby = ac.OnBehalfOf;
                    if (originatedby is not null)
                    {
                        return originatedby.Number;
                    }
                }
                return theDN.Number;
            }
            /// <summary>
            /// Builds the name shown for the other party. QCB parties bypass every rule, IVR, park,
            /// conference and queue parties get a fixed fallback, and only other parties get the
            /// optional DID-rule and originator tags.
            /// </summary>
            public string BuildOtherPartyDisplayName(ActiveConnection otherPartyConnection, DN otherPartyDN, string originatorname)
            {
                //handle QCB: return the raw queue callback request
                if (otherPartyDN is { Number: "QCB" })
                {
                    return otherPartyConnection["sip_displayname"];
                }
                else
                {
                    // The name is the first non-empty value among the override, the lookup name
                    // and the SIP display name, all read from the party connection.
                    string res = otherPartyConnection["public_lookup_displayname_override"];
                    if (string.IsNullOrEmpty(res))
                        res = otherPartyConnection["lookup_displayname"];
                    if (string.IsNullOrEmpty(res))
                        res = otherPartyConnection["sip_displayname"];

                    // No tags are added for these DN types. An empty name becomes the IVR name, or
                    // else the park number. A conference place then becomes ConferencePlace and a
                    // queue its Name, overriding the earlier fallback.
                    if (otherPartyDN is IVR or ParkExtension or ConferencePlaceExtension or Queue)
                    {
                        if (string.IsNullOrEmpty(res))
                        {
                            res = (otherPartyDN as IVR)?.Name;
                            if (string.IsNullOrEmpty(res))
                                res = (otherPartyDN as ParkExtension)?.Number;
                            if (otherPartyDN is ConferencePlaceExtension)
                                res = "ConferencePlace";
                            if (otherPartyDN is Queue)
                                res = ((Queue)otherPartyDN).Name;
                        }
                        return res;
                    }

                    string appenedtext = otherPartyConnection["inbound_did_rule"];
                    // Tags are added only when APPENDCIDQUEUE is 1. If PREPENDNAMETOCID is also 1
                    // they go in front, so name Caller, DID rule Sales and originator Support give
                    // Support:Sales:Caller. Otherwise they follow, giving Caller:Sales:Support.
                    // Empty tags are skipped.
                    if (CoreRoot.GetParameterValue("APPENDCIDQUEUE") == "1")
                    {
                        if (CoreRoot.GetParameterValue("PREPENDNAMETOCID") == "1")
                        {
                            if (!string.IsNullOrEmpty(appenedtext))
                                res = appenedtext + ":" + res;
                            if (!string.IsNullOrEmpty(originatorname))
                                res = originatorname + ":" + res;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(appenedtext))
                                res = res + ":" + appenedtext;
                            if (!string.IsNullOrEmpty(originatorname))
                                res = res + ":" + originatorname;
                        }
                    }
                    return res;
                }
            }
            /// <summary>
            /// Outbound legs prefer the public caller name, then caller_name. All legs then fall
            /// back to the lookup name, the SIP display name and, for an IVR or queue DN, its Name.
            /// The result may be null when nothing is found, and is an empty string if reading the
            /// connection throws.
            /// </summary>
            public static string GetCallerName(ActiveConnection ac, DN theDN)
            {
                try
                {
                    string val = null;
                    //lookup the display name for Outbound calls
                    if (ac.IsOutbound)
                    {
                        val = ac["public_caller_name"];
                        if (string.IsNullOrEmpty(val))
                            val = ac["caller_name"];
                    }
                    if (!string.IsNullOrEmpty(val))
                    {
                        return val;
                    }

                    val = ac["lookup_displayname"];
                    if (string.IsNullOrEmpty(val))
                        val = ac["sip_displayname"];
                    if (string.IsNullOrEmpty(val))
                    {
                        if (theDN is IVR railiVR)
                            val = railiVR.Name;
                        if (theDN is Queue q)
                            val = q.Name;
                    }
                    // Keeps the DN reachable until the name has been read from it.
                    GC.KeepAlive(theDN);
                    return val;
                }
                catch
                {
                    return "";
                }
            }
            /// <summary>
            /// Only external lines and queues expose the public_company_pb_refs value; every other
            /// DN gets an empty string.
            /// </summary>
            public string GetPBContacts(ActiveConnection ac, DN theDN)
            {
                //return COMPACKDAT contrib to show in the queue
                if (theDN is ExternalLine or Queue)
                {
                    return ac["public_company_pb_refs"];
                }
                return "";
            }

            public static string ToCallerStr(ActiveConnectionFields ac)
            {
                string str = "";
                if (ac.dn is ExternalLine)
                    str += string.Format("{0}({1})", ac.ac.ExternalParty, ac.dn.Number);
                else
                    str += ac.dn?.Number;
                if (ac.ac.OriginatedBy is { })
                {
                    str += ":";
                    str += ac.ac.OriginatedBy.Number;
                }

                return str;
            }

            /// <summary>
            /// Returns one ToCallerStr string per leg, in list order.
            /// </summary>
            public static List<string> ToCallerStrArray(List<ActiveConnectionFields> theList)
            {
                return theList.Select(ToCallerStr).ToList();
            }

            /// <summary>
            /// Produces a comma-separated list in brackets: legs 101 and 102 give [101,102], and an
            /// empty list gives [].
            /// </summary>
            public static string ToCallerStr(List<ActiveConnectionFields> theList)
            {
                var builder = new StringBuilder("[");
                bool first = true;
                foreach (var x in theList)
                {
                    if (first)
                        first = false;
                    else
                        builder.Append(',');
                    builder.Append(ToCallerStr(x));
                }
                builder.Append(']');
                return builder.ToString();
            }

            /// <summary>
            /// The per-leg view returned by GetConnectionState; all its values are fixed when it is
            /// created.
            /// </summary>
            public class ConnectionState
            {
                public int Id { get; init; }
                public int CallId { get; init; }
                public int LegId { get; init; }
                public LocalConnectionState? State { get; init; }
                public DnType OriginatorType { get; init; }
                public required string OriginatorDn { get; init; }
                public required string OriginatorName { get; init; }
                public DnType OtherPartyType { get; init; }
                public required string OtherPartyDn { get; init; }
                public string OtherPartyDisplayName { get; init; }
                public string OtherPartyCallerId { get; init; }
                public bool IsIncoming { get; init; }
                public DateTime? StartedAt { get; init; }
                public DateTime? AnsweredAt { get; init; }
                public DnType OwnerType { get; init; }
                public string OwnerDn { get; init; }
                public required string OwnerDisplayName { get; init; }
                public required string OwnerCallerId { get; init; }
                public bool SLABreach { get; init; }
                /// <summary>
                /// A bit set of ConnectionCapabilities values, stored as an int.
                /// </summary>
                public int Capabilities { get; init; }
                public required string OwnerDeviceContact { get; init; }
                public bool Recording { get; init; }
                public DN OnBehalfOf { get; init; } //show for SpecialMenu or ExternalLine connections others do not have OnBehalfOf reference
                public string OtherPartyCompanyContactRefs { get; init; } //queue callers and extchannels get to see COMPACKDAT contribs

                /// <summary>
                /// Writes one name=value line per property; multi-line values are not indented
                /// here.
                /// </summary>
                public override string ToString()
                {
                    var sb = new StringBuilder();
                    var properties = typeof(ConnectionState).GetProperties();
                    foreach (var prop in properties)
                    {
                        sb.AppendLine($"{prop.Name}={prop.GetValue(this)}");
                    }
                    return sb.ToString();
                }
            }
        }

        /// <summary>
        /// Holds the legs of one call id and rebuilds the snapshot after each change. Its leg sets
        /// are changed by Insert, Update and Delete, which the collector calls under its lock; the
        /// snapshot field has its own lock on this object.
        /// </summary>
        public class Call
        {
            private readonly int callid;
            private DateTime? startedAt;
            private DateTime? answeredAt;
            /// <summary>
            /// The last stored snapshot; null until a known state is first derived.
            /// </summary>
            private CallStateSnapshot thestate;
            private readonly OMCallCollector callStorage;
            public CallStateSnapshot TheState
            {
                get
                {
                    lock (this)
                        return this.thestate;
                }
                // Storing null keeps the previous snapshot, and handlers are still called with it,
                // so a change that gives no known state repeats the last snapshot to subscribers.
                // Handlers run outside this object's lock, each in its own try, so a failing
                // handler is logged and the rest still run.
                private set
                {
                    CallStateSnapshot updatedsnapshot = null;
                    lock (this)
                        updatedsnapshot = this.thestate = value ?? this.thestate;
                    if (updatedsnapshot is { })
                        if (callStorage?.Updated?.GetInvocationList() is Array callevthnds)
                            foreach (UpdatedHandler callevthnd in callevthnds)
                            {
                                try
                                {
                                    callevthnd?.Invoke(callid, updatedsnapshot);
                                }
                                catch (Exception e)
                                {
                                    Logger.Error($"Updated event on {callevthnd}.{callevthnd?.Target} has failed with exception:\n{e}");
                                }
                            }
                }
            }
            /// <summary>
            /// Leg ids (CallConnectionID) of barge-in legs.
            /// </summary>
            private readonly HashSet<int> bargedin = new();
            private readonly HashSet<int> talking = new(); //put a connection id in the list when dialling or talking
            private readonly HashSet<int> routing = new(); //put a connection id in the routing list when that connection id is ringing
            /// <summary>
            /// Keyed by leg id; the three sets above refer to its entries.
            /// </summary>
            private readonly ConcurrentDictionary<int, ActiveConnectionFields> allparticipants = new(); //all participants in all states

            /// <summary>
            /// The collector passes itself so the call can raise the collector's events and remove
            /// itself from the call table.
            /// </summary>
            internal Call(int id, OMCallCollector owner)
            {
                callid = id;
                callStorage = owner;
            }

            /// <summary>
            /// Files a new leg by status: barge-in legs (external party cm_barge_in) first, then
            /// ringing legs into routing, and dialing or connected legs into talking. A leg in any
            /// other status is kept only in allparticipants.
            /// </summary>
            public void Insert(ActiveConnection a)
            {
                // A dialing leg restarts the call's start time and clears its answer time. A
                // connected leg, or any leg when no start time is known yet, sets both start and
                // answer to its last status change. For example, a ringing leg arriving first at
                // time T sets both to T.
                if (a.Status == ConnectionStatus.Dialing)
                {
                    startedAt = a.LastChangeStatus;
                    answeredAt = null;
                }
                else if (a.Status == ConnectionStatus.Connected || startedAt == null)
                {
                    startedAt = a.LastChangeStatus;
                    answeredAt = a.LastChangeStatus;
                }
                // Keyed by leg id, so re-inserting a leg replaces its old fields.
                allparticipants[a.CallConnectionID] = new ActiveConnectionFields(a);
                if (a.ExternalParty == "cm_barge_in")
                {
                    bargedin.Add(a.CallConnectionID);
                }
                else if (a.Status == ConnectionStatus.Ringing)
                {
                    routing.Add(a.CallConnectionID);
                }
                else if(a.Status is ConnectionStatus.Dialing or ConnectionStatus.Connected)
                {
                    talking.Add(a.CallConnectionID);
                }
                TheState = UpdateCallState();
            }

            /// <summary>
            /// Refreshes a leg and refiles it. A ringing leg joins routing without leaving talking,
            /// while a dialing or connected leg leaves routing. The state is rebuilt except when
            /// the updated leg is the only talking leg and has just gone from dialing to connected;
            /// in that case no snapshot is built and Updated does not fire.
            /// </summary>
            public void Update(ActiveConnection a)
            {
                allparticipants.TryGetValue(a.CallConnectionID, out var oldState);
                // answeredAt is set once, by the first leg that becomes Connected from Dialing or
                // from not being known yet; later answers do not move it.
                if (!answeredAt.HasValue && (oldState == null || oldState.ac.Status == ConnectionStatus.Dialing))
                {
                    if (a.Status == ConnectionStatus.Connected)
                    {
                        answeredAt = a.LastChangeStatus;
                    }
                }
                // The fields are rebuilt so the DN data follows the update; the old entry was read
                // above so the two statuses could be compared.
                allparticipants[a.CallConnectionID] = new ActiveConnectionFields(a);
                if (a.ExternalParty == "cm_barge_in")
                {
                    bargedin.Add(a.CallConnectionID);
                }
                else if (a.Status == ConnectionStatus.Ringing)
                {
                    routing.Add(a.CallConnectionID);
                }
                else if (a.Status is ConnectionStatus.Dialing or ConnectionStatus.Connected)
                {
                    routing.Remove(a.CallConnectionID);
                    talking.Add(a.CallConnectionID);
                }
                //optimize: don't update if the call state isn't affected by a dialing or routing path changine to a connected state
                if (oldState == null || talking.Count != 1 || !talking.Contains(a.CallConnectionID)
                    || oldState.ac.Status != ConnectionStatus.Dialing
                    || a.Status != ConnectionStatus.Connected)
                    TheState = UpdateCallState();
            }

            /// <summary>
            /// Removes the leg everywhere. When no barge-in, talking or ringing leg remains, the
            /// call is dropped from the collector and Removed fires with the last snapshot rather
            /// than a rebuilt one; otherwise the state is rebuilt.
            /// </summary>
            public void Delete(ActiveConnection a)
            {
                bargedin.Remove(a.CallConnectionID);
                talking.Remove(a.CallConnectionID);
                routing.Remove(a.CallConnectionID);
                allparticipants.TryRemove(a.CallConnectionID, out var oldState);
                if (bargedin.Count == 0 && talking.Count == 0 && routing.Count == 0)
                {
                    // Removed fires only when TryRemove succeeds, so it fires at most once for
                    // each registered call.
                    if (callStorage?.Calls.TryRemove(a.CallID, out var m) ?? false)
                    {
                        foreach (var remhnd in (callStorage?.Removed?.GetInvocationList()?.Cast<RemovedHandler>() ?? Array.Empty<RemovedHandler>()))
                        {
                            try
                            {
                                remhnd?.Invoke(a.CallID, m?.TheState);
                            }
                            catch (Exception e)
                            {
                                Logger.Error($"Removed event on {remhnd}.{remhnd?.Target} has failed with exception:\n{e}");
                            }
                        }
                    }
                }
                else
                {
                    TheState = UpdateCallState();
                }
            }
            /// <summary>
            /// Derives the call state from the three leg sets. Returns null when no talking leg
            /// remains, when the legs fit no known state, or on any exception; TheState then keeps
            /// the previous snapshot.
            /// </summary>
            private CallStateSnapshot UpdateCallState()
            {
                try
                {
                    var talkingList = TalkingList();
                    if (talkingList.Count > 0)
                    {
                        // The owner is the lowest leg id left in the filtered talking list.
                        var owner = allparticipants[talkingList[0]];
                        var routingTo = routing.OrderBy(x => x).Where(allparticipants.ContainsKey).Select(x => allparticipants[x]).ToList();

                        //for any routepoint we have a single(!) followme source because it might have more than one source and multiple sources are attached for backward compatibility reasons 
                        var router_br_from = routingTo.Where(x => x.ac.ReferredBy != 0).Select(x => x.ac.ReferredBy);
                        // A transferror is set only when every ringing leg that names a referring
                        // leg names the same one, and that leg is still a participant. For
                        // example, two ringing legs both referred by leg 7 make leg 7 the
                        // transferror, while referrers 7 and 9 give none.
                        ActiveConnectionFields transferror = null;
                        if (router_br_from.Any())
                        {
                            var admin_br_from = router_br_from.First();
                            if (router_br_from.All(x => x == admin_br_from))
                            {
                                if (allparticipants.TryGetValue(admin_br_from, out var t))
                                    transferror = t;
                            }
                        }


                        // Everyone after the owner in the filtered list is a talk partner.
                        var talkto = talkingList.Skip(1).Where(allparticipants.ContainsKey).Select(x => allparticipants[x]).ToList();
                        var bargedinTo = bargedin.OrderBy(x => x).Where(allparticipants.ContainsKey).Select(x => allparticipants[x]).ToList();
                        // Participants mix DN IDs with on-behalf DN hashes; the 0 that marks a
                        // missing DN or a missing OnBehalfOf is removed afterwards.
                        var participants = new HashSet<int>(allparticipants.Select(x => x.Value.dnhash));
                        participants.UnionWith(new HashSet<int>(allparticipants.Select(x => x.Value.onbehalf)));
                        participants.Remove(0);

                        var state = CallStateSnapshot.CallState.Unknown;
                        string destination = null;
                        // With one talking leg and either ringing legs or a dialing owner: a
                        // dialing owner gives Initiating, with its external party as destination,
                        // which becomes Routing when legs ring. An answered owner with ringing
                        // legs gives Rerouting.
                        if (talkingList.Count == 1 && (routing.Count > 0 || owner.ac.Status == ConnectionStatus.Dialing))
                        {
                            if (owner.ac.Status == ConnectionStatus.Dialing)
                            {
                                state = CallStateSnapshot.CallState.Initiating;
                                destination = owner.ac.ExternalParty;
                            }
                            else
                                state = CallStateSnapshot.CallState.Rerouting;
                            if (routing.Count > 0 && state == CallStateSnapshot.CallState.Initiating)
                                state = CallStateSnapshot.CallState.Routing;
                        }
                        else if (talking.Count > 1)
                        {
                            // This branch counts the raw talking set, so legs that TalkingList hid
                            // still count. With two or more talking legs: nothing ringing gives
                            // Talking, a transferror gives Transferring, and otherwise the state
                            // is Rerouting only if the owner is not dialing and the previous state
                            // was Talking or Rerouting.
                            if (routing.Count == 0)
                            {
                                state = CallStateSnapshot.CallState.Talking;
                            }
                            else if (transferror is { })
                            {
                                state = CallStateSnapshot.CallState.Transferring;
                            }
                            else if (owner.ac.Status != ConnectionStatus.Dialing)
                            {
                                // The result depends on the previous snapshot. For example, a
                                // Transferring call that loses its transferror while legs still
                                // ring gives Unknown here, so the Transferring snapshot stays
                                // stored.
                                switch (thestate?.State)
                                {
                                    case CallStateSnapshot.CallState.Talking:
                                    case CallStateSnapshot.CallState.Rerouting:
                                        state = CallStateSnapshot.CallState.Rerouting;
                                        break;
                                }
                            }
                        }
                        // Unknown maps to null, so the previous snapshot stays in place.
                        switch (state)
                        {
                            case CallStateSnapshot.CallState.Unknown:
                                return null;
                        }
                        return new CallStateSnapshot(callid)
                        {
                            Owner = owner,
                            State = state,
                            Bargein = bargedinTo,
                            TalkTo = talkto,
                            Destination = destination,
                            Participants = participants,
                            Transferror = transferror,
                            RoutingTo = routingTo,
                            StartedAt = startedAt,
                            AnsweredAt = answeredAt,
                        };
                    }
                }
                catch
                {
                }
                // Reached when no talking leg remains or an exception was caught.
                return null;

            }
            /// <summary>
            /// Returns the sorted talking leg ids, without legs missing from allparticipants and
            /// without any talking leg that another talking leg names as its referrer. For example,
            /// talking legs 3 and 5, with leg 5 referred by 3, give [5], so leg 5 becomes the
            /// owner.
            /// </summary>
            private List<int> TalkingList()
            {
                List<int> ret = talking.OrderBy(x => x).ToList();
                // The loop walks the unsorted set but only removes from the sorted copy, so the
                // result stays sorted.
                foreach (var x in talking)
                {
                    if (!allparticipants.TryGetValue(x, out ActiveConnectionFields o))
                        ret.Remove(x);
                    else if (talking.Contains(o.ac.ReferredBy))
                        ret.Remove(o.ac.ReferredBy);
                }
                return ret;
            }



            /// <summary>
            /// One-line summary for logs. A call without a snapshot, or with a state outside
            /// Initiating to Rerouting, prints as an empty string.
            /// </summary>
            public override String ToString()
            {
                var theState = TheState;
                if (theState == null || theState.State < CallStateSnapshot.CallState.Initiating || theState.State > CallStateSnapshot.CallState.Rerouting)
                    return "";


                StringBuilder builder = new StringBuilder(1024);

                builder.AppendFormat("Call({0}): {1}", callid, CallStateSnapshot.ToCallerStr(theState.Owner));

                if (theState.State == CallStateSnapshot.CallState.Initiating)
                {
                    builder.AppendFormat(" dialing to '{0}'", theState.Destination);
                }
                else if (theState.State == CallStateSnapshot.CallState.Routing)
                {
                    builder.AppendFormat(" dialing to '{0}': waiting for anser from {1}", theState.Destination, CallStateSnapshot.ToCallerStr(theState.RoutingTo));
                }
                else if (theState.State == CallStateSnapshot.CallState.Talking)
                {
                    builder.AppendFormat(" is talking to {0}", CallStateSnapshot.ToCallerStr(theState.TalkTo));
                }
                else if (theState.State == CallStateSnapshot.CallState.Transferring)
                {
                    // Compares references, so the text reads as the owner transferring only when
                    // the same fields object is both owner and transferror.
                    if (theState.Transferror == theState.Owner)
                    {
                        builder.AppendFormat(" is transfering {0} to ({1})", CallStateSnapshot.ToCallerStr(theState.TalkTo), CallStateSnapshot.ToCallerStr(theState.RoutingTo));
                    }
                    else
                    {
                        builder.AppendFormat("  is waiting until {0} is transfering call to ({1})",
                            CallStateSnapshot.ToCallerStr(theState.TalkTo), CallStateSnapshot.ToCallerStr(theState.RoutingTo)
                            );
                    }
                }
                else if (theState.State == CallStateSnapshot.CallState.Rerouting)
                {
                    // In Rerouting, talk partners are listed before the active routes; without
                    // them the owner is shown as rerouted.
                    if (theState.TalkTo.Count > 0)
                        builder.AppendFormat(" is connected with {0} - Active Routes:", CallStateSnapshot.ToCallerStr(theState.TalkTo));
                    else
                        builder.Append(" is rerouted to ");

                    builder.AppendFormat("({0})", CallStateSnapshot.ToCallerStr(theState.RoutingTo));
                }

                if (theState.Bargein != null && theState.Bargein.Count > 0)
                {
                    builder.AppendFormat(" and {0} is monitoring the call", CallStateSnapshot.ToCallerStr(theState.Bargein));
                }

                return builder.ToString();
            }

            /// <summary>
            /// Looks a leg up by its leg id.
            /// </summary>
            internal ActiveConnection GetActiveConnection(int legid)
            {
                lock (this)
                    return allparticipants.TryGetValue(legid, out var fields) ? fields.ac : null;
            }

            /// <summary>
            /// Scans the call's legs linearly, comparing each connection's hash.
            /// </summary>
            internal ActiveConnection GetActiveConnectionHash(int hashcode)
            {
                lock (this)
                    return allparticipants.Values.FirstOrDefault(x => x.ac.GetHashCode() == hashcode)?.ac;
            }
        }
    }
}
