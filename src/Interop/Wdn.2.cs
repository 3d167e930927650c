/*
 * Implements the public DN, INativeDN and DNRef interfaces on top of the native binding, mostly as
 * thin wrappers over the native fields, the lazy child lists and the calendar. Named DN properties
 * are not written to native at once: SetProperty and DeleteProperty record pending changes in
 * UpdateProps and RemoveProps, the getters merge those changes over stored values,
 * after_batch_upsert pushes them into a batch, and refreshBatch disposes and drops them. The batch
 * hooks fix an order. Calendar changes and the type-defining child lists come before the upsert
 * and property changes after it; stored properties are deleted before a DN delete, and its
 * calendar and phone book entries after. Many settings are kept as free strings under "pv_" keys,
 * and routing settings are parsed to and from DestinationStruct.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLLAVEX.Configuration.Interop
{
    partial class Wdn : WbaseT<Wdn>, DN, INativeDN, DNRef
    {
        /// <summary>
        /// Properties scheduled for deletion, keyed by name and created on first use. SetProperty
        /// and DeleteProperty each remove a name from the other dictionary before adding it, so a
        /// name never sits in both.
        /// </summary>
        private Dictionary<string, Wdnprop> RemoveProps;
        /// <summary>
        /// Pending new or changed properties keyed by name; entries with ID 0 have not been stored
        /// yet. An entry is disposed when SetProperty replaces it, when DeleteProperty drops an
        /// unstored one, or when refreshBatch clears the dictionary.
        /// </summary>
        private Dictionary<string, Wdnprop> UpdateProps;

        /// <summary>
        /// When the calendar holder has been changed or holds a created value, the free string "u"
        /// is set to empty on this DN before the base class adds its changes to the batch.
        /// </summary>
        internal override void apply_changes(PhoneSystem.WBatchUpdater update)
        {
            if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
            {
                ParamListHolder.SetFreeString(this, "u", "");
            }
            base.apply_changes(update);
        }

        /// <summary>
        /// For a list that was loaded but not reassigned, assigns the holder's value back through
        /// the Value setter and runs the saver on it, so the children are saved and the native list
        /// is set again. A list never loaded, or already changed, is left as it is.
        /// </summary>
        private void SyncList<T>(LazyEx<T> prop, LazyEx<T>.Initializer prop__initor, LazyEx<T>.Saver prop__saver)
        {
            if (!prop.IsValueChanged && prop.IsValueCreated)
            {
                prop.Value = prop.getValue(prop__initor);
                prop.SaveNoReset(prop__saver);
            }
        }

        /// <summary>
        /// Prepares the DN before a batch upsert. The calendar's changes are applied first, then
        /// the type-defining child lists are prepared, then the queue and group membership lists
        /// are synced.
        /// </summary>
        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            if (_fkidcalendar.IsValueChanged || _fkidcalendar.IsValueCreated)
            {
                // getValue loads the calendar if the holder has none; its changes go into the same
                // batch.
                _fkidcalendar.getValue(_fkidcalendar__initor).apply_changes(update);
            }
            // The returned entity is discarded here; only the preparation of the lists matters.
            PrepareEntityForSave();
            SyncList(_list_queue2dn_fkiddn, _list_queue2dn_fkiddn__initor, _list_queue2dn_fkiddn__saver);
            SyncList(_list_dngrp_fkiddn, _list_dngrp_fkiddn__initor, _list_dngrp_fkiddn__saver);
        }

        /// <summary>
        /// Adds pending property changes to the batch after the upsert. Every update is applied
        /// before any removal, and neither dictionary is cleared here; refreshBatch does that.
        /// </summary>
        internal override void after_batch_upsert(PhoneSystem.WBatchUpdater wBatchUpdater)
        {
            if (UpdateProps != null)
            {
                foreach (var prop in UpdateProps)
                    prop.Value.apply_changes(wBatchUpdater);
            }
            if (RemoveProps != null)
            {
                foreach (var prop in RemoveProps)
                    prop.Value.apply_delete(wBatchUpdater);
            }
        }

        /// <summary>
        /// Every stored property of the DN is queued for deletion before the DN itself; pending
        /// entries in UpdateProps are not consulted.
        /// </summary>
        internal override void before_batch_delete(PhoneSystem.WBatchUpdater wBatchUpdater)
        {
            foreach (var prop in Wdnprop.GetDNProperties(this))
                prop.apply_delete(wBatchUpdater);
        }

        /// <summary>
        /// After the DN, its calendar and all its phone book entries are deleted; the calendar is
        /// loaded through its holder if it has not been read yet.
        /// </summary>
        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            update.Delete<Wcalendar>(new WbaseT<Wcalendar>[] { _fkidcalendar.getValue(_fkidcalendar__initor) });
            update.Delete<Wphonebook>(PhoneBookEntries.Cast<Wphonebook>().ToArray());
        }

        /// <summary>
        /// Equality goes through the INativeDN view, which for a Wdn is the object itself, so two
        /// Wdn objects are compared with Wdn.Equals. A null other passes null to that Equals, and a
        /// DN that does not implement INativeDN fails the cast with InvalidCastException.
        /// </summary>
        public bool Equals(DN other)
        {
            return ((INativeDN)this).fkiddn.Equals(((INativeDN)other)?.fkiddn);
        }



        /// <summary>
        /// Builds an unsaved DN. The ParamListHolder constructor gets null, the tenant is the
        /// current one from the core root, value takes the number, and a fresh calendar with dummy
        /// 1 and AllHours is attached. The tenant and calendar stay in their holders until save()
        /// writes them, whereas value goes to native at once.
        /// </summary>
        internal static Wdn CreateNew(string number)
        {
            return new Wdn((ParamListHolder)null)
            {
                fkidtenant = (Wtenant)PhoneSystem.CoreRoot.GetTenant(),
                value = number,
                fkidcalendar = new Wcalendar((ParamListHolder)null)
                {
                    dummy = 1,
                    CalendarHoursType = RuleHoursType.AllHours
                }
            };
        }

        /// <summary>
        /// Maps each ring group membership row to the ring group it refers to, keeping list order.
        /// </summary>
        public RingGroup[] GetRingGroups()
        {
            var rgs = list_ringgroup2dn_fkiddn.Select(x => x.fkidringgroup).ToArray();
            return rgs;
        }

        /// <summary>
        /// Same mapping for queue memberships; the result follows list order, not the priority
        /// field.
        /// </summary>
        public Queue[] GetQueues()
        {
            var qs = list_queue2dn_fkiddn.Select(x => x.fkidqueue).ToArray();

            return qs;
        }

        /// <summary>
        /// Not supported on this type; refreshBatch is the path that calls refresh().
        /// </summary>
        public bool Refresh()
        {
            throw new NotSupportedException("Save operation is not supported on incomplete or deleted object");
        }

        /// <summary>
        /// Disposes and drops all pending property changes, then re-reads the DN from native. An
        /// unsaved DN (ID 0) returns false without calling refresh, though its pending changes are
        /// still discarded.
        /// </summary>
        internal bool refreshBatch()
        {
            if (UpdateProps != null)
            {
                foreach (var prop in UpdateProps)
                    prop.Value.Dispose();
                UpdateProps.Clear();
                UpdateProps = null;
            }
            if (RemoveProps != null)
            {
                foreach (var prop in RemoveProps)
                    prop.Value.Dispose();
                RemoveProps.Clear();
                RemoveProps = null;
            }
            return ID != 0 && refresh();
        }

        public void Save()
        {
            throw new NotSupportedException("Save operation is not supported on incomplete or deleted object");
        }

        internal void saveDNBatch(PhoneSystem.WBatchUpdater updater)
        {
        }

        /// <summary>
        /// Reloads this DN from the batch result first. Then every object of each related type the
        /// batch touched is reloaded: properties, calendars and their hours, group, queue and ring
        /// group memberships, and phone book entries.
        /// </summary>
        internal void reloadDNBatch(PhoneSystem.WBatchUpdater.WBatchResult res)
        {
            res.ReloadFromBatch(this);
            res.ReloadAllInBatch<Wdnprop>();
            res.ReloadAllInBatch<Wcalendar>();
            res.ReloadAllInBatch<Wcalendarhours>();
            res.ReloadAllInBatch<Wdngrp>();
            res.ReloadAllInBatch<Wphonebook>();
            res.ReloadAllInBatch<Wqueue2dn>();
            res.ReloadAllInBatch<Wringgroup2dn>();
        }


        /// <summary>
        /// The batch is created from this DN and disposed as soon as the using block ends; all
        /// deleting happens in DeleteBatch and that disposal.
        /// </summary>
        public virtual void Delete()
        {
            using (var batch = PhoneSystem.WBatchUpdater.DeleteBatch(this, this))
            { }
        }


        /// <summary>
        /// Merges pending changes into a set of stored properties; with nothing pending, the input
        /// array is returned as is. Otherwise stored properties pending removal are dropped, stored
        /// ones with a pending update take its Value, Description and Type, and pending entries
        /// with ID 0 are appended as new properties. Example: stored a and b, RemoveProps {b} and
        /// UpdateProps {a with Value "2", c with ID 0} give a with Value "2", then a new c.
        /// </summary>
        private Wdnprop[] AddModifications(Wdnprop[] props)
        {
            if (UpdateProps?.Any() == true || RemoveProps?.Any() == true)
            {
                var result = props
                                .Where(x => RemoveProps?.ContainsKey(x.Name) != true)
                                .Select(x =>
                                {

                                    Wdnprop value;
                                    if (UpdateProps?.TryGetValue(x.Name, out value) == true)
                                    {
                                        x.Value = value.Value;
                                        x.Description = value.Description;
                                        x.Type = value.Type;
                                    }
                                    return x;
                                })
                                .Concat(UpdateProps?
                                            .Where(x => x.Value.ID == 0)
                                            .Select(x => Wdnprop.CreateNew(this, x.Value.Name, x.Value.Value, x.Value.Type, x.Value.Description))
                                        ?? Array.Empty<Wdnprop>());
                // ToArray runs the deferred query once. The Select modifies the stored property
                // objects in place rather than copying them.
                return result.ToArray();
            }
            return props;
        }

        /// <summary>
        /// Returns stored properties merged with the pending changes, so callers see what
        /// SetProperty and DeleteProperty recorded before any batch runs.
        /// </summary>
        public DNProperty[] GetProperties()
        {

            var result = AddModifications(Wdnprop.GetDNProperties(this));
            return result;
        }

        /// <summary>
        /// With last_modified_value true, pending changes win over stored data. A pending update
        /// comes back as a separate object, never the entry kept in UpdateProps.
        /// </summary>
        public DNProperty GetPropertyByName(string name, bool last_modified_value)
        {
            if (last_modified_value)
            {
                Wdnprop prop;
                if (UpdateProps?.TryGetValue(name, out prop) == true)
                {
                    // A pending property not yet stored becomes a fresh new property.
                    if (prop.ID == 0)
                        return Wdnprop.CreateNew(this, prop.Name, prop.Value, prop.Type, prop.Description);

                    // A stored pending property is cloned and given the pending Value, Type and
                    // Description.
                    var allocatedNew = prop.clone();
                    allocatedNew.Value = prop.Value;
                    allocatedNew.Type = prop.Type;
                    allocatedNew.Description = prop.Description;
                    return allocatedNew;
                }
                // A pending removal, or a DN not yet stored (ID 0), has nothing to fall back to,
                // so null is returned.
                if (RemoveProps?.ContainsKey(name) == true || ID == 0)
                    return null;
            }

            // With last_modified_value false, pending changes are ignored and only stored data is
            // read.
            return GetPropertyByName(name);
        }

        /// <summary>
        /// Looks in three places in order: a pending update first; then a pending removal or an
        /// unsaved DN, both giving null; then the stored property.
        /// </summary>
        public string GetPropertyValue(string name)
        {
            Wdnprop prop;
            if (UpdateProps?.TryGetValue(name, out prop) == true)
            {
                return prop.Value;
            }
            if (RemoveProps?.TryGetValue(name, out prop) == true || ID == 0)
            {
                return null;
            }
            var p = Wdnprop.FindDNProperty(this, name);
            try
            {
                return p?.Value;
            }
            finally
            {
                // The looked-up property is disposed once its Value has been read; a failed lookup
                // returns null.
                p?.Dispose();
            }
        }

        /// <summary>
        /// Reads stored properties only and ignores pending changes.
        /// </summary>
        public DNProperty GetPropertyByName(string name)
        {
            return Wdnprop.FindDNProperty(this, name);
        }

        public ActiveConnection[] GetActiveConnections()
        {
            // Connections are selected by matching their "dnid" column to this DN's ID.
            var wconns = WParamListHolder<Wconnection>.SelectBy("dnid", ID);
            var result = wconns.ToArray();
            return result;
        }
        public RegistrarRecord[] GetRegistrarContactsEx()
        {
            // Registrations are selected by "dnid" like connections, and the records themselves
            // are returned to the caller.
            var wregs = WParamListHolder<Wregistration>.SelectBy("dnid", ID);
            var result = wregs.ToArray();
            return result;
        }
        public string[] GetRegistrarContacts()
        {
            // Only the contact strings leave this method; the selected records are held in the
            // getDisposer wrapper that the using block disposes.
            using (var wregs = WParamListHolder<Wregistration>.SelectBy("dnid", ID).getDisposer())
            {
                var result = wregs.Value.Select(x => x.contact).ToArray();
                return result;
            }
        }

        public Tenant GetTenant()
        {
            return fkidtenant;
        }

        /// <summary>
        /// Number is read from native, so each call makes a native call.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + ": " + Number;
        }

        /// <summary>
        /// Records a property change and returns whether anything was registered.
        /// </summary>
        public bool SetProperty(string name, string value, PropertyType type, string desc)
        {
            Wdnprop prop;
            // if some kind of modification is registered for this code, discard it
            if (UpdateProps?.TryGetValue(name, out prop) == true || RemoveProps?.TryGetValue(name, out prop) == true)
            {
                // Any pending entry for the name is removed from both dictionaries and disposed. A
                // pending delete is therefore cancelled even if nothing is registered below.
                UpdateProps?.Remove(name);
                RemoveProps?.Remove(name);
                prop.Dispose();
            }
            // if object exists, try to get original property to update it
            if (ID != 0)
            {
                // For a stored DN, the stored property is the starting point so that unchanged
                // fields can be detected. A missing one is created new, with a null desc turned
                // into an empty description.
                prop = Wdnprop.FindDNProperty(this, name) ?? Wdnprop.CreateNew(this, name, value, type, desc ?? "");
            }
            // object does not exist, so we have either just saved it or allocate new
            else
            {
                // An unsaved DN has no stored properties, so a new one is always created.
                prop = Wdnprop.CreateNew(this, name, value, type, desc ?? "");
            }

            // A property not yet stored must always be registered. For a stored one, any differing
            // value, type or non-null description registers it.
            var doRegister = prop.ID == 0;

            if (prop.value != value)
            {
                prop.value = value;
                doRegister = true;
            }
            if (prop.Type != type)
            {
                prop.Type = type;
                doRegister = true;
            }
            // A null desc means keep the current description.
            if (desc != null && prop.description != desc)
            {
                prop.description = desc;
                doRegister = true;
            }

            // if true property should exist, register it as update
            if (doRegister)
            {
                (UpdateProps ?? (UpdateProps = new Dictionary<string, Wdnprop>())).Add(name, prop);
            }
            else
            {
                prop.Dispose();
            }
            // Example: for a stored "x" = "1" of type String, SetProperty("x", "1") registers
            // nothing and returns false, while SetProperty("x", "2") updates the value, registers
            // the property and returns true. The dictionary Add cannot hit a duplicate key because
            // the name was removed above.
            return doRegister;
        }

        /// <summary>
        /// Uses String type and a null desc, so an existing description is kept and a new property
        /// gets an empty one.
        /// </summary>
        public bool SetProperty(string name, string value)
        {
            return SetProperty(name, value, PropertyType.String, null);
        }

        /// <summary>
        /// Schedules a property for deletion and returns whether one existed. A name already
        /// pending removal gives true. A pending update of a stored property moves to RemoveProps.
        /// A pending update never stored is disposed, and the stored data is checked next.
        /// </summary>
        public bool DeleteProperty(string name)
        {
            //If already removed, return true
            if (RemoveProps?.ContainsKey(name) == true)
            {
                return true;
            }
            // Remove property no matter if it's marked to update or represent DB stored property
            Wdnprop prop;
            // If property exists in pending changes, but maybe it is actually in DB already
            if (UpdateProps?.TryGetValue(name, out prop) == true)
            {
                // The name is removed from UpdateProps in every case before deciding what to do
                // with the entry.
                UpdateProps.Remove(name);
                // if property is stored in DB
                if (prop.ID != 0)
                {
                    (RemoveProps ?? (RemoveProps = new Dictionary<string, Wdnprop>())).Add(name, prop);
                    return true;
                }
                // An unsaved pending property leaves nothing to delete by itself, so the stored
                // lookup below decides the result.
                prop.Dispose();
            }
            // Check for database stored properties
            var ex = GetPropertyByName(name) as Wdnprop;
            // A stored property found here waits in RemoveProps until after_batch_upsert applies
            // the delete; false means nothing by that name exists.
            if (ex != null)
            {
                (RemoveProps ?? (RemoveProps = new Dictionary<string, Wdnprop>())).Add(name, ex);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Free string stored under "pv_" plus the lower-cased name, so this["Foo"] and this["foo"]
        /// both address the "pv_foo" key.
        /// </summary>
        internal string this[string name]
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_" + name.ToLowerInvariant());
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_" + name.ToLowerInvariant(), value);
            }
        }

        /// <summary>
        /// Queries native on every call; PhoneBookEntries and after_batch_delete both go through
        /// this.
        /// </summary>
        public PhoneBookEntry[] GetPhoneBookEntries()
        {
            var phonebooks = Wphonebook.get_by_fkiddn(this);
            return phonebooks;
        }
        public PhoneBookEntry CreatePhoneBookEntry()
        {
            return Wphonebook.CreateNew(this);
        }

        /// <summary>
        /// Kept as the free string "pv_contact_image". The ten AddressNumberOrData properties below
        /// use "pv_an0" to "pv_an9" in the same way.
        /// </summary>
        public string ContactImage
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_contact_image");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_contact_image", value);
            }
        }

        public string AddressNumberOrData9
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an9");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an9", value);
            }
        }
        public string AddressNumberOrData8
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an8");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an8", value);
            }
        }
        public string AddressNumberOrData7
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an7");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an7", value);
            }
        }
        public string AddressNumberOrData6
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an6");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an6", value);
            }
        }
        public string AddressNumberOrData5
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an5");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an5", value);
            }
        }
        public string AddressNumberOrData4
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an4");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an4", value);
            }
        }
        public string AddressNumberOrData3
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an3");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an3", value);
            }
        }
        public string AddressNumberOrData2
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an2");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an2", value);
            }
        }
        public string AddressNumberOrData1
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an1");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an1", value);
            }
        }
        public string AddressNumberOrData0
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_an0");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_an0", value);
            }
        }

        /// <summary>
        /// The getter keys its lookup on GetHashCode() and the setter on ID; both use only the
        /// first matching record.
        /// </summary>
        public VMBInformation VoiceMailBox
        {
            get
            {
                // With no matching record, zero totals are returned.
                using (var boxs = WParamListHolder<Wvmboxinfo>.SelectBy("dnid", GetHashCode()).getDisposer())
                {
                    if (boxs.Value.Length > 0)
                    {
                        return new VMBInformation(boxs.Value[0].totalmsgs, boxs.Value[0].newmsgs);
                    }
                    return new VMBInformation(0, 0);
                }
            }
            set
            {
                // The setter works only for a stored DN; with ID 0 the assigned value is dropped.
                if (ID != 0)
                {
                    // This local ID shadows the property, so the code below writes this.ID to
                    // reach the DN's own ID.
                    int ID = 0;
                    using (var boxs = WParamListHolder<Wvmboxinfo>.SelectBy("dnid", this.ID).getDisposer())
                    {
                        if (boxs.Value.Length > 0)
                        {
                            ID = boxs.Value[0].ID;
                        }
                    }
                    // A new Wvmboxinfo is filled and saved. When an existing record was found, its
                    // ID goes into the id field; otherwise that field is left unset.
                    using (var box = new Wvmboxinfo((ParamListHolder)null))
                    {
                        if (ID != 0)
                        {
                            box.SetInt32(WParamListHolder<Wvmboxinfo>.IdField, ID);
                        }
                        box.SetInt32("dnid", this.ID);
                        box.SetInt32("total", value.Total);
                        box.SetInt32("new", value.New);
                        box.save();
                    }
                }
            }
        }
        public bool IsRegistered
        {
            get
            {
                return PhoneSystem.CoreRoot.Registrar.IsRegistered(ID);
            }
        }

        public GroupMember[] GroupMembership
        {
            get
            {
                var members = list_dngrp_fkiddn;
                return members;
            }
            set
            {
                // Every element must be a Wdngrp, otherwise Cast throws InvalidCastException
                // during ToArray. Null is stored as the list value.
                list_dngrp_fkiddn = value != null ? value.Cast<Wdngrp>().ToArray() : null;
            }
        }

        public Group[] Groups
        {
            get
            {
                var list = list_dngrp_fkiddn.Select(x => x.fkidgrp).ToArray();
                return list;
            }
            set
            {
            }
        }

        /// <summary>
        /// Alias of the native value field; reads and writes go straight to native.
        /// </summary>
        public string Number
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue)
        {
            // A zero GetHashCode() returns an empty array without any lookup.
            if (GetHashCode() == 0)
                return new PhoneBookEntry[0];
            // Null entries from the phone book lookup are dropped.
            var entries = Wphonebook.lookup_phonebook_number(GetHashCode(), number, min_len).Where(x => x != null).ToArray();
            return entries;
        }

        public Schedule BreakTime
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public Schedule Hours
        {
            get
            {
                // Requires a calendar: fkidcalendar yields null when native has none, and this
                // line then throws. The other calendar-forwarding properties share this
                // requirement; CreateNew always attaches a calendar.
                return fkidcalendar.Hours;
            }
            set
            {
                fkidcalendar.Hours = value;
            }
        }

        public RuleHoursType CalendarHoursType
        {
            get
            {
                return fkidcalendar.CalendarHoursType;
            }
            set
            {
                fkidcalendar.CalendarHoursType = value;
            }
        }

        public RuleHours CalendarHours
        {
            get
            {
                return fkidcalendar.CalendarHours;
            }
            set
            {
                fkidcalendar.CalendarHours = value;
            }
        }


        /// <summary>
        /// Equals(DN) relies on this member, which maps a Wdn to itself.
        /// </summary>
        Wdn INativeDN.fkiddn => this;
        public PhoneBookEntry[] PhoneBookEntries
        {
            get
            {
                return GetPhoneBookEntries();
            }
        }

        /// <summary>
        /// Rebuilds the merged property array on each read, through GetProperties.
        /// </summary>
        public DNProperty[] Properties
        {
            get
            {
                return GetProperties();
            }
        }

        public QueueAgent[] QueueMembership
        {
            get
            {
                var result = list_queue2dn_fkiddn;
                return result;
            }
        }

        /// <summary>
        /// Returns the typed entity for a DN, or null for a null dn. The first non-empty list among
        /// conference places, extensions, external lines, fax extensions, Wivr, park extensions,
        /// queues, ring groups, special menus, route points and Wgrp supplies its first element.
        /// That element's CatchData(dn) result is returned.
        /// </summary>
        internal static DN BuildEntity(Wdn dn)
        {
            if (dn == null)
                return null;
            // Each Length check loads its list if needed. When several lists are non-empty, the
            // first one in this order wins.
            if (dn.list_conferenceplaceextension_fkiddn.Length != 0)
                return dn.list_conferenceplaceextension_fkiddn[0].CatchData(dn);
            if (dn.list_extension_fkiddn.Length != 0)
                return dn.list_extension_fkiddn[0].CatchData(dn);
            if (dn.list_externalline_fkiddn.Length != 0)
                return dn.list_externalline_fkiddn[0].CatchData(dn);
            if (dn.list_faxextension_fkiddn.Length != 0)
                return dn.list_faxextension_fkiddn[0].CatchData(dn);
            if (dn.list_ivr_fkiddn.Length != 0)
                return dn.list_ivr_fkiddn[0].CatchData(dn);
            if (dn.list_parkextension_fkiddn.Length != 0)
                return dn.list_parkextension_fkiddn[0].CatchData(dn);
            if (dn.list_queue_fkiddn.Length != 0)
                return dn.list_queue_fkiddn[0].CatchData(dn);
            if (dn.list_ringgroup_fkiddn.Length != 0)
                return dn.list_ringgroup_fkiddn[0].CatchData(dn);
            if (dn.list_specialmenu_fkiddn.Length != 0)
                return dn.list_specialmenu_fkiddn[0].CatchData(dn);
            if (dn.list_routepoint_fkiddn.Length != 0)
                return dn.list_routepoint_fkiddn[0].CatchData(dn);
            // Wgrp is checked last; if no list has an entry, the plain Wdn itself is returned.
            if (dn.list_grp_fkiddn.Length != 0)
                return dn.list_grp_fkiddn[0].CatchData(dn);

            return dn;
        }

        /// <summary>
        /// Runs the preparation on the same lists in the same order as BuildEntity, returning the
        /// first entity produced, or null when none is.
        /// </summary>
        private Wbase PrepareEntityForSave()
        {
            // The three-argument calls resolve to another PrepareEntityForSave overload, not to
            // this parameterless method.
            var ext = this.PrepareEntityForSave(_list_conferenceplaceextension_fkiddn,
                                        _list_conferenceplaceextension_fkiddn__initor,
                                        _list_conferenceplaceextension_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_extension_fkiddn,
                                        _list_extension_fkiddn__initor,
                                        _list_extension_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_externalline_fkiddn,
                                        _list_externalline_fkiddn__initor,
                                        _list_externalline_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_faxextension_fkiddn,
                                        _list_faxextension_fkiddn__initor,
                                        _list_faxextension_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_ivr_fkiddn,
                                        _list_ivr_fkiddn__initor,
                                        _list_ivr_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_parkextension_fkiddn,
                                        _list_parkextension_fkiddn__initor,
                                        _list_parkextension_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_queue_fkiddn,
                                        _list_queue_fkiddn__initor,
                                        _list_queue_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_ringgroup_fkiddn,
                                        _list_ringgroup_fkiddn__initor,
                                        _list_ringgroup_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_specialmenu_fkiddn,
                                        _list_specialmenu_fkiddn__initor,
                                        _list_specialmenu_fkiddn__saver);
            if (ext != null) return ext;

            ext = this.PrepareEntityForSave(_list_routepoint_fkiddn,
                                        _list_routepoint_fkiddn__initor,
                                        _list_routepoint_fkiddn__saver);
            if (ext != null) return ext;
            ext = this.PrepareEntityForSave(_list_grp_fkiddn,
                                        _list_grp_fkiddn__initor,
                                        _list_grp_fkiddn__saver);
            if (ext != null) return ext;
            return null;
        }



        /// <summary>
        /// Builds an unsaved membership row linking this DN to grp.
        /// </summary>
        internal Wdngrp BuildWdngrp(Wgrp grp)
        {
            // A DN that is itself a Group is refused with InvalidOperationException.
            if (this is Group)
                throw new InvalidOperationException("DN Group cannot be a GroupMember");
            return new Wdngrp((ParamListHolder)null)
            {
                fkiddn = this,
                fkidgrp = grp
            };
        }

        /// <summary>
        /// i is post-incremented: starting from i = 0, three calls give priorities 0, 1 and 2 and
        /// leave i at 3. is_logged_in starts as 1.
        /// </summary>
        internal Wqueue2dn BuildWqueue2dn(Wqueue q, ref int i)
        {
            return new Wqueue2dn((ParamListHolder)null)
            {
                fkiddn = this,
                fkidqueue = q,
                is_logged_in = 1,
                priority = i++
            };
        }
        /// <summary>
        /// Same counter rule as BuildWqueue2dn, without the log-in flag.
        /// </summary>
        internal Wringgroup2dn BuildWringgroup2dn(Wringgroup rg, ref int i)
        {
            return new Wringgroup2dn((ParamListHolder)null)
            {
                fkiddn = this,
                fkidringgroup = rg,
                priority = i++
            };
        }

        int DNRef.ID
        {
            get { return this.ID; }
        }

        string DNRef.Number
        {
            get
            {
                return Number;
            }
        }


        /// <summary>
        /// The snapshot is built from Clone(), so the returned entity wraps the clone, not this
        /// instance.
        /// </summary>
        DN DNRef.GetFullSnapshot()
        {
            return BuildEntity((Wdn)Clone());
        }


        bool DNRef.SystemDN { get { return SystemDN; } }

        /// <summary>
        /// Makes group the primary one among this DN's memberships and returns whether any flag
        /// changed.
        /// </summary>
        public bool ResetPrimaryGroup(Group group)
        {
            // A non-null group must be among the groups of the current memberships, otherwise
            // ArgumentException is thrown. A null group skips this check, and each member is then
            // compared against null.
            if (group != null && !list_dngrp_fkiddn.Any(x => group.Equals((DN)x?.Group)))
                throw new ArgumentException("DN does not belongs the requested group", "group");
            var changed = false;
            var ordered = new List<Wdngrp>();
            foreach (var member in list_dngrp_fkiddn)
            {
                var isPrimary = member.Group.Equals((DN)group);
                if (member.IsPrimary != isPrimary)
                {
                    member.IsPrimary = isPrimary;
                    changed = true;
                    // Members gaining the flag are appended, members losing it go to the front,
                    // and unchanged members are appended in turn. Example: A (primary), B, C reset
                    // to C gives A at the front, then B, then C, with C now primary.
                    if (isPrimary)
                        ordered.Add(member);
                    else
                        ordered.Insert(0, member);
                }
                else
                {
                    ordered.Add(member);
                }
            }
            // The list is reassigned only when a flag changed, which stores it in the holder for
            // the next save.
            if (changed)
                list_dngrp_fkiddn = ordered.ToArray();
            return changed;
        }

        /// <summary>
        /// Rules forwarding to this DN through fkforwardtodn. The out-of-office and holiday
        /// variants below use the other two forwarding lists.
        /// </summary>
        public ExternalLineRule[] InOfficeInboundReferences
        {
            get
            {
                var result = list_inboundrule_fkforwardtodn;
                return result;
            }
        }

        public ExternalLineRule[] OutOfOfficeInboundReferences
        {
            get
            {
                var result = list_inboundrule_outofhours_fkforwardtodn;
                return result;
            }
        }

        public ExternalLineRule[] HolidayInboundReferences
        {
            get
            {
                var result = list_inboundrule_holiday_fkforwardtodn;
                return result;
            }
        }

        public HolidaysHandling HolidaysActivity
        {
            get
            {
                return fkidcalendar.HolidaysActivity;
            }
            set
            {
                fkidcalendar.HolidaysActivity = value;
            }
        }

        /// <summary>
        /// Example: a stored dialcodeprefix of 2 reads as true and is written back as 1 on the next
        /// set.
        /// </summary>
        public bool DialCodePrefix
        {
            get
            {
                return dialcodeprefix != 0;
            }
            set
            {
                dialcodeprefix = value ? 1 : 0;
            }
        }

        public string SendTo
        {
            get
            {
                return destination;
            }
            set
            {
                destination = value;
            }
        }

        public bool RemovePrefixOnDelivery
        {
            get
            {
                return removeprefix != 0;
            }
            set
            {
                removeprefix = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Asks the core root by ID, so an unsaved DN is checked with ID 0.
        /// </summary>
        public bool SystemDN
        {
            get
            {
                return PhoneSystem.CoreRoot.IsSystemDN(ID);
            }
        }

        /// <summary>
        /// Reads a routing setting from the free string named fieldname.
        /// </summary>
        private DestinationStruct GetTimeRoute(string fieldname)
        {
            DestinationStruct route;
            // A value that fails to parse, and a parsed ProceedWithNoExceptions route, are both
            // replaced by a fresh ProceedWithNoExceptions route with a null DN and an empty
            // string.
            if (DestinationStruct.TryParse(ParamListHolder.GetFreeString(this, fieldname), out route) && route.To != DestinationType.ProceedWithNoExceptions)
                return route;
            return new DestinationStruct(DestinationType.ProceedWithNoExceptions, (DN)null, "");
        }

        /// <summary>
        /// Stores the route in the text form produced by ToDestinationString, which GetTimeRoute
        /// parses back.
        /// </summary>
        private void SetTimeRoute(string fieldname, DestinationStruct route)
        {
            ParamListHolder.SetFreeString(this, fieldname, route.ToDestinationString());
        }

        public DestinationStruct HolidaysRoute
        {
            get
            {
                return GetTimeRoute("pv_holidaysroute");
            }
            set
            {
                SetTimeRoute("pv_holidaysroute", value);
            }
        }

        public DestinationStruct OutOfOfficeHoursRoute
        {
            get
            {
                return GetTimeRoute("pv_outofofficeroute");
            }
            set
            {
                SetTimeRoute("pv_outofofficeroute", value);
            }
        }

        public DestinationStruct BreakTimeRoute
        {
            get
            {
                return GetTimeRoute("pv_breaktimeroute");
            }
            set
            {
                SetTimeRoute("pv_breaktimeroute", value);
            }
        }

        /// <summary>
        /// Office hours use the "pv_officetimeroute" key; the four route properties differ only in
        /// their key.
        /// </summary>
        public DestinationStruct OfficeHoursRoute
        {
            get
            {
                return GetTimeRoute("pv_officetimeroute");
            }
            set
            {
                SetTimeRoute("pv_officetimeroute", value);
            }
        }

        public string HolidaysRoutePrompt
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_holidaysrouteprompt");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_holidaysrouteprompt", value);
            }
        }

        public string OutOfOfficeHoursRoutePrompt
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_outofofficerouteprompt");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_outofofficerouteprompt", value);
            }
        }

        public string BreakTimeRoutePrompt
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_breaktimerouteprompt");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_breaktimerouteprompt", value);
            }
        }

        public string OfficeHoursRoutePrompt
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_officetimerouteprompt");
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_officetimerouteprompt", value);
            }
        }

        /// <summary>
        /// Only the exact string "1" reads as true, so a missing value or any other text is false.
        /// Writes always store "1" or "0".
        /// </summary>
        public bool HolidaysRoutePromptEnabled
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_holidaysroutepromptenabled") == "1";
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_holidaysroutepromptenabled", value ? "1" : "0");
            }
        }

        public bool OutOfOfficeHoursRoutePromptEnabled
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_outofofficeroutepromptenabled") == "1";
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_outofofficeroutepromptenabled", value ? "1" : "0");
            }
        }

        public bool BreakTimeRoutePromptEnabled
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_breaktimeroutepromptenabled") == "1";
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_breaktimeroutepromptenabled", value ? "1" : "0");
            }
        }

        public bool OfficeHoursRoutePromptEnabled
        {
            get
            {
                return ParamListHolder.GetFreeString(this, "pv_officetimeroutepromptenabled") == "1";
            }
            set
            {
                ParamListHolder.SetFreeString(this, "pv_officetimeroutepromptenabled", value ? "1" : "0");
            }
        }
    }
}
