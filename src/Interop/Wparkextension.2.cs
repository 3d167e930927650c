/*
 * Wraps a native park-extension record as a managed object and delegates nearly all DN data and
 * behaviour to a linked Wdn that is loaded lazily. The static constructor hands the native entry
 * points to the generic base, so shared base code can construct, enumerate, save, delete, refresh
 * and reload records of this type. The link is read on first access through _fkiddn__initor and
 * written back through _fkiddn__saver when save runs; reset clears the cached link. Save builds a
 * batch, applies changes, commits and reloads from the commit, while Delete runs a delete batch.
 * Because most public members read fkiddn, the first such access loads the linked record.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using PhoneSystem.Internal;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Park extension whose own native record mainly holds the link to a DN record; the DN-facing
    /// interfaces are met by forwarding to that linked Wdn.
    /// </summary>
    internal class Wparkextension : WbaseT<Wparkextension>, ParkExtension, DN, IOMStorable, IOMRemovable, IOMSnapshot, IEquatable<object>, ICalendarHolder, IDisposable, IEquatable<DN>, INativeDN, ISnapshotBuilder<ParkExtension, Wdn>
    {
        /// <summary>
        /// Typed handle for the native park-extension object; the private parameterless constructor
        /// lets the interop marshaler create it when a native call returns one.
        /// </summary>
        internal class WparkextensionSafeHandle : TWbaseSafeHandle 
        {
            private WparkextensionSafeHandle() : base() { }
            private WparkextensionSafeHandle(IntPtr ptr) : base(ptr) { }
        }

		/// <summary>
		/// Static fields of a generic base are separate for each closed type, so these assignments
		/// set the native callbacks only for WbaseT&lt;Wparkextension&gt;.
		/// </summary>
		static Wparkextension()
		{
			WbaseT<Wparkextension>._construct = construct_Wparkextension;
			WbaseT<Wparkextension>._construct_by_ID = construct_Wparkextension_by_ID;
			WbaseT<Wparkextension>._get_all = get_Wparkextension_all;
			WbaseT<Wparkextension>._release_ptr_array = ReleaseArray_Wparkextension;

			WbaseT<Wparkextension>._destruct = destruct_Wparkextension;
			WbaseT<Wparkextension>._get_ID = get_Wparkextension_ID;
			WbaseT<Wparkextension>._save_batch = save_batch_Wparkextension;
			WbaseT<Wparkextension>._delete_batch = delete_batch_Wparkextension;
			WbaseT<Wparkextension>._refresh = refresh_Wparkextension;
			WbaseT<Wparkextension>._reload = reload_Wparkextension;
			WbaseT<Wparkextension>._get_id_from_batch = get_id_from_batch_Wparkextension;
			WbaseT<Wparkextension>._reload_from_batch = reload_Wparkextension_from_batch;
			WbaseT<Wparkextension>._reload_batch = reload_batch_Wparkextension;
		}

        /// <summary>
        /// Both constructors run InitLazyReaders after the base has taken or created the native
        /// handle.
        /// </summary>
        public Wparkextension() : base() { InitLazyReaders(); }
        internal Wparkextension(WparkextensionSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparkextensionSafeHandle construct_Wparkextension(ParamListHolder original_data);
        /// <summary>
        /// original_data is passed to the native constructor as given; CreateNew passes null here.
        /// </summary>
        internal Wparkextension(ParamListHolder original_data) : this(construct_Wparkextension(original_data)) { }

        /// <summary>
        /// Reading goes through the lazy holder, which calls _fkiddn__initor only when no value is
        /// cached yet; assigning replaces the cached value without any native call.
        /// </summary>
        internal Wdn fkiddn
        {
            get { return _fkiddn.getValue(_fkiddn__initor); }
            set { _fkiddn.Value = value; }
        }

		/// <summary>
		/// Holds the linked Wdn; save, reset, before_batch_upsert and CatchData all work on this
		/// holder rather than on the property.
		/// </summary>
		internal LazyEx<Wdn> _fkiddn;
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wparkextension_fkiddn(
            Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wparkextension_fkiddn(
            Wbase.WbaseSafeHandle obj,
            Wbase.WbaseSafeHandle data);
        /// <summary>
        /// A null Wdn is sent as ID 0; the native side returns a pointer array and its length,
        /// which CreateFromIntPtrArray turns into managed wrappers.
        /// </summary>
        internal static Wparkextension[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => { return get_Wparkextension_by_fkiddn(data == null ? 0 : data.ID, out sz); });
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparkextension_by_fkiddn(int ID, out int sz);
        /// <summary>
        /// Returns null instead of a wrapper when the native link handle is invalid.
        /// </summary>
        private Wdn _fkiddn__initor()
        {
            Wdn.WdnSafeHandle val = get_Wparkextension_fkiddn(Ptr);
            if (val.IsInvalid)
                // ссылка на несущестующий объект
                Wbase.WbaseSafeHandle.remove_active();
            return val.IsInvalid ? null : new Wdn(val);
        }
        /// <summary>
        /// Writes the link into the native object; null clears it by passing InvalidHandleValue.
        /// </summary>
        private void _fkiddn__saver(Wdn value)
        {
            set_Wparkextension_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        } 


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WparkextensionSafeHandle construct_Wparkextension_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wparkextension_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wparkextension(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wparkextension(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wparkextension_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wparkextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wparkextension(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wparkextension(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wparkextension(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wparkextension(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wparkextension(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wparkextension_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);


        private void InitLazyReaders()
        {
        }
        /// <summary>
        /// The flag guards against re-entry: a nested save reached while the link is being written
        /// sees the flag set and does nothing. The earlier value is restored in finally, so the
        /// flag is not left set even if writing the link throws.
        /// </summary>
        internal override void save()
        {
            var val = update_recursion_protect;
            try
            {
                if(!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // SaveNoReset hands the cached value to _fkiddn__saver and keeps that value
                    // cached afterwards.
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = val;
            }
        }
        /// <summary>
        /// Same re-entry guard as save, with its own flag, so a reset that loops back through
        /// linked objects stops after the first pass; disposeAll is passed on to the holder.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var val = reset_recursion_protect;
            try
            {
                if(!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkiddn.Reset( disposeAll );
                }
            }
            finally
            {
                reset_recursion_protect = val;
            }
        }
        /// <summary>
        /// Linked DN changes are added to the batch only when the link was loaded or assigned, so
        /// an untouched park extension does not load its Wdn just to add it to the batch.
        /// </summary>
        internal override void before_batch_upsert( PhoneSystem.WBatchUpdater update )
        {
            if( _fkiddn.IsValueCreated || _fkiddn.IsValueChanged )
                    fkiddn.apply_changes( update );
        }

        /// <summary>
        /// Reads fkiddn without checking the holder first, loading the link if needed, so the
        /// linked DN's delete joins the same batch.
        /// </summary>
        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            fkiddn.apply_delete(update);
        }


		
		/// <summary>
		/// Two DNs are equal when their underlying native Wdns are equal; a null other passes null
		/// to Wdn.Equals.
		/// </summary>
		public bool Equals(DN other)
		{
			return ((INativeDN)this).fkiddn.Equals(((INativeDN)other)?.fkiddn);
		}

			
            /// <summary>
            /// Each forwarding property reads fkiddn, which loads the link on first use; setters
            /// change the Wdn, and those changes reach storage when before_batch_upsert applies
            /// them during Save.
            /// </summary>
            public String AddressNumberOrData0
            { 
            	get { return fkiddn.AddressNumberOrData0; } 
                set { fkiddn.AddressNumberOrData0 = value; } 
            }

            public String AddressNumberOrData1
            { 
            	get { return fkiddn.AddressNumberOrData1; } 
                set { fkiddn.AddressNumberOrData1 = value; } 
            }

            public String AddressNumberOrData2
            { 
            	get { return fkiddn.AddressNumberOrData2; } 
                set { fkiddn.AddressNumberOrData2 = value; } 
            }

            public String AddressNumberOrData3
            { 
            	get { return fkiddn.AddressNumberOrData3; } 
                set { fkiddn.AddressNumberOrData3 = value; } 
            }

            public String AddressNumberOrData4
            { 
            	get { return fkiddn.AddressNumberOrData4; } 
                set { fkiddn.AddressNumberOrData4 = value; } 
            }

            public String AddressNumberOrData5
            { 
            	get { return fkiddn.AddressNumberOrData5; } 
                set { fkiddn.AddressNumberOrData5 = value; } 
            }

            public String AddressNumberOrData6
            { 
            	get { return fkiddn.AddressNumberOrData6; } 
                set { fkiddn.AddressNumberOrData6 = value; } 
            }

            public String AddressNumberOrData7
            { 
            	get { return fkiddn.AddressNumberOrData7; } 
                set { fkiddn.AddressNumberOrData7 = value; } 
            }

            public String AddressNumberOrData8
            { 
            	get { return fkiddn.AddressNumberOrData8; } 
                set { fkiddn.AddressNumberOrData8 = value; } 
            }

            public String AddressNumberOrData9
            { 
            	get { return fkiddn.AddressNumberOrData9; } 
                set { fkiddn.AddressNumberOrData9 = value; } 
            }

            public String ContactImage
            { 
            	get { return fkiddn.ContactImage; } 
                set { fkiddn.ContactImage = value; } 
            }

            public GroupMember[] GroupMembership
            { 
            	get { return fkiddn.GroupMembership; } 
                set { fkiddn.GroupMembership = value; } 
            }

            public Group[] Groups
            { 
            	get { return fkiddn.Groups; } 
                set { fkiddn.Groups = value; } 
            }

            /// <summary>
            /// Read-only, because the value comes from registration state held by the Wdn.
            /// </summary>
            public Boolean IsRegistered
            { 
            	get { return fkiddn.IsRegistered; } 
            }

            public String Number
            { 
            	get { return fkiddn.Number; } 
                set { fkiddn.Number = value; } 
            }

            public VMBInformation VoiceMailBox
            { 
            	get { return fkiddn.VoiceMailBox; } 
                set { fkiddn.VoiceMailBox = value; } 
            }

            public Schedule Hours
            { 
            	get { return fkiddn.Hours; } 
                set { fkiddn.Hours = value; } 
            }

            public RuleHoursType CalendarHoursType
            { 
            	get { return fkiddn.CalendarHoursType; } 
                set { fkiddn.CalendarHoursType = value; } 
            }

            public RuleHours CalendarHours
            { 
            	get { return fkiddn.CalendarHours; } 
                set { fkiddn.CalendarHours = value; } 
            }

		/// <summary>
		/// Asks the Wdn for its own INativeDN.fkiddn rather than returning the link directly, so
		/// the result comes from whatever the Wdn reports as its native DN.
		/// </summary>
		Wdn INativeDN.fkiddn => ((INativeDN)fkiddn).fkiddn;
		/// <summary>
		/// Also goes through the Wdn's INativeDN view before reading its phone-book entries.
		/// </summary>
		public PhoneBookEntry[] PhoneBookEntries => ((INativeDN)fkiddn).fkiddn.PhoneBookEntries;

        /// <summary>
        /// Calls GetProperties on every read; nothing is cached here.
        /// </summary>
        public DNProperty[] Properties { get => GetProperties(); }
        public QueueAgent[] QueueMembership => fkiddn.QueueMembership;
        public ExternalLineRule[] InOfficeInboundReferences => fkiddn.InOfficeInboundReferences;
        public ExternalLineRule[] OutOfOfficeInboundReferences => fkiddn.OutOfOfficeInboundReferences;
        public ExternalLineRule[] HolidayInboundReferences => fkiddn.HolidayInboundReferences;
        public HolidaysHandling HolidaysActivity { get => fkiddn.HolidaysActivity; set => fkiddn.HolidaysActivity = value; }
        public bool DialCodePrefix { get => fkiddn.DialCodePrefix; set => fkiddn.DialCodePrefix = value; }
        public string SendTo { get => fkiddn.SendTo; set => fkiddn.SendTo = value; }
        public bool RemovePrefixOnDelivery { get => fkiddn.RemovePrefixOnDelivery; set => fkiddn.RemovePrefixOnDelivery = value; }
        public bool SystemDN => fkiddn.SystemDN;

        /// <summary>
        /// Creates an unsaved park extension together with a new DN named dnName.
        /// </summary>
        internal static Wparkextension CreateNew(string dnName)
        {
            var wpark = new Wparkextension( original_data: null ) { fkiddn = Wdn.CreateNew( dnName ) };
            // The back-link makes this park extension the single entry in the new Wdn's
            // park-extension list, so the Wdn can find its owner before either is saved.
            wpark.fkiddn.list_parkextension_fkiddn = new Wparkextension[] { wpark };
            return wpark;
        }
        /// <summary>
        /// An ID of 0 means the record has no stored copy yet, so Refresh returns false without a
        /// native call. Otherwise the Wdn is refreshed first, and this record only if that
        /// succeeds.
        /// </summary>
        public bool Refresh() { return ID != 0 && fkiddn.refreshBatch() && refresh(); }
        /// <summary>
        /// The batch label reads Number, which loads the link if it is not loaded yet.
        /// </summary>
        public void Save()
        {
            using( var batch = new PhoneSystem.WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'") )
            {
                // apply_changes adds this object to the batch; this is the path by which
                // before_batch_upsert can add the linked DN's changes.
                batch.apply_changes( this );
                using( var commit = batch.Commit() )
                {
                    // After commit, the object reloads from the commit result, for example to pick
                    // up IDs the store assigned to new records. The commit is disposed before the
                    // batch.
                    commit.ReloadFromBatch( this );
                }
            }
        }
        /// <summary>
        /// This object is passed as both arguments to DeleteBatch; the using block has an empty
        /// body because the deletion happens inside DeleteBatch and during disposal of what it
        /// returns.
        /// </summary>
        public void Delete() { using( PhoneSystem.WBatchUpdater.DeleteBatch( this, this ) ) { } }

        public PhoneBookEntry CreatePhoneBookEntry() { return fkiddn.CreatePhoneBookEntry(); }
        public bool DeleteProperty( string name ) { return fkiddn.DeleteProperty( name ); }
        /// <summary>
        /// The default min_len is uint.MaxValue and is passed through unchanged to the Wdn.
        /// </summary>
        public PhoneBookEntry[] FindContacts( string number, uint min_len = 4294967295 ) { return fkiddn.FindContacts( number, min_len ); }
        public ActiveConnection[] GetActiveConnections() { return fkiddn.GetActiveConnections(); }
        public PhoneBookEntry[] GetPhoneBookEntries() { return fkiddn.GetPhoneBookEntries(); }
        public DNProperty[] GetProperties() { return fkiddn.GetProperties(); }
        public DNProperty GetPropertyByName( string name ) { return fkiddn.GetPropertyByName( name ); }
        public DNProperty GetPropertyByName( string name, bool last_modified_value ) { return fkiddn.GetPropertyByName( name, last_modified_value ); }
        public string GetPropertyValue( string name ) { return fkiddn.GetPropertyValue( name ); }
        public Queue[] GetQueues() { return fkiddn.GetQueues(); }
        public string[] GetRegistrarContacts() { return fkiddn.GetRegistrarContacts(); }
        public RegistrarRecord[] GetRegistrarContactsEx() { return fkiddn.GetRegistrarContactsEx(); }
        public RingGroup[] GetRingGroups() { return fkiddn.GetRingGroups(); }
        public Tenant GetTenant() { return fkiddn.GetTenant(); }
        public bool SetProperty( string name, string value ) { return fkiddn.SetProperty( name, value ); }
        public bool SetProperty( string name, string value, PropertyType type, string desc ) { return fkiddn.SetProperty( name, value, type, desc ); }
        /// <summary>
        /// Appends Number to the base text, so it loads the linked DN if needed.
        /// </summary>
        public override string ToString() { return base.ToString() + ": " + Number; }

        /// <summary>
        /// Replaces the cached link with dn without any native call and returns this, so it can be
        /// chained; the change is written only on a later save.
        /// </summary>
        public ParkExtension CatchData( Wdn dn ) { _fkiddn.Value = dn; return this; }
        public bool ResetPrimaryGroup( Group g ) { return fkiddn.ResetPrimaryGroup( g ); }
        /// <summary>
        /// The route and prompt properties below forward to the Wdn in the same way as the
        /// properties above.
        /// </summary>
        public DestinationStruct HolidaysRoute { get => fkiddn.HolidaysRoute; set => fkiddn.HolidaysRoute = value; }
        public DestinationStruct OutOfOfficeHoursRoute { get => fkiddn.OutOfOfficeHoursRoute; set => fkiddn.OutOfOfficeHoursRoute = value; }
        public DestinationStruct BreakTimeRoute { get => fkiddn.BreakTimeRoute; set => fkiddn.BreakTimeRoute = value; }
        public DestinationStruct OfficeHoursRoute { get => fkiddn.OfficeHoursRoute; set => fkiddn.OfficeHoursRoute = value; }
        public string HolidaysRoutePrompt { get => fkiddn.HolidaysRoutePrompt; set => fkiddn.HolidaysRoutePrompt = value; }
        public bool HolidaysRoutePromptEnabled { get => fkiddn.HolidaysRoutePromptEnabled; set => fkiddn.HolidaysRoutePromptEnabled = value; }
        public string OutOfOfficeHoursRoutePrompt { get => fkiddn.OutOfOfficeHoursRoutePrompt; set => fkiddn.OutOfOfficeHoursRoutePrompt = value; }
        public bool OutOfOfficeHoursRoutePromptEnabled { get => fkiddn.OutOfOfficeHoursRoutePromptEnabled; set => fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }
        public string BreakTimeRoutePrompt { get => fkiddn.BreakTimeRoutePrompt; set => fkiddn.BreakTimeRoutePrompt = value; }
        public bool BreakTimeRoutePromptEnabled { get => fkiddn.BreakTimeRoutePromptEnabled; set => fkiddn.BreakTimeRoutePromptEnabled = value; }
        public string OfficeHoursRoutePrompt { get => fkiddn.OfficeHoursRoutePrompt; set => fkiddn.OfficeHoursRoutePrompt = value; }
        public bool OfficeHoursRoutePromptEnabled { get => fkiddn.OfficeHoursRoutePromptEnabled; set => fkiddn.OfficeHoursRoutePromptEnabled = value; }
    }
}
