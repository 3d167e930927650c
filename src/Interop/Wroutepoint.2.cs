/*
 * Wraps one native route point record behind the RoutePoint interface, using P/Invoke calls into
 * the native library. The static constructor hands the type's native entry points to the generic
 * WbaseT base class, which drives construction, lookup, batch save, delete and reload. Most public
 * members forward to a linked Wdn held in the lazy _fkiddn field. That Wdn is loaded from native
 * code on first read and written back by save() through _fkiddn__saver. The script code is the
 * exception: it is read and written straight through native calls on every access.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Each instance owns a native handle, reached through Ptr, and holds at most one linked Wdn
    /// that carries the shared DN data and behaviour.
    /// </summary>
    internal class Wroutepoint : WbaseT<Wroutepoint>, RoutePoint, INativeDN, ISnapshotBuilder<RoutePoint, Wdn>
    {

	/// <summary>
	/// Builds a native route point from a parameter list. The internal ParamListHolder constructor
	/// calls it, and CreateNew passes null.
	/// </summary>
	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WroutepointSafeHandle construct_Wroutepoint(ParamListHolder original_data); 

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WroutepointSafeHandle construct_Wroutepoint_by_ID(
            int ID);

        /// <summary>
        /// Returns a native array of handles and writes its length to sz. It is paired with
        /// ReleaseArray_Wroutepoint; both are given to the base class in the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wroutepoint_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void ReleaseArray_Wroutepoint(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void destruct_Wroutepoint(IntPtr obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wroutepoint_ID(Wbase.WbaseSafeHandle obj); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool save_batch_Wroutepoint(
            Wbase.WbaseSafeHandle obj,
            Wbase.WbaseSafeHandle updateList); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool delete_batch_Wroutepoint(
            Wbase.WbaseSafeHandle obj,
            Wbase.WbaseSafeHandle updateList); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool refresh_Wroutepoint(Wbase.WbaseSafeHandle obj);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wroutepoint(
            Wbase.WbaseSafeHandle obj,
            int id);

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_batch_Wroutepoint(
            ParamListHolder.TParamListSafeHandle updateResult); 

	[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_id_from_batch_Wroutepoint(
            ParamListHolder.TParamListSafeHandle updateResult); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wroutepoint_from_batch(
            Wbase.WbaseSafeHandle obj,
            ParamListHolder.TParamListSafeHandle updateResult); 
        
        /// <summary>
        /// Typed subclass so native constructors can return a route point handle directly. The
        /// private parameterless constructor is what the interop marshaller uses to create the
        /// handle for a returned value.
        /// </summary>
        internal class WroutepointSafeHandle : WbaseT<Wroutepoint>.TWbaseSafeHandle
        {
            WroutepointSafeHandle() { }

            WroutepointSafeHandle(IntPtr ptr) : base(ptr)
            {
            }

        }

        /// <summary>
        /// The getter passes _fkiddn__initor, so the first read fetches the linked Wdn from native
        /// code, and later reads reuse the held value. The setter only stores the value in the lazy
        /// holder; nothing reaches native code until save() runs.
        /// </summary>
        internal Wdn fkiddn { 
            get { 
                return _fkiddn.getValue(_fkiddn__initor);
            }
            set {
                _fkiddn.Value = value;
            }
        }
        internal LazyEx<Wdn> _fkiddn;

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern Wdn.WdnSafeHandle get_Wroutepoint_fkiddn(Wbase.WbaseSafeHandle obj); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wroutepoint_fkiddn(
		Wbase.WbaseSafeHandle obj,
		Wbase.WbaseSafeHandle data); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wroutepoint_by_fkiddn(
		int ID,
		out int sz);

	/// <summary>
	/// A null Wdn is sent as ID 0. The native side fills sz with the count, and
	/// CreateFromIntPtrArray turns the pointer array into wrappers.
	/// </summary>
	internal static Wroutepoint[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) {
		return get_Wroutepoint_by_fkiddn(data != null ? data.ID : 0, out sz);
	    }
            );
	}

        /// <summary>
        /// Not cached: each read makes a native call and decodes sz bytes of UTF-8 at ptr. Each
        /// write goes to native code at once, outside the batched save() path.
        /// </summary>
        internal string scriptcode { 
            get { 
                    int sz;
                    IntPtr ptr = get_Wroutepoint_scriptcode(Ptr, out sz);
                    return StringTOUTFExtention.fromUTF8(ptr, sz);
            }
            set {
                    set_Wroutepoint_scriptcode(Ptr,value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wroutepoint_scriptcode(
		Wbase.WbaseSafeHandle obj,
            out int sz); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wroutepoint_scriptcode(
		Wbase.WbaseSafeHandle obj,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string data); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WroutepointSafeHandle construct_Wroutepoint_by_scriptcode(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for); 

        /// <summary>
        /// An invalid handle means no match. In that case remove_active is called and null is
        /// returned, so callers must check for null.
        /// </summary>
        internal static Wroutepoint create_by_scriptcode(string data)
        {
            WroutepointSafeHandle obj_ptr = construct_Wroutepoint_by_scriptcode(data); 
            if(obj_ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            return obj_ptr.IsInvalid ? null : new Wroutepoint(obj_ptr);
        }
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wroutepoint_by_scriptcode(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for,
            out int sz); 

        internal static Wroutepoint[] get_by_scriptcode(string data)
        {
            return CreateFromIntPtrArray(
                (out int sz) => get_Wroutepoint_by_scriptcode(data, out sz)
            );
        }


        /// <summary>
        /// Wires this type's native functions into the base class delegate fields, so the shared
        /// WbaseT code calls the route point variants. It runs before the first Wroutepoint
        /// instance is created.
        /// </summary>
        static Wroutepoint()
        {
        	_construct = construct_Wroutepoint;
            _construct_by_ID = construct_Wroutepoint_by_ID;
            _get_all = get_Wroutepoint_all;
            _release_ptr_array = ReleaseArray_Wroutepoint;
            _destruct = destruct_Wroutepoint;
            _get_ID = get_Wroutepoint_ID;
            _save_batch = save_batch_Wroutepoint;
            _delete_batch = delete_batch_Wroutepoint;
            _refresh = refresh_Wroutepoint;
            _reload = reload_Wroutepoint;
            _get_id_from_batch = get_id_from_batch_Wroutepoint;
            _reload_from_batch = reload_Wroutepoint_from_batch;
            _reload_batch = reload_batch_Wroutepoint;

        }

        /// <summary>
        /// Creates a wrapper without building a native object here; any handle comes from the base
        /// parameterless constructor.
        /// </summary>
        public Wroutepoint()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle that native code has already produced, such as one returned by
        /// create_by_scriptcode.
        /// </summary>
        internal Wroutepoint(WroutepointSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds the native object from the parameter list first, then wraps the returned handle
        /// through the handle constructor.
        /// </summary>
        internal Wroutepoint(ParamListHolder original_data)
            : this(construct_Wroutepoint(original_data))
        {
        }

	/// <summary>
	/// Lazy loader for fkiddn. An invalid native handle means no linked DN: remove_active is called
	/// and null is returned.
	/// </summary>
	private Wdn _fkiddn__initor()
        {
            Wdn.WdnSafeHandle obj_ptr = get_Wroutepoint_fkiddn(Ptr);
            if(obj_ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            return obj_ptr.IsInvalid ? null : new Wdn(obj_ptr);
        }
        /// <summary>
        /// A null value is sent as InvalidHandleValue, which clears the native link instead of
        /// passing a null handle.
        /// </summary>
        private void _fkiddn__saver(Wdn value)
        {
            set_Wroutepoint_fkiddn(Ptr, value != null ? value.Ptr : InvalidHandleValue);
        }
        /// <summary>
        /// Empty. Every constructor calls it, so it is the hook for any lazy field setup.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// The guard flag stops re-entry if saving the linked Wdn leads back into this object. The
        /// old flag value is restored in finally, so a throw cannot leave the object locked out of
        /// later saves. SaveNoReset is given _fkiddn__saver to write the link.
        /// </summary>
        internal override void save()
        {
            bool orig_update_recursion_protect = update_recursion_protect;
            try
            {
                if(!update_recursion_protect)
                {
                    update_recursion_protect = true;

                    _fkiddn     .SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = orig_update_recursion_protect;
            }
        }

        /// <summary>
        /// Same re-entry guard as save(). disposeAll is passed to the lazy holder's Reset
        /// unchanged.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool orig_ = reset_recursion_protect;
            try
            {
                if(!reset_recursion_protect)
                {
                    reset_recursion_protect = true;

                    _fkiddn .Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = orig_;
            }
        }

        /// <summary>
        /// The fkiddn property is read only when the link was loaded or changed. Reading it
        /// otherwise would run _fkiddn__initor and fetch a DN that this batch does not need.
        /// </summary>
        internal override void before_batch_upsert(WBatchUpdater update)
        {
	    if(_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
                fkiddn.apply_changes(update);

        }
        /// <summary>
        /// Unlike before_batch_upsert, this reads fkiddn without checking first, so it may load the
        /// linked Wdn from native code just to delete it.
        /// </summary>
        internal override void after_batch_delete(WBatchUpdater update)
        {
            fkiddn.apply_delete(update);
        }

        /// <summary>
        /// Two route points are equal when their linked Wdn objects are equal. If other is null,
        /// the ?. yields null, and that null is what Wdn.Equals receives.
        /// </summary>
        public bool Equals(DN other)
        {
	   return ((INativeDN) this).fkiddn.Equals(((INativeDN) other)?.fkiddn);
        }

        /// <summary>
        /// This property and the similar ones below forward to the linked Wdn. The first access
        /// therefore triggers the lazy native load, and an absent link (null) makes the access
        /// throw.
        /// </summary>
        public string AddressNumberOrData0 {
		get { return fkiddn.AddressNumberOrData0; }
		set { fkiddn.AddressNumberOrData0 = value; }
        }
        public string AddressNumberOrData1 {
		get { return fkiddn.AddressNumberOrData1; }
		set { fkiddn.AddressNumberOrData1 = value; }
        }
        public string AddressNumberOrData2 {
		get { return fkiddn.AddressNumberOrData2; }
		set { fkiddn.AddressNumberOrData2 = value; }
        }
        public string AddressNumberOrData3 {
		get { return fkiddn.AddressNumberOrData3; }
		set { fkiddn.AddressNumberOrData3 = value; }
        }
        public string AddressNumberOrData4 {
		get { return fkiddn.AddressNumberOrData4; }
		set { fkiddn.AddressNumberOrData4 = value; }
        }
        public string AddressNumberOrData5 {
		get { return fkiddn.AddressNumberOrData5; }
		set { fkiddn.AddressNumberOrData5 = value; }
        }
        public string AddressNumberOrData6 {
		get { return fkiddn.AddressNumberOrData6; }
		set { fkiddn.AddressNumberOrData6 = value; }
        }
        public string AddressNumberOrData7 {
		get { return fkiddn.AddressNumberOrData7; }
		set { fkiddn.AddressNumberOrData7 = value; }
        }
        public string AddressNumberOrData8 {
		get { return fkiddn.AddressNumberOrData8; }
		set { fkiddn.AddressNumberOrData8 = value; }
        }
        public string AddressNumberOrData9 {
		get { return fkiddn.AddressNumberOrData9; }
		set { fkiddn.AddressNumberOrData9 = value; }
        }
        public string ContactImage {
		get { return fkiddn.ContactImage; }
		set { fkiddn.ContactImage = value; }
        }
        public GroupMember[] GroupMembership {
		get { return fkiddn.GroupMembership; }
		set { fkiddn.GroupMembership = value; }
        }
        public Group[] Groups {
		get { return fkiddn.Groups; }
		set { fkiddn.Groups = value; }
        }
        public bool IsRegistered {
		get { return fkiddn.IsRegistered; }
        }
        public string Number {
		get { return fkiddn.Number; }
		set { fkiddn.Number = value; }
        }
        public VMBInformation VoiceMailBox {
		get { return fkiddn.VoiceMailBox; }
		set { fkiddn.VoiceMailBox = value; }
        }
        public Schedule Hours {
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
        /// Returns the linked Wdn's own INativeDN.fkiddn rather than the _fkiddn field itself.
        /// </summary>
        Wdn INativeDN.fkiddn { get { return ((INativeDN) fkiddn).fkiddn; } }

	public PhoneBookEntry[] PhoneBookEntries { get { return ((INativeDN) this).fkiddn.PhoneBookEntries; } }
	/// <summary>
	/// Makes a fresh forwarded GetProperties call on every read; nothing is cached here.
	/// </summary>
	public DNProperty[] Properties { get { return GetProperties(); } }
	public QueueAgent[] QueueMembership { get { return fkiddn.QueueMembership; } }

        public ExternalLineRule[] InOfficeInboundReferences { get { return fkiddn.InOfficeInboundReferences; } }
        public ExternalLineRule[] OutOfOfficeInboundReferences { get { return fkiddn.OutOfOfficeInboundReferences; } }
        public ExternalLineRule[] HolidayInboundReferences { get { return fkiddn.HolidayInboundReferences; } }


	/// <summary>
	/// Backed by scriptcode, so assignments reach native code at once, unlike the DN-backed
	/// properties.
	/// </summary>
	public string ScriptCode {
		get { return scriptcode; }
		set { scriptcode = value;}
	}

        public HolidaysHandling HolidaysActivity {
		get { return fkiddn.HolidaysActivity; }
		set { fkiddn.HolidaysActivity = value;}
	}

        public bool DialCodePrefix {
		get { return fkiddn.DialCodePrefix;}
		set { fkiddn.DialCodePrefix = value; }
	}

        public string SendTo {
		get { return fkiddn.SendTo;}
		set { fkiddn.SendTo = value; }
	}

        public bool RemovePrefixOnDelivery {
		get { return fkiddn.RemovePrefixOnDelivery;}
		set { fkiddn.RemovePrefixOnDelivery = value; }
	}

	public bool SystemDN { get { return fkiddn.SystemDN; } }

        /// <summary>
        /// Creates an unsaved route point: construct_Wroutepoint is called with a null parameter
        /// list, and a new Wdn is attached. Setting scriptcode in the initializer writes to the new
        /// native object at once. The back-link in list_routepoint_fkiddn lets the Wdn refer to
        /// this route point before either is saved.
        /// </summary>
        internal static Wroutepoint CreateNew(string dnName, string script)
	{
	    Wroutepoint ret = new Wroutepoint((ParamListHolder)null) {
	    				fkiddn = Wdn.CreateNew(dnName),
	    				scriptcode = script
				       };
	    ret.fkiddn.list_routepoint_fkiddn = new [] { ret };
	    
	    return ret;
	}

        /// <summary>
        /// ID 0 means the object was never stored, so false is returned without a native call. With
        /// &amp;&amp; the route point's own refresh runs only if the DN refresh returns true.
        /// </summary>
        public bool Refresh()
        {
            return ID == 0 ? false : fkiddn.refreshBatch() && refresh(); 
        }

        /// <summary>
        /// The batch label is built from the type name, hash code and Number, for example "Save
        /// Wroutepoint.1234 - '100'". The changes are applied and committed, and the committed
        /// result reloads this object. Both using blocks dispose the batch objects even if Commit
        /// throws.
        /// </summary>
        public void Save()
        {
            using (var update = new WBatchUpdater(string.Format("Save {2}.{0} - '{1}'", GetHashCode(), Number, GetType().Name)))
            {
                update.apply_changes(new[] { this });
                using (var result = update.Commit())
                    result.ReloadFromBatch(this);
            }
        }

        /// <summary>
        /// The deletion work happens inside DeleteBatch and when its result is disposed; the empty
        /// using body only ends that scope right away. Reading fkiddn here may load the link first.
        /// </summary>
        public void Delete()
        {
            using (WBatchUpdater.DeleteBatch(this, fkiddn, this))
            { }
        }

        /// <summary>
        /// These methods forward to the linked Wdn and share its lazy-load and null-link behaviour.
        /// </summary>
        public PhoneBookEntry CreatePhoneBookEntry() { return fkiddn.CreatePhoneBookEntry(); }
        public bool DeleteProperty(string name) { return fkiddn.DeleteProperty(name); }
        /// <summary>
        /// min_len defaults to uint.MaxValue and is passed on unchanged.
        /// </summary>
        public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue) { return fkiddn.FindContacts(number, min_len); }
        public ActiveConnection[] GetActiveConnections() { return fkiddn.GetActiveConnections(); }
        public PhoneBookEntry[] GetPhoneBookEntries() { return fkiddn.GetPhoneBookEntries(); }
        public DNProperty[] GetProperties() { return fkiddn.GetProperties(); }
        public DNProperty GetPropertyByName(string name) { return fkiddn.GetPropertyByName(name); }
        public DNProperty GetPropertyByName(string name, bool last_modified_value) { return fkiddn.GetPropertyByName(name, last_modified_value); }
        public string GetPropertyValue(string name) { return fkiddn.GetPropertyValue(name); }
        public Queue[] GetQueues() { return fkiddn.GetQueues(); }    
        public string[] GetRegistrarContacts() { return fkiddn.GetRegistrarContacts(); }
        public RegistrarRecord[] GetRegistrarContactsEx() { return fkiddn.GetRegistrarContactsEx(); }
        public RingGroup[] GetRingGroups() { return fkiddn.GetRingGroups(); }
        public Tenant GetTenant() { return fkiddn.GetTenant(); }
        public bool SetProperty(string name, string value) { return fkiddn.SetProperty(name, value); }
        public bool SetProperty(string name, string value, PropertyType type, string desc) { return fkiddn.SetProperty(name, value, type, desc); }

        /// <summary>
        /// Adds the forwarded Number, so calling this may load the linked Wdn.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + ": " + Number;
        }

        /// <summary>
        /// Stores dn directly in the lazy holder, the same way the fkiddn setter does, so no native
        /// read happens. It returns this so calls can be chained.
        /// </summary>
        public RoutePoint CatchData(Wdn dn)
        {
            _fkiddn.Value = dn;
            return this;
        }

        public bool ResetPrimaryGroup(Group g) { return fkiddn.ResetPrimaryGroup(g);}

        /// <summary>
        /// The route and prompt properties below forward to the linked Wdn, like the ones above.
        /// </summary>
        public DestinationStruct HolidaysRoute
        {
            get { return fkiddn.HolidaysRoute; }
            set { fkiddn.HolidaysRoute = value; }
        }
        
        public DestinationStruct OutOfOfficeHoursRoute
        {
            get { return fkiddn.OutOfOfficeHoursRoute; }
            set { fkiddn.OutOfOfficeHoursRoute = value; }
        }

        public DestinationStruct BreakTimeRoute
        {
            get { return fkiddn.BreakTimeRoute; }
            set { fkiddn.BreakTimeRoute = value; }
        }

        public DestinationStruct OfficeHoursRoute
        {
            get { return fkiddn.OfficeHoursRoute; }
            set { fkiddn.OfficeHoursRoute = value; }
        }

        public string HolidaysRoutePrompt
        {
            get { return fkiddn.HolidaysRoutePrompt; }
            set { fkiddn.HolidaysRoutePrompt = value; }
        }

        public bool HolidaysRoutePromptEnabled
        {
            get { return fkiddn.HolidaysRoutePromptEnabled; }
            set { fkiddn.HolidaysRoutePromptEnabled = value; }
        }

        public string OutOfOfficeHoursRoutePrompt
        {
            get { return fkiddn.OutOfOfficeHoursRoutePrompt; }
            set { fkiddn.OutOfOfficeHoursRoutePrompt = value; }
        }

        public bool OutOfOfficeHoursRoutePromptEnabled
        {
            get { return fkiddn.OutOfOfficeHoursRoutePromptEnabled; }
            set { fkiddn.OutOfOfficeHoursRoutePromptEnabled = value; }
        }

        public string BreakTimeRoutePrompt
        {
            get { return fkiddn.BreakTimeRoutePrompt; }
            set { fkiddn.BreakTimeRoutePrompt = value; }
        }

        public bool BreakTimeRoutePromptEnabled
        {
            get { return fkiddn.BreakTimeRoutePromptEnabled; }
            set { fkiddn.BreakTimeRoutePromptEnabled = value; }
        }

        public string OfficeHoursRoutePrompt
        {
            get { return fkiddn.OfficeHoursRoutePrompt; }
            set { fkiddn.OfficeHoursRoutePrompt = value; }
        }

        public bool OfficeHoursRoutePromptEnabled
        {
            get { return fkiddn.OfficeHoursRoutePromptEnabled; }
            set { fkiddn.OfficeHoursRoutePromptEnabled = value; }
        }
   }
}
