/*
 * The code maps phone-system configuration objects to and from XML and keeps a keyed index of live
 * objects. On load, the serializer attributes resolve stored names or numbers back to objects
 * through CoreRoot. They write the result into the property and return false when some reference
 * could not be resolved. The interface attributes create groups, IVRs, holidays, caller-ID block
 * entries and outbound rules for an owner, and forward ID and all-object queries to their
 * W-prefixed types. OMLookupCache fills itself once from a getter, then follows insert, update and
 * delete events to keep its key-to-ID index current. NotificationEventArgs carries one such
 * change.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using SOLLAVEX.Configuration.CommonRightsCache;
using SOLLAVEX.Configuration.Exceptions;
using SOLLAVEX.Configuration.Interop;
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration
{
    /// <summary>
    /// Writes a group's members as Member elements carrying the DN number, the primary flag and an
    /// embedded role element, and rebuilds the member array from that XML on load.
    /// </summary>
    public class GroupMembersSerializerAttribute : OMSerializerAttribute
    {
        /// <inheritdoc/>
        public override System.Xml.Linq.XElement? Serialize(object o, PropertyInfo p) =>
            new(
                "Members",
                ((GroupMember[])p.GetValue(o)).Select(x =>
                {
                    // The parse result is ignored, and right.Invalid decides instead: a descriptor
                    // marked Invalid is replaced by a users descriptor built with false.
                    _ = RightsDescriptor.TryParse(x.RoleTag, out var right);
                    if (right.Invalid)
                    {
                        right = new RightsDescriptor("users", false);
                    }

                    // The descriptor's string form is parsed as XML and its root element is
                    // nested, so ToString must yield one well-formed element. For DN 100 this
                    // gives a Member element with DN="100", IsPrimary="true" and the role element
                    // inside.
                    return new System.Xml.Linq.XElement(
                        "Member",
                        new System.Xml.Linq.XAttribute("DN", x.DN.Number),
                        new System.Xml.Linq.XAttribute("IsPrimary", x.IsPrimary),
                        System.Xml.Linq.XDocument.Parse($"{right}", System.Xml.Linq.LoadOptions.PreserveWhitespace).Root);
                }));
        /// <summary>
        /// A group whose ID is still the default gets no members, and the call reports false.
        /// Otherwise it returns true only when every listed DN number resolved to a DN.
        /// </summary>
        protected override bool DeserializeImpl(object o, PropertyInfo p, System.Xml.Linq.XElement parentNode)
        {
            var g = (Group)o;
            if (g.ID == default)
            {
                return false;
            }

            #nullable disable
            // Builds a map from DN number to (primary flag, role XML). A missing or unparseable
            // IsPrimary becomes false, a missing role becomes a users role element, and a missing
            // Members element gives an empty map. Two Member elements with the same DN make
            // ToDictionary throw.
            var alldns = parentNode
                .Element("Members")?
                .Elements("Member")
                .ToDictionary(
                    x => x.Attribute("DN").Value,
                    x => new Tuple<bool, string>(
                        bool.TryParse(x.Attribute("IsPrimary")?.Value ?? bool.FalseString, out var arg) ? arg : false,
                        x.Element("role")?.ToString() ?? @"<role name=""users""/>"))
                ?? new Dictionary<string, Tuple<bool, string>>();
            // Numbers with no matching DN are dropped. The map is indexed again by the found DN's
            // Number, so that value must equal the stored key. Three members with one unknown
            // number give an array of two, and the count check below then returns false.
            var res = alldns
                .Select(x => CoreRoot.GetDNByNumber(x.Key))
                .Where(x => x != null)
                .Select(x => g.AsInterop().CreateGroupMember(x, alldns[x.Number].Item2, alldns[x.Number].Item1))
                .ToArray();
            #nullable restore
            // The property receives the resolved members even when some were skipped.
            p.SetValue(o, res);
            return res.Length == alldns.Count;
        }
    }

    /// <summary>
    /// Pairs a role name with its rights data, both kept as plain strings.
    /// </summary>
    public struct RoleDescription
    {
        public string Name { get; set; }

        public string RightsData { get; set; }
    }

    public class MalformedRolesException : PhoneSystemException
    {
        /// <summary>
        /// The constructor is internal, so only this assembly can raise this exception.
        /// </summary>
        internal MalformedRolesException(string message)
            : base(message)
        { }
    }

    public class OMGroupInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<Group>
    {
        public OMGroupInterfaceAttribute()
            : base(true)
        {
        }

        /// <summary>
        /// The owner is cast to Tenant, which creates the group; any other owner type throws
        /// InvalidCastException. The wrapper may be null, and only a non-null one gets its Number
        /// from the XML, with an empty string when the element is absent.
        /// </summary>
        public override IOMSnapshot? CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            var res = context.CreateAdjustedInstance(
                () => ((Tenant)owner).AsInterop().CreateGroup(),
                xmlNode,
                owner).AsWrapper();
            if (res != null)
            {
                res.Number = xmlNode.Element("Number")?.Value ?? string.Empty;
            }

            return res;
        }

        /// <summary>
        /// Each group from the base without a number gets the tenant's next available DN for "GRP"
        /// and 7. It is saved at once, so each group is stored before the next one is numbered. The
        /// method returns null, so the groups persist through Save here rather than through the
        /// caller.
        /// </summary>
        public override IOMSnapshot[]? CreateArray(System.Xml.Linq.XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            #nullable disable
            foreach (Wgrp res in base.CreateArray(array, owner, context))
            {
                if (string.IsNullOrEmpty(res.Number))
                {
                    res.Number = CoreRoot.GetTenant().GetNextAvailableDN("GRP", 7);
                }

                res.Save();
            }

            return null;
            #nullable restore
        }

        /// <summary>
        /// The IOMGetter members are explicit interface implementations, reachable only through an
        /// IOMGetter&lt;Group&gt; reference, and they forward to Wgrp.
        /// </summary>
        Group? IOMGetter<Group>.GetByID(int id)
        {
            return Wgrp.create_by_ID(id);
        }

        Group[] IOMGetter<Group>.All()
        {
            return Wgrp.All;
        }
    }

    /// <summary>
    /// Group members cannot be built from XML through this attribute: both creation paths throw and
    /// point to the CreateGroupMember methods, which GroupMembersSerializerAttribute uses. Lookups
    /// forward to Wdngrp.
    /// </summary>
    public class OMGroupMemeberInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<GroupMember>
    {
        public OMGroupMemeberInterfaceAttribute()
            : base(false)
        {
        }

        public override IOMSnapshot? CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("Use DN.CreateGroupMemeber/Group.CreateGroupMemeber methods");
        }

        public override IOMSnapshot[]? CreateArray(System.Xml.Linq.XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("Use DN.CreateGroupMemeber/Group.CreateGroupMemeber methods");
        }

        GroupMember? IOMGetter<GroupMember>.GetByID(int id)
        {
            return Wdngrp.create_by_ID(id);
        }

        GroupMember[] IOMGetter<GroupMember>.All()
        {
            return Wdngrp.All;
        }
    }

    public class OMIncomingCallerIDBlockEntryInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<InboundCallerIDBlockEntry>
    {
        public OMIncomingCallerIDBlockEntryInterfaceAttribute()
            : base(true)
        {
        }

        /// <summary>
        /// The factory is chosen by the owner's type. A Tenant or a Group creates the entry with
        /// two empty strings, and any other owner throws ArgumentException before anything is
        /// created.
        /// </summary>
        public override IOMSnapshot? CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context) => context.CreateAdjustedInstance<IOMSnapshot>(
                owner switch
                {
                    Tenant ten => () => ten.AsInterop().CreateInboundCallerIDBlockEntry(string.Empty, string.Empty),
                    Group group => () => group.AsInterop().CreateInboundCallerIDBlockEntry(string.Empty, string.Empty),
                    _ => throw new ArgumentException($"Unexpected type{owner.GetType()} for PhoneBookEntry"),
                },
                xmlNode,
                owner);

        /// <summary>
        /// The base creates the entries first, and only then is the owner checked to be a Wtenant
        /// or a Group. The entries are handed to owner.AttachOnSave instead of being returned, so
        /// the caller gets null.
        /// </summary>
        public override IOMSnapshot[]? CreateArray(System.Xml.Linq.XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            var res = base.CreateArray(array, owner, context);
            if (owner is not (Wtenant or Group))
                throw new ArgumentException($"Unexpected type{owner.GetType()} for PhoneBookEntry");
            owner.AttachOnSave(res);
            return null;
        }

        InboundCallerIDBlockEntry? IOMGetter<InboundCallerIDBlockEntry>.GetByID(int id)
        {
            return Winboundcalleridblock.create_by_ID(id);
        }

        InboundCallerIDBlockEntry[] IOMGetter<InboundCallerIDBlockEntry>.All()
        {
            return Winboundcalleridblock.All;
        }
    }

    public class IVRForwardsSerializerAttribute : OMSerializerAttribute
    {
        /// <summary>
        /// An empty forward array writes no element at all. Each forward writes its type name,
        /// input number and custom data, and writes ForwardDN only when a DN is set. The property
        /// is read twice.
        /// </summary>
        public override System.Xml.Linq.XElement? Serialize(object o, PropertyInfo p) =>
            ((IVRForward[])p.GetValue(o)).Any()
            ? new System.Xml.Linq.XElement(p.Name, ((IVRForward[])p.GetValue(o)).Select(x =>
                new System.Xml.Linq.XElement(
                    "IVRForward",
                    new System.Xml.Linq.XElement("ForwardType", x.ForwardType.ToString()),
                    new System.Xml.Linq.XElement("Number", x.Input),
                    new System.Xml.Linq.XElement("CustomData", x.CustomData),
                    x.ForwardDN != null ? new System.Xml.Linq.XElement("ForwardDN", x.ForwardDN.Number) : null)))
            : null;

        /// <summary>
        /// When the element is absent, the property is left untouched and true is returned.
        /// </summary>
        protected override bool DeserializeImpl(object o, PropertyInfo p, System.Xml.Linq.XElement parentNode)
        {
            var ivr = (IVR)o;
            var xforwards = parentNode.Element(p.Name)?.Elements("IVRForward");
            if (xforwards != null)
            {
                #nullable disable
                var forwards = xforwards.Select(x =>
                {
                    // A ForwardType that doesn't name an IVRForwardType value drops this forward.
                    // A missing Number or CustomData becomes an empty string.
                    if (!Enum.TryParse<IVRForwardType>(x.Element("ForwardType")?.Value, out var forwardtype))
                    {
                        return null;
                    }

                    var number = x.Element("Number")?.Value ?? string.Empty;
                    var custom = x.Element("CustomData")?.Value ?? string.Empty;

                    string dnnumber;
                    DN forwarddn = null;
                    // A ForwardDN element that is present but resolves to no DN drops the forward.
                    // An absent element keeps the DN null.
                    if ((dnnumber = x.Element("ForwardDN")?.Value) != null)
                    {
                        forwarddn = CoreRoot.GetDNByNumber(dnnumber);
                        if (forwarddn == null)
                        {
                            return null;
                        }
                    }

                    return ivr.CreateIVRForward(number, forwardtype, forwarddn, custom);
                })
                .Where(x => x != null)
                .ToArray();
                #nullable restore
                p.SetValue(o, forwards);
                // Input and output counts are compared. Four forwards with one unknown DN store
                // three and return false.
                return xforwards.Count() == forwards.Length;
            }

            return true;
        }
    }

    public class OMIVRInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<IVR>
    {
        public OMIVRInterfaceAttribute()
            : base(true)
        {
        }

        public override IOMSnapshot? CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // The tenant owner creates the IVR with the Number element's text. If that element is
            // absent, reading Value throws NullReferenceException.
            return context.CreateAdjustedInstance(
                () => ((Tenant)owner).AsInterop().CreateIVR(xmlNode.Element("Number").Value),
                xmlNode,
                owner);
        }

        IVR? IOMGetter<IVR>.GetByID(int id)
        {
            return Wivr.create_by_ID(id);
        }

        IVR[] IOMGetter<IVR>.All()
        {
            return Wivr.All;
        }
    }

    public class IVRForwardDNSerializerAttribute : OMSerializerAttribute
    {
        /// <summary>
        /// An element is written only when the property holds a DN whose Number is not null.
        /// Otherwise Serialize returns null.
        /// </summary>
        public override System.Xml.Linq.XElement? Serialize(object o, PropertyInfo p) =>
            (p.GetValue(o) as DN)?.Number is string dnnumber
                ? new System.Xml.Linq.XElement(p.Name, dnnumber)
                : null;

        /// <summary>
        /// A missing or blank element sets the property to null and returns true. A number with no
        /// DN leaves the property unchanged and returns false.
        /// </summary>
        protected override bool DeserializeImpl(object o, PropertyInfo p, System.Xml.Linq.XElement parentNode)
        {
            var dnel = parentNode.Element(p.Name);
            #nullable disable
            DN forwarddn = null;
            if (dnel != null && !string.IsNullOrWhiteSpace(dnel.Value))
            {
                forwarddn = CoreRoot.GetDNByNumber(dnel.Value);
                if (forwarddn == null)
                {
                    return false;
                }
            }

            p.SetValue(o, forwarddn);
            #nullable restore
            return true;
        }
    }

    /// <summary>
    /// Media statistics cannot be created through this attribute: both creation paths throw
    /// NotSupportedException. Lookups forward to Wmediastats.
    /// </summary>
    public class OMMediaStatsDataInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<MediaStatsData>
    {
        public OMMediaStatsDataInterfaceAttribute()
            : base(false)
        {
        }

        public override IOMSnapshot? CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("DN object cannot be created using OMDNInterface attribute");
        }

        public override IOMSnapshot[]? CreateArray(System.Xml.Linq.XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("array of DN objects cannot be created using OMDNInterface attribute");
        }

        MediaStatsData? IOMGetter<MediaStatsData>.GetByID(int id)
        {
            return Wmediastats.create_by_ID(id);
        }

        MediaStatsData[] IOMGetter<MediaStatsData>.All()
        {
            return Wmediastats.All;
        }
    }

    /// <summary>
    /// Holds one change event: the entity name, record ID, attached object and operation, all fixed
    /// at construction.
    /// </summary>
    public readonly struct NotificationEventArgs
    {
        private readonly UpdateOperation operation;
        private readonly string dataclass;
        private readonly int objID;
        private readonly object data;

        public NotificationEventArgs(string dataclass, int objID, object data, UpdateOperation operation)
        {
            this.dataclass = dataclass;
            this.objID = objID;
            this.data = data;
            this.operation = operation;
        }

        public object? ConfObject => this.data;

        public int RecID => this.objID;

        public string EntityName => this.dataclass;

        /// <summary>
        /// Snapshot data is replaced by its Clone(). Any other data, including null, is passed on
        /// as the same reference.
        /// </summary>
        public NotificationEventArgs Clone() => new(
            this.dataclass,
            this.objID,
            (this.data as IOMSnapshot)?.Clone() ?? this.data,
            this.operation);

        public UpdateOperation Operation => this.operation;

        /// <summary>
        /// Formats the event as operation, entity name and record ID joined by dots. Entity "DN"
        /// with ID 42 gives "&lt;operation&gt;.DN.42".
        /// </summary>
        public override string ToString() => $"{this.Operation}.{this.dataclass}.{this.RecID}";
    }

    public class OMOfficeHolidayInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<OfficeHoliday>
    {
        public OMOfficeHolidayInterfaceAttribute()
            : base(true)
        {
        }

        /// <summary>
        /// A Group owner creates the holiday itself. Any other owner is cast to Tenant, which
        /// throws InvalidCastException if it isn't one.
        /// </summary>
        public override IOMSnapshot? CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            return owner is Group
                ? context.CreateAdjustedInstance(
                    () => ((Group)owner).AsInterop().CreateOfficeHoliday(),
                    xmlNode,
                    owner)
                : context.CreateAdjustedInstance(
                    () => ((Tenant)owner).AsInterop().CreateOfficeHoliday(),
                    xmlNode,
                    owner);
        }

        /// <summary>
        /// The created holidays are attached to the owner for saving, and null is returned.
        /// </summary>
        public override IOMSnapshot[]? CreateArray(System.Xml.Linq.XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            owner.AttachOnSave(base.CreateArray(array, owner, context));
            return null;
        }

        OfficeHoliday? IOMGetter<OfficeHoliday>.GetByID(int id)
        {
            return Wholiday.create_by_ID(id);
        }

        OfficeHoliday[] IOMGetter<OfficeHoliday>.All()
        {
            return Wholiday.All;
        }
    }

    [SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "<pending>")]
    internal class OMLookupCache<Tkey, Tobj> : IOMLookup<Tkey, Tobj>, IDisposable
        where Tkey : class
        where Tobj : class, IOMSnapshot
    {
        public event EventHandler? Updated;

        /// <summary>
        /// Each set here is non-empty, because update_obj removes a key once its last ID leaves.
        /// </summary>
        private readonly Dictionary<Tkey, HashSet<int>> keys;

        private readonly Func<Tobj, Tkey> keyextract;

        private readonly PsTypeEventListener<Tobj> myListener;

        /// <summary>
        /// Moves one ID between keys. Object 5 stored under "A" that arrives with key "B" leaves
        /// A's set (A goes once empty), is stored again, joins B's set, and Updated fires. The same
        /// key replaces the stored object without raising Updated. A null object, or a null
        /// extracted key, removes the ID from both maps.
        /// </summary>
        private void update_obj(int objID, Tobj? newobj)
        {
            lock (this)
            {
                var change = false;
                var newkey = newobj != null ? this.keyextract(newobj) : default;
                var found = this.allobjects.TryGetValue(objID, out var oldobj);
                if (found)
                {
                    // Old and new keys are compared with the old key's own Equals, not with the
                    // dictionary's comparer.
                    if (!oldobj.Item2.Equals(newkey)
                        && this.keys.TryGetValue(oldobj.Item2, out var containing))
                    {
                        change |= containing.Remove(objID);
                        if (containing.Count == 0)
                        {
                            change |= this.keys.Remove(oldobj.Item2);
                        }
                    }
                }

                if (newkey != null)
                {
                    this.allobjects[objID] = new(newobj!, newkey);
                    if (!found || !oldobj.Item2.Equals(newkey))
                    {
                        if (this.keys.TryGetValue(newkey, out var actual))
                        {
                            change |= actual.Add(objID);
                        }
                        else
                        {
                            this.keys[newkey] = [objID];
                            change = true;
                        }
                    }
                }
                else if (found)
                {
                    change |= this.allobjects.Remove(objID);
                }

                if (change)
                {
                    this.Updated?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// ID to the latest object and its key. It is the source that Lookup reads objects from.
        /// </summary>
        private readonly Dictionary<int, (Tobj, Tkey)> allobjects = [];

        public OMLookupCache(
            Func<IEnumerable<Tobj>> getall,
            Func<Tobj, Tkey> keyextract,
            string? DataClass = null,
            IEqualityComparer<Tkey>? comparer = null)
        {
            // A null comparer gives the dictionary its default key equality.
            this.keys = new(comparer);
            this.myListener = DataClass != null ? new PsTypeEventListener<Tobj>(DataClass) : new PsTypeEventListener<Tobj>();
            lock (this)
            {
                // Inserts and updates pass the object on, and deletes pass only a non-zero ID with
                // no object. The handlers are set while holding the lock that update_obj also
                // takes, so an event on another thread waits for the initial fill.
                this.myListener.SetTypeHandler(
                    x => { if (x != null) this.update_obj(x.ID, x); },
                    x => { if (x != null) this.update_obj(x.ID, x); },
                    (_, y) => { if (y != 0) this.update_obj(y, null); });
                this.keyextract = keyextract;
                // Objects that are null or have a default ID are skipped during the initial fill.
                foreach (var o in getall().Where(x => x != null && x.ID != default))
                {
                    this.update_obj(o.ID, o);
                }
            }
        }

        #nullable disable
        /// <summary>
        /// Returns a copied list, so callers can enumerate it outside the lock. An unknown key
        /// gives an empty array, and a null key makes the dictionary throw ArgumentNullException.
        /// </summary>
        public IEnumerable<Tobj> Lookup(Tkey value)
        {
            lock (this)
            {
                if (this.keys.TryGetValue(value, out var list))
                {
                    return list.Select(x => this.allobjects[x].Item1).ToList();
                }
                else
                {
                    return Array.Empty<Tobj>();
                }
            }
        }
        #nullable restore

        /// <summary>
        /// Disposes the listener first, then clears both maps under the lock.
        /// </summary>
        public void Dispose()
        {
            this.myListener.Dispose();
            lock (this)
            {
                this.keys.Clear();
                this.allobjects.Clear();
            }
        }

        #nullable disable
        /// <summary>
        /// Returns a snapshot of the keys in a new set that uses default equality, not the cache's
        /// comparer.
        /// </summary>
        public IEnumerable<Tkey> Keys
        {
            get
            {
                lock (this)
                {
                    return new HashSet<Tkey>(this.keys.Keys);
                }
            }
        }
        #nullable restore
    }

    public class OutboundRuleGroupsSerializerAttribute : OMSerializerAttribute
    {
        /// <inheritdoc/>
        public override System.Xml.Linq.XElement? Serialize(object o, PropertyInfo p) => new(
                p.Name,
                ((Group[])p.GetValue(o) ?? Array.Empty<Group>()).Select(x => new System.Xml.Linq.XElement("Group", x.Name)));

        protected override bool DeserializeImpl(object o, PropertyInfo p, System.Xml.Linq.XElement parentNode)
        {
            // The query is lazy and is enumerated twice below, so GetGroupByName runs twice per
            // name. Unknown names are dropped from the property, and their presence makes the call
            // return false. A missing element sets the property to null and returns true.
            var result = parentNode.Element(p.Name)?.Elements("Group").Select(x => CoreRoot.GetGroupByName(x.Value));

            p.SetValue(o, result != null ? result.Where(x => x != null).ToArray() : null);

            return result != null ? !result.Any(x => x == null) : true;
        }
    }

    public class OutboundRuleDNRangesSerializerAttribute : OMSerializerAttribute
    {
        /// <inheritdoc/>
        public override System.Xml.Linq.XElement? Serialize(object o, PropertyInfo p) =>
            new(
                p.Name,
                ((DNRange[])p.GetValue(o) ?? Array.Empty<DNRange>())
                .Select(x => new System.Xml.Linq.XElement("DNRange", new System.Xml.Linq.XElement("From", x.From), new System.Xml.Linq.XElement("To", x.To))));

        /// <summary>
        /// Each range is created by the rule, and a missing From or To becomes null. A missing
        /// element sets the property to null. The call always returns true.
        /// </summary>
        protected override bool DeserializeImpl(object o, PropertyInfo p, System.Xml.Linq.XElement parentNode)
        {
            var rule = (OutboundRule)o;
            p.SetValue(
                o,
                parentNode.Element(p.Name)?
                    .Elements("DNRange")?
                    .Select(x =>
                    {
                        var dnrange = rule.CreateDNRange();
                        dnrange.From = x.Element("From")?.Value;
                        dnrange.To = x.Element("To")?.Value;
                        return dnrange;
                    })
                    .ToArray());
            return true;
        }
    }

    public class OutboundRuleRoutesSerializerAttribute : OMSerializerAttribute
    {
        /// <inheritdoc/>
        public override System.Xml.Linq.XElement? Serialize(object o, PropertyInfo p) =>
            new(
                "OutboundRoutes",
                ((Woutboundrule)o).list_outboundroute_fkidoutboundrule.OrderBy(x => x.ID).Select(x =>
                    new System.Xml.Linq.XElement(
                        nameof(OutboundRoute),
                        new System.Xml.Linq.XElement("StripDigits", x.StripDigits),
                        !string.IsNullOrEmpty(x.Append) ? new System.Xml.Linq.XElement("Append", x.Append) : null,
                        !string.IsNullOrEmpty(x.CallerID) ? new System.Xml.Linq.XElement("CallerID", x.CallerID) : null,
                        !string.IsNullOrEmpty(x.Prepend) ? new System.Xml.Linq.XElement("Prepend", x.Prepend) : null,
                        x.Gateway != null ? new System.Xml.Linq.XElement("Gateway", x.Gateway.Name) : null)));

        /// <summary>
        /// A missing OutboundRoutes element changes nothing and returns true.
        /// </summary>
        protected override bool DeserializeImpl(object o, PropertyInfo p, System.Xml.Linq.XElement parentNode)
        {
            var routes = parentNode.Element("OutboundRoutes")?.Elements(nameof(OutboundRoute));
            if (routes == null)
            {
                return true;
            }
            var number = routes.Count();
            var rule = (OutboundRule)o;
            // NumberOfRoutes is set to the XML count before the indexer is used, so slots 0 to n-1
            // are filled in document order.
            rule.NumberOfRoutes = number;
            var slot = 0;
            var connectgw = true;
            foreach (var xroute in routes)
            {
                var route = rule[slot++];
                // byte.Parse throws on text that isn't a number from 0 to 255. A missing element
                // means 0.
                route.StripDigits = byte.Parse(xroute.Element("StripDigits")?.Value ?? "0");
                route.Append = xroute.Element("Append")?.Value;
                route.Prepend = xroute.Element("Prepend")?.Value;
                route.CallerID = xroute.Element("CallerID")?.Value;
                var gwname = xroute.Element("Gateway")?.Value;
                // Gateways are matched by name. Routes "A" and "missing" leave the second route's
                // Gateway null and return false, while a route without a Gateway element doesn't
                // affect the result.
                if (!string.IsNullOrWhiteSpace(gwname))
                {
                    route.Gateway = DisposerExtensions.ExtractFirstOrDefault(CoreRoot.GetGateways(), x => x.Name == gwname);
                    connectgw = connectgw && route.Gateway != null;
                }
            }

            return connectgw;
        }
    }

    public class OMOutboundRuleInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<OutboundRule>
    {
        public OMOutboundRuleInterfaceAttribute()
            : base(true)
        {
        }

        public override IOMSnapshot? CreateInstance(System.Xml.Linq.XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // The tenant owner creates the rule, and any other owner type makes the cast throw.
            return context.CreateAdjustedInstance(
                () => ((Tenant)owner).AsInterop().CreateOutboundRule(),
                xmlNode,
                owner);
        }

        public override IOMSnapshot[]? CreateArray(System.Xml.Linq.XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            // The created rules are attached to the owner for saving, and null is returned.
            owner.AttachOnSave(base.CreateArray(array, owner, context));
            return null;
        }

        OutboundRule? IOMGetter<OutboundRule>.GetByID(int id)
        {
            return Woutboundrule.create_by_ID(id);
        }

        OutboundRule[] IOMGetter<OutboundRule>.All()
        {
            return Woutboundrule.All;
        }

    }


}
