namespace SOLLAVEX.Configuration.Interop {
    using System;
    using System.Net.WebSockets;
    using System.Security;
    using System.Security.Cryptography;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using Tenant = SOLLAVEX.Configuration.Tenant;

    // Doxygen: An anchor so that we can link to this class 
    internal class Wspecialmenu : WbaseT<Wspecialmenu>, SpecialMenu, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<DN>, INativeDN, ISnapshotBuilder<SpecialMenu, Wdn>
    {
        internal LazyEx<Wdn> _fkiddn = new LazyEx<Wdn>();

        /**
        to pass data from C# to C++ a structure of named arguments is used. 
        <pre>
         ParamListHolder construct_data = new ParamListHolder(); 
         construct_data.PutIfSupplied("Arg1", 3453);
         construct_data.PutIfSupplied("Arg2", "something");
         (ParamListHolder.TParamListSafeHandle can also be used)
        </pre>
        \internal
        \b Wspecialmenu_construct @n
        
        accepted named arguments: \n

        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WspecialmenuSafeHandle construct_Wspecialmenu(ParamListHolder original_data);

        /**
         \internal
         \b Wspecialmenu_construct_by_ID @n
         Constructs the object identified by ID. If such an object doesn't exist, it is created
        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WspecialmenuSafeHandle construct_Wspecialmenu_by_ID(int ID);

        /**
         \internal
         \b Wspecialmenu_get_all @n
         Returns an array with all objects. 
        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wspecialmenu_all(out int sz);

        /**
        \internal
        \b Wspecialmenu_ReleaseArray @n
        Releases array allocated by get_Wspecialmenu_all
        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wspecialmenu(
            IntPtr add);

        /**
        \internal
        \b Wspecialmenu_destruct @n
        Deletes Wspecialmenu_t and all associated data
        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wspecialmenu(
            IntPtr obj);

        /**
        \internal
        \b Wspecialmenu_get_ID @n
        
        accepted named arguments: \n

        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wspecialmenu_ID(Wbase.WbaseSafeHandle obj);

        /** 
        \internal
        \b Wspecialmenu_save_batch @n
        
        accepted named arguments: \n

        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wspecialmenu(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        /** 
        \internal
        \b Wspecialmenu_delete_batch @n
        
        accepted named arguments: \n

        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wspecialmenu(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        /**
        \internal
        \b Wspecialmenu_refresh @n
        Reloads current object's properties from configuration database
        */ 
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wspecialmenu(Wbase.WbaseSafeHandle obj);

        /**
        \internal
        \b Wspecialmenu_set_ID @n
        Reloads object data from configuration database using provided ID
        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wspecialmenu(Wbase.WbaseSafeHandle obj, int id);

        /**
        \internal
        \b Wspecialmenu_reload @n
        Reloads Wspecialmenu from provided RawBytes
        */

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wspecialmenu(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wspecialmenu(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wspecialmenu_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /**
        \@n
        Gets the value of Member - A reference to YFDN PBX Object \@n
        
        \b get_Wspecialmenu_fkiddn
        
        C++ declaration:  @code Wdn Wspecialmenu::get_fkiddn()const; @endcode
        
        accepted named arguments: \n
        

        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wspecialmenu_fkiddn(Wbase.WbaseSafeHandle obj);

        /**
        \@n
        Sets the value of Member - A reference to YFDN PBX Object \@n
        
        \b set_Wspecialmenu_fkiddn
        
        C++ declaration:  @code void Wspecialmenu::set_fkiddn(Wdn val); @endcode

        accepted named arguments: \n
        

        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wspecialmenu_fkiddn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        /**
         \internal
         \b Wspecialmenu_get_by_fkiddn @n
         Returns an array with objects by key. 
        */
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wspecialmenu_by_fkiddn(int ID, out int sz);
        /**
        \internal  @n
        Gets the Wdn based on by_fkiddn  @n
        */
        internal static Wspecialmenu[] get_by_fkiddn(Wdn data)
        {
            // A null Wdn is sent to the native lookup as ID 0; CreateFromIntPtrArray owns the
            // native array returned with its size in sz.
            return CreateFromIntPtrArray((out int sz) => get_Wspecialmenu_by_fkiddn(data?.ID ?? 0, out sz));
        }
        /// <summary>
        /// The base class calls into the native library only through these delegates, so every slot
        /// must be bound before any instance is created or listed; a slot left unset leaves that
        /// operation with no native function for this type.
        /// </summary>
        static Wspecialmenu()
        {
            _construct = construct_Wspecialmenu;
            _construct_by_ID = construct_Wspecialmenu_by_ID;
            _get_all = get_Wspecialmenu_all;
            _release_ptr_array = ReleaseArray_Wspecialmenu;
            _destruct = destruct_Wspecialmenu;
            _get_ID = get_Wspecialmenu_ID;
            _save_batch = save_batch_Wspecialmenu;
            _delete_batch = delete_batch_Wspecialmenu;
            _refresh = refresh_Wspecialmenu;
            _reload = reload_Wspecialmenu;
            _get_id_from_batch = get_id_from_batch_Wspecialmenu;
            _reload_from_batch = reload_Wspecialmenu_from_batch;
            _reload_batch = reload_batch_Wspecialmenu;
        }
        /**
        \internal
        \b Wspecialmenu_SafeHandle @n
        Wrapper class for holding object's unmanaged reference
        */
        internal class WspecialmenuSafeHandle : TWbaseSafeHandle
        {
            /// <summary>
            /// The parameterless private constructor lets the interop marshaller create the handle
            /// when a native call returns a WspecialmenuSafeHandle.
            /// </summary>
            private WspecialmenuSafeHandle() : base() { }
            private WspecialmenuSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        public Wspecialmenu() : base()
        {
            InitLazyReaders();
        }

        internal Wspecialmenu(WspecialmenuSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }


        /// <summary>
        /// A null ParamListHolder is passed to the native constructor as well, which is how
        /// CreateNew gets an empty native object before any field is set.
        /// </summary>
        internal Wspecialmenu(ParamListHolder original_data) : this(construct_Wspecialmenu(original_data)) { }

        // Doxygen: Gets the PBX Object
        internal Wdn fkiddn
        {
            // The linked Wdn is read from native code only on first access and then cached; nearly
            // every public property below goes through this getter, so the first property read
            // costs one native call.
            get { return _fkiddn.getValue(new LazyEx<Wdn>.Initializer(_fkiddn__initor)); }
            // Setting the value marks the lazy field as changed, so save and before_batch_upsert
            // later push the new reference to native code.
            set { _fkiddn.Value = value; }
        }

        private Wdn _fkiddn__initor()
        {
            var obj = get_Wspecialmenu_fkiddn(Ptr);
            // On an invalid handle the active handle registration is dropped before returning, so
            // a missing link yields null and leaves no stale handle entry.
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return obj.IsInvalid ? null : new Wdn(obj);
        }

        private void _fkiddn__saver(Wdn value)
        {
            // A null Wdn is written as the invalid handle value, which clears the reference on the
            // native side.
            set_Wspecialmenu_fkiddn(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {
        }

        internal override void save()
        {
            // The previous flag value is kept and restored in finally, so a nested save reached
            // through the linked Wdn returns at once instead of looping, and the flag goes back
            // even when the saver throws.
            bool rp_old_value = update_recursion_protect;

            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;

                    // SaveNoReset writes the pending value but keeps the cached Wdn, so later
                    // property reads still see the same object after saving.
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = rp_old_value;
            }
        }

        // Doxygen: Resets lazy readers
        internal override void reset(bool disposeAll = false)
        {
            // Same re-entry guard as save: resetting the Wdn may lead back here, and the flag
            // stops that loop while finally restores it after an exception.
            bool rp_old_value = reset_recursion_protect;

            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;

                    _fkiddn.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = rp_old_value;
            }
        }

        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            // The linked Wdn is added to the batch only when it was loaded or replaced; otherwise
            // the fkiddn getter would force a native read just to save nothing.
            if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
            {
                // The Wdn holds all the shared extension data, so its changes must be queued in
                // the same batch as this entry or the properties set through this wrapper would
                // never be stored.
                fkiddn.apply_changes(update);
            }
        }

        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            // The fkiddn getter loads the Wdn here if it was never read, so its delete is always
            // added to the batch after this entry's own delete.
            fkiddn.apply_delete(update);
        }

        //DN
        public bool Equals(DN other)
        {
            // Two entries count as equal when their linked Wdn objects are equal; if other is null
            // the Wdn is compared with null.
            return (((INativeDN)this).fkiddn).Equals(((INativeDN)other)?.fkiddn);
        }
        /// <summary>
        /// Doxygen: Address Number Or Data 0
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData0
        {
            get { return fkiddn.AddressNumberOrData0; }
            set { fkiddn.AddressNumberOrData0 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 1
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData1
        {
            get { return fkiddn.AddressNumberOrData1; }
            set { fkiddn.AddressNumberOrData1 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 2
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData2
        {
            get { return fkiddn.AddressNumberOrData2; }
            set { fkiddn.AddressNumberOrData2 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 3
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData3
        {
            get { return fkiddn.AddressNumberOrData3; }
            set { fkiddn.AddressNumberOrData3 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 4
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData4
        {
            get { return fkiddn.AddressNumberOrData4; }
            set { fkiddn.AddressNumberOrData4 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 5
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData5
        {
            get { return fkiddn.AddressNumberOrData5; }
            set { fkiddn.AddressNumberOrData5 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 6
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData6
        {
            get { return fkiddn.AddressNumberOrData6; }
            set { fkiddn.AddressNumberOrData6 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 7
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData7
        {
            get { return fkiddn.AddressNumberOrData7; }
            set { fkiddn.AddressNumberOrData7 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 8
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData8
        {
            get { return fkiddn.AddressNumberOrData8; }
            set { fkiddn.AddressNumberOrData8 = value; }
        }


        /// <summary>
        /// Doxygen: Address Number Or Data 9
        /// <remarks>In the case of a Speed Dial, this is the Destination Number and the next members (1,2,3...) 
        ///  are used for SpecialMenu ring groups.</remarks>
        /// </summary>
        public string AddressNumberOrData9
        {
            get { return fkiddn.AddressNumberOrData9; }
            set { fkiddn.AddressNumberOrData9 = value; }
        }


        /// <summary>
        /// Doxygen: Contact image
        /// <remarks>Object contains image as a Base64-encoded PNG file</remarks>
        /// </summary>
        public string ContactImage
        {
            get { return fkiddn.ContactImage; }
            set { fkiddn.ContactImage = value; }
        }


        /// <summary>
        /// Doxygen: The members of the Group
        /// </summary>
        public GroupMember[] GroupMembership
        {
            get { return fkiddn.GroupMembership; }
            set { fkiddn.GroupMembership = value; }
        }


        /// <summary>
        /// Doxygen: The groups of the entity
        /// </summary>
        public Group[] Groups
        {
            get { return fkiddn.Groups; }
            set { fkiddn.Groups = value; }
        }


        /// <summary>
        /// Doxygen: Returns true if at least one contact is registered from this extension
        /// </summary>
        public bool IsRegistered
        {
            get { return fkiddn.IsRegistered; }
        }


        /// <summary>
        /// Doxygen: DN (Extension) number
        /// </summary>
        public string Number
        {
            get { return fkiddn.Number; }
            set { fkiddn.Number = value; }
        }


        /// <summary>
        /// Doxygen: Voice mail associated to the DN.
        /// <remarks>If <c>null</c>, default mail box is used.</remarks>
        /// </summary>
        public VMBInformation VoiceMailBox
        {
            get { return fkiddn.VoiceMailBox; }
            set { fkiddn.VoiceMailBox = value; }
        }


        /// <summary>
        /// Doxygen: The time period of the schedule
        /// </summary>
        public Schedule Hours
        {
            get { return fkiddn.Hours; }
            set { fkiddn.Hours = value; }
        }


        /// <summary>
        /// Doxygen: The scheduled times for Office hours and Out of Office hours inbound calls and recordings
        /// <remarks>Type <see cref="RuleHoursType.SPECIFIED_BY_COMPANY_SCHEDULE"/> means the time is defined by Company's <see cref="OfficeHours"/>.
        ///  <br/>Type <see cref="RuleHoursType.CUSTOM"/> means the limits are taken from <see cref="CalendarHours"/> property.</remarks>
        /// </summary>
        public RuleHoursType CalendarHoursType
        {
            get { return fkiddn.CalendarHoursType; }
            set { fkiddn.CalendarHoursType = value; }
        }


        /// <summary>
        /// Doxygen: The scheduled times for Office hours and Out of Office hours inbound calls and recordings
        /// <remarks>Valid only if property <see cref="CalendarHoursType"/> has value <see cref="RuleHoursType.CUSTOM"/>.
        ///  Otherwise returns <c>null</c>.
        ///  <br/>In JSON format represents a relative calendar event"\"RepeatType\": 3, \"DateType\": 2, \"DetailsJson\" : {\"Date\": { \"Day\": 23, \"Month\": 6, \"WeekOfMonth\": 1, \"DayOfWeek\": 1 }..}
        ///  <br/>Possible types:
        ///  <list type="bullet">
        ///  <item><term> RepeatType</term><description> (int) <see cref="CalendarEvent.RepeatTypeEnum"/></description></item>
        ///  <item><term> DateType</term><description> (int)<see cref="CalendarEvent.DateTypeEnum"/></description></item>
        ///  <item><term> DetailsJson.Date.Day</term><description> (int)</description></item>
        ///  <item><term> DetailsJson.Date.Month</term><description> (int)<see cref="Month"/></description></item>
        ///  <item><term> DetailsJson.Date.WeekOfMonth</term><description> (int)<see cref="WeekOfMonth"/></description></item>
        ///  <item><term> DetailsJson.Date.DayOfWeek</term><description> (int)<see cref="CalendarHelper.WeekDay"/></description></item>
        ///  </list>
        /// </remarks>
        /// </summary>
        public RuleHours CalendarHours
        {
            get { return fkiddn.CalendarHours; }
            set { fkiddn.CalendarHours = value; }
        }


        // INativeDN
        Wdn INativeDN.fkiddn => fkiddn;

        /// <summary>
        /// Doxygen: The phone book entries associated with the DN
        /// </summary>
        public PhoneBookEntry[] PhoneBookEntries
        {
            get { return fkiddn.PhoneBookEntries; }
        }


        /// <summary>
        /// Doxygen: The properties of the DN
        /// </summary>
        public DNProperty[] Properties
        {
            // Unlike the other properties this one calls GetProperties, so every read fetches the
            // list again instead of using a cached value.
            get { return GetProperties(); }
        }


        /// <summary>
        /// Doxygen: The queue memberships of the DN
        /// </summary>
        public QueueAgent[] QueueMembership
        {
            get { return fkiddn.QueueMembership; }
        }


        /// <summary>
        /// Doxygen: In-Office-Hours inbound calls forwarded to this DN
        /// </summary>
        public ExternalLineRule[] InOfficeInboundReferences
        {
            get { return fkiddn.InOfficeInboundReferences; }
        }


        /// <summary>
        /// Doxygen: Out-Of-Office-Hours inbound calls forwarded to this DN
        /// </summary>
        public ExternalLineRule[] OutOfOfficeInboundReferences
        {
            get { return fkiddn.OutOfOfficeInboundReferences; }
        }


        /// <summary>
        /// Doxygen: Holiday inbound calls forwarded to this DN
        /// </summary>
        public ExternalLineRule[] HolidayInboundReferences
        {
            get { return fkiddn.HolidayInboundReferences; }
        }


        /// <summary>
        /// Doxygen: What to do with holidays
        /// </summary>
        public HolidaysHandling HolidaysActivity
        {
            get { return fkiddn.HolidaysActivity; }
            set { fkiddn.HolidaysActivity = value; }
        }


        /// <summary>
        /// Doxygen: In specific cases three extra digits are added as a prefix to the selected
        /// sub-DN. In specific cases like this this toggle should be set to ON.
        /// </summary>
        public bool DialCodePrefix
        {
            get { return fkiddn.DialCodePrefix; }
            set { fkiddn.DialCodePrefix = value; }
        }


        /// <summary>
        /// Doxygen: Send and delivery options regarding the attached voice message and send.
        /// </summary>
        public string SendTo
        {
            get { return fkiddn.SendTo; }
            set { fkiddn.SendTo = value; }
        }


        /// <summary>
        /// Doxygen: This value specifies if the forwarding rule prefix should be removed or not
        /// </summary>
        public bool RemovePrefixOnDelivery
        {
            get { return fkiddn.RemovePrefixOnDelivery; }
            set { fkiddn.RemovePrefixOnDelivery = value; }
        }


        /// <summary>
        /// Doxygen: Checks if the DN is a System DN
        /// </summary>
        public bool SystemDN
        {
            get { return fkiddn.SystemDN; }
        }


        /// <summary>
        /// Doxygen: Create an empty object in BRIVOLIA DataBase
        /// </summary>
        //specialmenu
        internal static Wspecialmenu CreateNew(string dnName)
        {
            // The null ParamListHolder builds an empty native object, and the new Wdn is set
            // through the property so it counts as changed and will be saved.
            var specialMenu = new Wspecialmenu((ParamListHolder)null) { fkiddn = Wdn.CreateNew(dnName) };
            // The back-link from the Wdn to this entry is set right away, so the pair is complete
            // before the first Save; otherwise the Wdn would have no entry listed for it.
            specialMenu.fkiddn.list_specialmenu_fkiddn = new Wspecialmenu[] { specialMenu };
            return specialMenu;
        }


        /// <summary>
        /// Doxygen: Updates current object with the fresh values from configuration database
        /// <returns>true if successfully refreshed</returns>
        /// </summary>
        public bool Refresh()
        {
            // An ID of 0 means the object was never stored, so it returns false without calling
            // native code. The Wdn is refreshed first, and this entry's own refresh runs only if
            // that succeeds.
            return ID != 0 && (this.fkiddn.refreshBatch() && refresh());
        }


        /// <summary>
        /// Doxygen: Updates database with values from the object
        /// <remarks>For example, sets custom values and calls Save() to update database with changes you made.
        /// Throws an exception if the object is invalid.</remarks>
        /// </summary>
        // YFDN
        public void Save()
        {
            // The batch name includes ToString, which reads Number and therefore loads the linked
            // Wdn.
            using (var update = new PhoneSystem.WBatchUpdater($"Save {this}"))
            {
                // apply_changes reaches before_batch_upsert, which adds the Wdn's changes, so this
                // entry and its extension are committed together or not at all.
                update.apply_changes(new Wbase[] { this });
                using (var res = update.Commit())
                {
                    // The commit result is loaded back into this object so that IDs set by the
                    // store on a first save are seen by the caller.
                    res.ReloadFromBatch(this);
                }
            }
        }


        /// <summary>
        /// Doxygen: Deletes the DN from the configuration
        /// <remarks>Throws an exception if any of the DN, it's phone book entry, or it's Group membership was in use,
        /// otherwise - deletes</remarks>
        /// </summary>
        // YFDN 
        public void Delete()
        {
            // This entry is passed twice and its Wdn once; the using block disposes the delete
            // batch straight away, and that is all this method needs to do.
            using (PhoneSystem.WBatchUpdater.DeleteBatch(this, this, this.fkiddn))
            {
            }
        }


        /// <summary>
        /// Doxygen: Create a new <see cref="PhoneBookEntry"/> for the current DN
        /// </summary>
        /// <returns> new <see cref="PhoneBookEntry"/> with default values</returns>
        // YFDN
        public PhoneBookEntry CreatePhoneBookEntry()
        {
            return this.fkiddn.CreatePhoneBookEntry();
        }


        /// <summary>
        /// Doxygen: Delete a DN property
        /// </summary>
        /// <param name="name">Name of the property to be deleted</param>
        /// <returns>`true` on success</returns>
        // YFDN
        public bool DeleteProperty(string name)
        {
            return this.fkiddn.DeleteProperty(name);
        }


        /// <summary>
        /// Doxygen: Search for contacts that match the given phone number
        /// </summary>
        /// <param name:"number">destination phone number</param>
        /// <param name:"min_len">minimum length of the phone number to compare</param>
        /// <returns>`PhoneBookEntry[]` of results</returns>
        // YFDN
        public PhoneBookEntry[] FindContacts(string number, uint min_len = 0xffffffff)
        {
            // The default min_len of 0xffffffff is uint.MaxValue, passed on unchanged to the Wdn
            // search.
            return this.fkiddn.FindContacts(number, min_len);
        }


        /// <summary>
        /// Doxygen: Returns the DN's active connections
        /// </summary>
        /// <returns>`ActiveConnection[]` of results</returns>
        // YFDN
        public ActiveConnection[] GetActiveConnections()
        {
            return this.fkiddn.GetActiveConnections();
        }


        /// <summary>
        /// Doxygen: Returns the DN's <see cref="PhoneBookEntry"/>s
        /// </summary>
        /// <returns>Array of<see cref="PhoneBookEntry"/> associated with the DN</returns>
        // YFDN
        public PhoneBookEntry[] GetPhoneBookEntries()
        {
            return this.fkiddn.GetPhoneBookEntries();
        }


        /// <summary>
        /// Doxygen: Gets all the DN's <see cref="DNProperty"/>s
        /// </summary>
        /// <returns>Array of<see cref="DNProperty"/> associated with the DN</returns>
        // YFDN
        public DNProperty[] GetProperties()
        {
            return this.fkiddn.GetProperties();
        }


        /// <summary>
        /// Doxygen: Get the value of a DN property
        /// </summary>
        /// <remarks>This method fetches data from the configuration database. If you need more data
        /// about a property, use GetPropertyByName.</remarks>
        /// <param name="name">name of the queried property</param>
        /// <returns><see cref="DNProperty"/> object with the result or <c>null</c> if the value was not found</returns>
        // YFDN
        public DNProperty GetPropertyByName(string name)
        {
            return this.fkiddn.GetPropertyByName(name);
        }


        /// <summary>
        /// Doxygen: Get the value of a DN property in more detail
        /// </summary>
        /// <param name="name">name of the queried property</param>
        /// <param name="last_modified_value">Get the value of DN property ordered by <see cref="T:DNProperty.Modified"/> value</param>
        /// <returns><see cref="DNProperty"/> object with the result or <c>null</c> if the value was not found</returns>
        // YFDN
        public DNProperty GetPropertyByName(string name, bool last_modified_value)
        {
            return this.fkiddn.GetPropertyByName(name, last_modified_value);
        }


        /// <summary>
        /// Doxygen: Get the value of a DN property as a string
        /// </summary>
        /// <remarks>This method fetches data from the configuration database. If you need more data
        /// about a property, use GetPropertyByName.</remarks>
        /// <param name="name">name of the queried property</param>
        /// <returns><see cref="DNProperty"/> object value or <c>null</c> if the value was not found</returns>
        // YFDN
        public string GetPropertyValue(string name)
        {
            return this.fkiddn.GetPropertyValue(name);
        }


        /// <summary>
        /// Doxygen: Gets <see cref="Queue"/> information for the DN
        /// </summary>
        /// <returns><see cref="Queue"/> object with the result.</returns>
        // YFDN
        public Queue[] GetQueues()
        {
            return this.fkiddn.GetQueues();
        }


        /// <summary>
        /// Doxygen: Returns the addresses of all the DN's registered contacts
        /// </summary>
        /// <returns>Array of contacts</returns>
        // YFDN
        public string[] GetRegistrarContacts()
        {
            return this.fkiddn.GetRegistrarContacts();
        }


        /// <summary>
        /// Doxygen: Returns the addresses of all the DN's registered contacts + expiration time and device user agent string
        /// </summary>
        /// <returns>Array of contacts</returns>
        // YFDN
        public RegistrarRecord[] GetRegistrarContactsEx()
        {
            return this.fkiddn.GetRegistrarContactsEx();
        }


        /// <summary>
        /// Doxygen: Retrieve all Ring Group is this extension part of
        /// </summary>
        /// <returns><see cref="RingGroup"/> array</returns>
        // YFDN
        public RingGroup[] GetRingGroups()
        {
            return this.fkiddn.GetRingGroups();
        }


        /// <summary>
        /// Doxygen: Get the Tenant Object to whom this entity belongs
        /// </summary>
        /// <returns><see cref="Tenant"/> object</returns>
        // YFDN
        public Tenant GetTenant()
        {
            return this.fkiddn.GetTenant();
        }


        /// <summary>
        /// Doxygen: Set value for a DN property
        /// </summary>
        /// <param name="name">name of the property to be set</param>
        /// <param name="value">value to be set</param>
        /// <returns>`true` if the property was successfully set</returns>
        // YFDN
        public bool SetProperty(string name, string value)
        {
            return this.fkiddn.SetProperty(name, value);
        }


        /// <summary>
        /// Doxygen: Set value for a DN property
        /// </summary>
        /// <param name="name">name of the property to be set</param>
        /// <param name="value">value to be set</param>
        /// <param name="type">type of the new value</param>
        /// <param name="desc">description of the property to be set</param>
        /// <returns>`true` if the property was successfully set</returns>
        // YFDN
        public bool SetProperty(string name, string value, PropertyType type, string desc)
        {
            return this.fkiddn.SetProperty(name, value, type, desc);
        }


        public override string ToString()
        {
            // Reading Number here loads the linked Wdn, so ToString can make a native call on
            // first use.
            return base.ToString() + ": " + this.Number;
        }


        // ISnapshotBuilder
        public SpecialMenu CatchData(Wdn dn)
        {
            // Setting Value marks the Wdn as changed, like the fkiddn setter, so a later save will
            // write the new link.
            _fkiddn.Value = dn;
            // The same instance is returned, not a copy, so the snapshot and this object share all
            // their state.
            return this;
        }
        /// <summary>
        /// Doxygen: Resets primary group.
        /// </summary>
        /// <param name="g">Group to set</param>
        /// <returns>true if group was specified and all members were actually updated.</returns>
        // YFDN
        public bool ResetPrimaryGroup(Group g)
        {
            return this.fkiddn.ResetPrimaryGroup(g);
        }


        // SMenu

        /// <summary>
        /// Doxygen: Gets or sets the parameters of the destination for the holidays.
        /// </summary>
        public DestinationStruct HolidaysRoute
        {
            get { return fkiddn.HolidaysRoute; }
            set { fkiddn.HolidaysRoute = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets the parameters of the destination for outside office hours.
        /// </summary>
        public DestinationStruct OutOfOfficeHoursRoute
        {
            get { return fkiddn.OutOfOfficeHoursRoute; }
            set { fkiddn.OutOfOfficeHoursRoute = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets the parameters of the destination for break time.
        /// </summary>
        public DestinationStruct BreakTimeRoute
        {
            get { return fkiddn.BreakTimeRoute; }
            set { fkiddn.BreakTimeRoute = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets the parameters of the destination for business hours.
        /// </summary>
        public DestinationStruct OfficeHoursRoute
        {
            get { return fkiddn.OfficeHoursRoute; }
            set { fkiddn.OfficeHoursRoute = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets the path to the wav file - holidays prompt.
        /// </summary>
        public string HolidaysRoutePrompt
        {
            get { return fkiddn.HolidaysRoutePrompt; }
            set { fkiddn.HolidaysRoutePrompt = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets property that enables the holidays prompt.
        /// </summary>
        public bool HolidaysRoutePromptEnabled
        {
            get { return fkiddn.HolidaysRoutePromptEnabled; }
            set { fkiddn.HolidaysRoutePromptEnabled = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets the path to the wav file - outside office hours.
        /// </summary>
        public string OutOfOfficeHoursRoutePrompt
        {
            get { return fkiddn.OutOfOfficeHoursRoutePrompt; }
            set { fkiddn.OutOfOfficeHoursRoutePrompt = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets property that enables the outside office hours' prompt.
        /// </summary>
        public bool OutOfOfficeHoursRoutePromptEnabled
        {
            get { return fkiddn.OutOfOfficeHoursRoutePromptEnabled; }
            set { fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets the path to the wav file - break times.
        /// </summary>
        public string BreakTimeRoutePrompt
        {
            get { return fkiddn.BreakTimeRoutePrompt; }
            set { fkiddn.BreakTimeRoutePrompt = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets property that enables the breaks prompt.
        /// </summary>
        public bool BreakTimeRoutePromptEnabled
        {
            get { return fkiddn.BreakTimeRoutePromptEnabled; }
            set { fkiddn.BreakTimeRoutePromptEnabled = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets the path to the wav file - business hours.
        /// </summary>
        public string OfficeHoursRoutePrompt
        {
            get { return fkiddn.OfficeHoursRoutePrompt; }
            set { fkiddn.OfficeHoursRoutePrompt = value; }
        }


        /// <summary>
        /// Doxygen: Gets or sets property that enables the business hours prompt.
        /// </summary>
        public bool OfficeHoursRoutePromptEnabled
        {
            get { return fkiddn.OfficeHoursRoutePromptEnabled; }
            set { fkiddn.OfficeHoursRoutePromptEnabled = value; }
        }
    }
}
