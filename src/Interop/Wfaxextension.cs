/*
 * Wraps one native fax-extension record behind the FaxExtension interface. Its own scalar fields
 * (auth ID, auth password, fax e-mail) are read and written straight through P/Invoke calls on the
 * object's native handle. The number-level data lives in a separate Wdn record, reached through
 * the lazily loaded fkiddn link, and almost every public member forwards to that record. The
 * static constructor gives the inherited base code the native entry points for construction,
 * listing, release, ID and batch operations, and that base code drives the native lifecycle. Save
 * builds a WBatchUpdater, commits it and reloads this object from the result, while the batch
 * hooks bring the linked Wdn into the same updater.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Pairs the native fax record with its Wdn; CatchData is the ISnapshotBuilder hook that takes
    /// an already loaded Wdn instead of reading it from native code.
    /// </summary>
    internal class Wfaxextension : WbaseT<Wfaxextension>, FaxExtension, INativeDN, ISnapshotBuilder<FaxExtension, Wdn>
    {
        /// <summary>
        /// The handle type that the construct imports return, so the marshaller wraps the raw
        /// pointer; the parameterless constructor is the one the marshaller needs to create it.
        /// </summary>
        internal class WfaxextensionSafeHandle : TWbaseSafeHandle
        {
            WfaxextensionSafeHandle() : base() { }
            WfaxextensionSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        /// <summary>
        /// Runs once, before the first instance or static member of this class is used, so these
        /// delegates are in place before inherited code calls them for a Wfaxextension.
        /// </summary>
        static Wfaxextension()
        {
            _construct = new __construct(construct_Wfaxextension);
            _construct_by_ID = new __construct_by_ID(construct_Wfaxextension_by_ID);
            _get_all = new __get_array(get_Wfaxextension_all);

            // Registered so that arrays returned by get_Wfaxextension_all and the get_by_* lookups
            // can be given back to native code.
            _release_ptr_array = new __release_ptr_array(ReleaseArray_Wfaxextension);

            _destruct = new __destruct(destruct_Wfaxextension);
            _get_ID = new __get_ID(get_Wfaxextension_ID);

            _save_batch = new __save_batch(save_batch_Wfaxextension);
            _delete_batch = new __delete_batch(delete_batch_Wfaxextension);
            _refresh = new __refresh(refresh_Wfaxextension);
            _reload = new __reload(reload_Wfaxextension);

            _get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Wfaxextension);
            _reload_from_batch = new __reload_from_batch(reload_Wfaxextension_from_batch);
            _reload_batch = new __reload_batch(reload_batch_Wfaxextension);
        }
        /// <summary>
        /// InitLazyReaders has an empty body here, so both constructors leave the fkiddn holder as
        /// the field initially is until it is first read or set.
        /// </summary>
        public Wfaxextension() : base()
        {
            InitLazyReaders();
        }
        internal Wfaxextension(WfaxextensionSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Creates a new native object from original_data and then wraps its handle through the
        /// handle constructor; CreateNew passes null here.
        /// </summary>
        internal Wfaxextension(ParamListHolder original_data) : this(construct_Wfaxextension(original_data))
        {
            // nothing
        }
		#region create/delete from Native and release

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfaxextensionSafeHandle construct_Wfaxextension(ParamListHolder original_data);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfaxextensionSafeHandle construct_Wfaxextension_by_ID(int ID);
		/// <summary>
		/// Returns a native pointer array and writes its element count to sz; the array must be
		/// released with ReleaseArray_Wfaxextension.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_all(out int sz);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void ReleaseArray_Wfaxextension(IntPtr add);

		/// <summary>
		/// Takes a raw IntPtr rather than a safe handle, because it is called as _destruct while
		/// the handle itself is being released.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void destruct_Wfaxextension(IntPtr obj);
		#endregion create/delete from Native and release

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_Wfaxextension_ID(WbaseSafeHandle obj);


		#region batch operations

		/// <summary>
		/// Both add this object's save or delete to the native update list in updateList; the bool
		/// reports whether native code accepted it.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool save_batch_Wfaxextension(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool delete_batch_Wfaxextension(WbaseSafeHandle obj, WbaseSafeHandle updateList);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool refresh_Wfaxextension(WbaseSafeHandle obj);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wfaxextension(WbaseSafeHandle obj, int id);

		/// <summary>
		/// These three work on the param list that a committed batch returns: reading the stored
		/// ID, reloading every object, or reloading one object from it.
		/// </summary>
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_batch_Wfaxextension(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern int get_id_from_batch_Wfaxextension(ParamListHolder.TParamListSafeHandle updateResult);
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool reload_Wfaxextension_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
		#endregion batch operations

		#region internal level property

		/// <summary>
		/// Reading loads the linked Wdn through _fkiddn__initor on first access; writing only
		/// replaces the cached value, and native code sees it only when save() runs _fkiddn__saver.
		/// </summary>
		internal Wdn fkiddn
		{
			get
			{
				return _fkiddn.getValue(_fkiddn__initor);
			}
			set
			{
				_fkiddn.Value = value;
			}
		}

		internal LazyEx<Wdn> _fkiddn;
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Wdn.WdnSafeHandle get_Wfaxextension_fkiddn(WbaseSafeHandle obj);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfaxextension_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

		/// <summary>
		/// A null Wdn is sent as ID 0; the native list is wrapped into managed objects by
		/// CreateFromIntPtrArray and may be empty.
		/// </summary>
		internal static Wfaxextension[] get_by_fkiddn(Wdn data)
		{
			return CreateFromIntPtrArray(new __get_array(delegate (out int sz) { return get_Wfaxextension_by_fkiddn(data?.ID ?? 0, out sz); }));
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_by_fkiddn(int ID, out int sz);


		/// <summary>
		/// Native code returns UTF-8 bytes plus their length in sz, which fromUTF8 decodes; the
		/// setter marshals as UTF-8 and writes at once, without the cached, deferred path that
		/// fkiddn uses.
		/// </summary>
		internal string authid
		{
			get
			{
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wfaxextension_authid(this.Ptr, out sz), sz);
			}
			set
			{
				set_Wfaxextension_authid(this.Ptr, value);
			}
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_authid(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfaxextension_authid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		/// <summary>
		/// Looks up one record by auth ID; an invalid handle means no match, so
		/// WbaseSafeHandle.remove_active is called and null is returned, which callers must check.
		/// </summary>
		internal static Wfaxextension create_by_authid(string data)
		{
			WfaxextensionSafeHandle handle = construct_Wfaxextension_by_authid(data);
			if(handle.IsInvalid)
				WbaseSafeHandle.remove_active();

			return handle.IsInvalid ? (Wfaxextension)null : new Wfaxextension(handle);
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfaxextensionSafeHandle construct_Wfaxextension_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		/// <summary>
		/// Returns every record with this auth ID, unlike create_by_authid, which returns a single
		/// object or null.
		/// </summary>
		internal static Wfaxextension[] get_by_authid(string data)
		{
			return CreateFromIntPtrArray(new __get_array(delegate (out int sz) { return get_Wfaxextension_by_authid(data, out sz); }));
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);


		/// <summary>
		/// Same immediate UTF-8 read and write as authid, applied to the password field.
		/// </summary>
		internal string authpswd
		{
			get
			{
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wfaxextension_authpswd(this.Ptr, out sz), sz);
			}
			set
			{
				set_Wfaxextension_authpswd(this.Ptr, value);
			}
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_authpswd(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfaxextension_authpswd(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		/// <summary>
		/// Same null-on-no-match pattern as create_by_authid, searching by password value.
		/// </summary>
		internal static Wfaxextension create_by_authpswd(string data)
		{
			WfaxextensionSafeHandle handle = construct_Wfaxextension_by_authpswd(data);
			if(handle.IsInvalid)
				WbaseSafeHandle.remove_active();

			return handle.IsInvalid ? (Wfaxextension)null : new Wfaxextension(handle);
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfaxextensionSafeHandle construct_Wfaxextension_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		internal static Wfaxextension[] get_by_authpswd(string data)
		{
			return CreateFromIntPtrArray(new __get_array(delegate (out int sz) { return get_Wfaxextension_by_authpswd(data, out sz); }));
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);


		/// <summary>
		/// Backing field for FaxEmailAddress, stored directly on the native record.
		/// </summary>
		internal string faxemail
		{
			get
			{
				int sz;
				return StringTOUTFExtention.fromUTF8(get_Wfaxextension_faxemail(this.Ptr, out sz), sz);
			}
			set
			{
				set_Wfaxextension_faxemail(this.Ptr, value);
			}
		}

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_faxemail(WbaseSafeHandle obj, out int sz);

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wfaxextension_faxemail(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

		/// <summary>
		/// Returns null when no record has this fax e-mail, after calling remove_active for the
		/// invalid handle.
		/// </summary>
		internal static Wfaxextension create_by_faxemail(string data)
		{
			WfaxextensionSafeHandle handle = construct_Wfaxextension_by_faxemail(data);
			if(handle.IsInvalid)
				WbaseSafeHandle.remove_active();

			return handle.IsInvalid ? (Wfaxextension)null : new Wfaxextension(handle);
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WfaxextensionSafeHandle construct_Wfaxextension_by_faxemail([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

		/// <summary>
		/// Multi-result counterpart of create_by_faxemail.
		/// </summary>
		internal static Wfaxextension[] get_by_faxemail(string data)
		{
			return CreateFromIntPtrArray(new __get_array(delegate (out int sz) { return get_Wfaxextension_by_faxemail(data, out sz); }));
		}
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wfaxextension_by_faxemail([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

		#region lazy readers init/fini
		/// <summary>
		/// Loader for the fkiddn holder: an invalid handle means the record has no linked Wdn, and
		/// the loader returns null instead of wrapping it.
		/// </summary>
		Wdn _fkiddn__initor()
		{
			Wdn.WdnSafeHandle handle = get_Wfaxextension_fkiddn(Ptr);
			if(handle.IsInvalid)
				WbaseSafeHandle.remove_active();

			return handle.IsInvalid ? (Wdn)null : new Wdn(handle);
		}

		/// <summary>
		/// A null Wdn is sent as InvalidHandleValue so that native code clears the link; otherwise
		/// the Wdn's own handle is passed.
		/// </summary>
		void _fkiddn__saver(Wdn value)
		{
			set_Wfaxextension_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
		}

		void InitLazyReaders()
        {
		}
		#endregion lazy readers init/fini

		#endregion

		/// <summary>
		/// The flag's previous value is captured and restored in finally, so a nested save() during
		/// this one does nothing, and the flag is reset even if the saver throws. Only the fkiddn
		/// link is written here, because the string fields were already written by their setters.
		/// </summary>
		internal override void save()
		{
			bool save = update_recursion_protect;
			try
			{
				if(!update_recursion_protect)
				{
					update_recursion_protect = true;
					_fkiddn.SaveNoReset(_fkiddn__saver);
				}
			}
			finally
			{
				update_recursion_protect = save;
			}
		}
		/// <summary>
		/// Uses the same guard-and-restore pattern as save(), so a reset that re-enters through
		/// linked objects stops at this object.
		/// </summary>
		internal override void reset(bool disposeAll = false)
		{
			bool _reset = reset_recursion_protect;
			try
			{
				if(!reset_recursion_protect)
				{
					reset_recursion_protect = true;
					_fkiddn.Reset(disposeAll);
				}
			}
			finally
			{
				reset_recursion_protect = _reset;
			}
		}
		/// <summary>
		/// Checks the holder first so that an untouched link is not loaded from native code only to
		/// be saved again; the Wdn's changes go into the same updater.
		/// </summary>
		internal override void before_batch_upsert(WBatchUpdater update)
		{
			if(_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
				fkiddn.apply_changes(update);
		}
		/// <summary>
		/// Reads fkiddn without a check, so the Wdn is loaded here if it was not already, and its
		/// deletion joins the same batch.
		/// </summary>
		internal override void after_batch_delete(WBatchUpdater update)
		{
			fkiddn.apply_delete(update);
		}
		/// <summary>
		/// Two DNs are equal when their linked Wdn records are equal; a null other compares this
		/// Wdn with null.
		/// </summary>
		public bool Equals(DN other)
		{
			return ((INativeDN)this).fkiddn.Equals(((INativeDN)other)?.fkiddn);
		}

		/// <summary>
		/// Creates a native object without seed data plus a new Wdn for the number, then sets the
		/// Wdn's back-reference list to this single wrapper, so both sides point at each other
		/// before the first Save.
		/// </summary>
		internal static Wfaxextension CreateNew(string number)
		{
			Wfaxextension dn = new Wfaxextension((ParamListHolder)null) { fkiddn = Wdn.CreateNew(number) };
			dn.fkiddn.list_faxextension_fkiddn = new Wfaxextension[] { dn };
			return dn;
		}

		/// <summary>
		/// ID 0 means the record was never stored, so the method returns false without native
		/// calls; &amp;&amp; stops at the first failure, so the fax record is refreshed only after
		/// its Wdn refreshed.
		/// </summary>
		public bool Refresh()
		{
			return ID != 0 && fkiddn.refreshBatch() && (refresh());
		}

		/// <summary>
		/// The batch label uses the type name, hash code and number in {2}.{0} - '{1}' order, for
		/// example "Save Wfaxextension.12345 - '100'". After the commit, this object is reloaded
		/// from the batch result, so values such as a new ID show up here.
		/// </summary>
		public void Save()
		{
			using(WBatchUpdater update = new WBatchUpdater(string.Format("Save {2}.{0} - '{1}'", GetHashCode(), Number, GetType().Name)))
			{
				update.apply_changes(this);
				using(WBatchUpdater.WBatchResult result = update.Commit())
					result.ReloadFromBatch(this);
			}
		}

		/// <summary>
		/// DeleteBatch does all the work; the empty using block only disposes the object it
		/// returns, straight away.
		/// </summary>
		public void Delete()
		{
			using(WBatchUpdater.DeleteBatch(this, this)) { }
		}

		/// <summary>
		/// From here on, most members forward to the linked Wdn, so the first call loads it through
		/// fkiddn.
		/// </summary>
		public PhoneBookEntry CreatePhoneBookEntry()
		{
			return fkiddn.CreatePhoneBookEntry();
		}

		public bool DeleteProperty(string name)
		{
			return fkiddn.DeleteProperty(name);
		}

		/// <summary>
		/// The default min_len of uint.MaxValue is passed through unchanged, so Wdn.FindContacts
		/// decides what it means.
		/// </summary>
		public PhoneBookEntry[] FindContacts(string number, uint min_len = uint.MaxValue)
		{
			return fkiddn.FindContacts(number, min_len);
		}


		public ActiveConnection[] GetActiveConnections()
		{
			return fkiddn.GetActiveConnections();
		}

		public PhoneBookEntry[] GetPhoneBookEntries()
		{
			return fkiddn.GetPhoneBookEntries();
		}

		public DNProperty[] GetProperties()
		{
			return fkiddn.GetProperties();
		}

		public DNProperty GetPropertyByName(string name)
		{
			return fkiddn.GetPropertyByName(name);
		}

		public DNProperty GetPropertyByName(string name, bool last_modified_value)
		{
			return fkiddn.GetPropertyByName(name, last_modified_value);
		}

		public string GetPropertyValue(string name)
		{
			return fkiddn.GetPropertyValue(name);
		}

		public Queue[] GetQueues()
		{
			return fkiddn.GetQueues();
		}

		public string[] GetRegistrarContacts()
		{
			return fkiddn.GetRegistrarContacts();
		}

		public RegistrarRecord[] GetRegistrarContactsEx()
		{
			return fkiddn.GetRegistrarContactsEx();
		}

		public RingGroup[] GetRingGroups()
		{
			return fkiddn.GetRingGroups();
		}

		public Tenant GetTenant()
		{
			return fkiddn.GetTenant();
		}

		/// <summary>
		/// Property writes go to the Wdn, so they are shared by everything linked to that number.
		/// </summary>
		public bool SetProperty(string name, string value)
		{
			return fkiddn.SetProperty(name, value);
		}

		public bool SetProperty(string name, string value, PropertyType type, string desc)
		{
			return fkiddn.SetProperty(name, value, type, desc);
		}


		/// <summary>
		/// Public name for the native faxemail field; the setter writes immediately, not at Save.
		/// </summary>
		public string FaxEmailAddress
		{
			get
			{
				return faxemail;
			}

			set
			{
				faxemail = value;
			}
		}

		/// <summary>
		/// Not a native column: it is kept as a free string under the key "pv_outboundcallerid"
		/// through ParamListHolder on this object.
		/// </summary>
		public string OutboundCallerId
		{
			get
			{
				return ParamListHolder.GetFreeString(this, "pv_outboundcallerid");
			}

			set
			{
				ParamListHolder.SetFreeString(this, "pv_outboundcallerid", value);
			}
		}

		/// <summary>
		/// Public name for authpswd; like AuthID, its reads and writes go straight to the native
		/// record.
		/// </summary>
		public string AuthPassword
		{
			get
			{
				return authpswd;
			}

			set
			{
				authpswd = value;
			}
		}

		public string AuthID
		{
			get
			{
				return authid;
			}

			set
			{
				authid = value;
			}
		}

		/// <summary>
		/// AddressNumberOrData0 to AddressNumberOrData9 all live on the Wdn and are only forwarded
		/// here.
		/// </summary>
		public string AddressNumberOrData0
		{
			get
			{
				return fkiddn.AddressNumberOrData0;
			}

			set
			{
				fkiddn.AddressNumberOrData0 = value;
			}
		}

		public string AddressNumberOrData1
		{
			get
			{
				return fkiddn.AddressNumberOrData1;
			}

			set
			{
				fkiddn.AddressNumberOrData1 = value;
			}
		}

		public string AddressNumberOrData2
		{
			get
			{
				return fkiddn.AddressNumberOrData2;
			}

			set
			{
				fkiddn.AddressNumberOrData2 = value;
			}
		}

		public string AddressNumberOrData3
		{
			get
			{
				return fkiddn.AddressNumberOrData3;
			}

			set
			{
				fkiddn.AddressNumberOrData3 = value;
			}
		}

		public string AddressNumberOrData4
		{
			get
			{
				return fkiddn.AddressNumberOrData4;
			}

			set
			{
				fkiddn.AddressNumberOrData4 = value;
			}
		}

		public string AddressNumberOrData5
		{
			get
			{
				return fkiddn.AddressNumberOrData5;
			}

			set
			{
				fkiddn.AddressNumberOrData5 = value;
			}
		}

		public string AddressNumberOrData6
		{
			get
			{
				return fkiddn.AddressNumberOrData6;
			}

			set
			{
				fkiddn.AddressNumberOrData6 = value;
			}
		}

		public string AddressNumberOrData7
		{
			get
			{
				return fkiddn.AddressNumberOrData7;
			}

			set
			{
				fkiddn.AddressNumberOrData7 = value;
			}
		}

		public string AddressNumberOrData8
		{
			get
			{
				return fkiddn.AddressNumberOrData8;
			}

			set
			{
				fkiddn.AddressNumberOrData8 = value;
			}
		}

		public string AddressNumberOrData9
		{
			get
			{
				return fkiddn.AddressNumberOrData9;
			}

			set
			{
				fkiddn.AddressNumberOrData9 = value;
			}
		}

		public string ContactImage
		{
			get
			{
				return fkiddn.ContactImage;
			}

			set
			{
				fkiddn.ContactImage = value;
			}
		}

		/// <summary>
		/// Group membership and groups belong to the Wdn, so setting them here changes the linked
		/// number record.
		/// </summary>
		public GroupMember[] GroupMembership
		{
			get
			{
				return fkiddn.GroupMembership;
			}

			set
			{
				fkiddn.GroupMembership = value;
			}
		}

		public Group[] Groups
		{
			get
			{
				return fkiddn.Groups;
			}

			set
			{
				fkiddn.Groups = value;
			}
		}

		/// <summary>
		/// Read-only, because registration state is reported by the Wdn and not set through this
		/// wrapper.
		/// </summary>
		public bool IsRegistered
		{
			get
			{
				return fkiddn.IsRegistered;
			}
		}

		/// <summary>
		/// The extension number is a Wdn field; ToString and the Save batch label both read it from
		/// there.
		/// </summary>
		public string Number
		{
			get
			{
				return fkiddn.Number;
			}

			set
			{
				fkiddn.Number = value;
			}
		}

		public VMBInformation VoiceMailBox
		{
			get
			{
				return fkiddn.VoiceMailBox;
			}

			set
			{
				fkiddn.VoiceMailBox = value;
			}
		}

		public Schedule Hours
		{
			get
			{
				return fkiddn.Hours;
			}

			set
			{
				fkiddn.Hours = value;
			}
		}

		public RuleHoursType CalendarHoursType
		{
			get
			{
				return fkiddn.CalendarHoursType;
			}

			set
			{
				fkiddn.CalendarHoursType = value;
			}
		}

		public RuleHours CalendarHours
		{
			get
			{
				return fkiddn.CalendarHours;
			}

			set
			{
				fkiddn.CalendarHours = value;
			}
		}

		/// <summary>
		/// The explicit INativeDN implementation exposes the internal link, so Equals can reach it
		/// through an INativeDN cast on any DN.
		/// </summary>
		Wdn INativeDN.fkiddn
		{
			get
			{
				return this.fkiddn;
			}
		}

		public PhoneBookEntry[] PhoneBookEntries
		{
			get
			{
				return fkiddn.PhoneBookEntries;
			}
		}

		/// <summary>
		/// Calls GetProperties on every read rather than caching the array.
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
				return fkiddn.QueueMembership;		
			}
		}

		public ExternalLineRule[] InOfficeInboundReferences
		{
			get
			{
				return fkiddn.InOfficeInboundReferences;
			}
		}

		public ExternalLineRule[] OutOfOfficeInboundReferences
		{
			get
			{
				return fkiddn.OutOfOfficeInboundReferences;
			}
		}

		public ExternalLineRule[] HolidayInboundReferences
		{
			get
			{
				return fkiddn.HolidayInboundReferences;
			}
		}

		public HolidaysHandling HolidaysActivity
		{
			get
			{
				return fkiddn.HolidaysActivity;
			}

			set
			{
				fkiddn.HolidaysActivity = value;
			}
		}

		public bool DialCodePrefix
		{
			get
			{
				return fkiddn.DialCodePrefix;
			}

			set
			{
				fkiddn.DialCodePrefix = value;
			}
		}

		public string SendTo
		{
			get
			{
				return fkiddn.SendTo;
			}

			set
			{
				fkiddn.SendTo = value;
			}
		}

		public bool RemovePrefixOnDelivery
		{
			get
			{
				return fkiddn.RemovePrefixOnDelivery;
			}

			set
			{
				fkiddn.RemovePrefixOnDelivery = value;
			}
		}

		/// <summary>
		/// Read-only flag taken from the Wdn.
		/// </summary>
		public bool SystemDN
		{
			get
			{
				return fkiddn.SystemDN;
			}
		}

		/// <summary>
		/// Appends the Wdn number to the base text, for example "&lt;base&gt;: 100" when Number is
		/// "100".
		/// </summary>
		public override string ToString()
		{
			return  base.ToString() + ": " + Number;
		}


		/// <summary>
		/// Sets the cached Wdn value directly, as the fkiddn setter does, so a snapshot can supply
		/// the Wdn without a native read; returns this so that calls can be chained.
		/// </summary>
		public FaxExtension CatchData(Wdn dn)
		{
			_fkiddn.Value = dn;
			return this;
		}

		/// <summary>
		/// Primary-group changes are made on the Wdn, which holds the group data.
		/// </summary>
		public bool ResetPrimaryGroup(Group g)
		{
			return fkiddn.ResetPrimaryGroup(g);
		}

		/// <summary>
		/// The four routes (holidays, out of office, break time, office hours) are
		/// DestinationStruct values held by the Wdn.
		/// </summary>
		public DestinationStruct HolidaysRoute
		{
			get
			{
				return fkiddn.HolidaysRoute;
			}

			set
			{
				fkiddn.HolidaysRoute = value;
			}
		}

		public DestinationStruct OutOfOfficeHoursRoute
		{
			get
			{
				return fkiddn.OutOfOfficeHoursRoute;
			}

			set
			{
				fkiddn.OutOfOfficeHoursRoute = value;
			}
		}

		public DestinationStruct BreakTimeRoute
		{
			get
			{
				return fkiddn.BreakTimeRoute;
			}

			set
			{
				fkiddn.BreakTimeRoute = value;
			}
		}

		public DestinationStruct OfficeHoursRoute
		{
			get
			{
				return fkiddn.OfficeHoursRoute;
			}

			set
			{
				fkiddn.OfficeHoursRoute = value;
			}
		}

		/// <summary>
		/// Each route also has a prompt string and an enabled flag, and all of them are forwarded
		/// to the Wdn.
		/// </summary>
		public string HolidaysRoutePrompt
		{
			get
			{
				return fkiddn.HolidaysRoutePrompt;
			}

			set
			{
				fkiddn.HolidaysRoutePrompt = value;
			}
		}

		public bool HolidaysRoutePromptEnabled
		{
			get
			{
				return fkiddn.HolidaysRoutePromptEnabled;
			}

			set
			{
				fkiddn.HolidaysRoutePromptEnabled = value;
			}
		}

		public string OutOfOfficeHoursRoutePrompt
		{
			get
			{
				return fkiddn.OutOfOfficeHoursRoutePrompt;
			}

			set
			{
				fkiddn.OutOfOfficeHoursRoutePrompt = value;
			}
		}

		public bool OutOfOfficeHoursRoutePromptEnabled
		{
			get
			{
				return fkiddn.OutOfOfficeHoursRoutePromptEnabled;
			}

			set
			{
				fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
			}
		}

		public string BreakTimeRoutePrompt
		{
			get
			{
				return fkiddn.BreakTimeRoutePrompt;
			}

			set
			{
				fkiddn.BreakTimeRoutePrompt = value;
			}
		}

		public bool BreakTimeRoutePromptEnabled
		{
			get
			{
				return fkiddn.BreakTimeRoutePromptEnabled;
			}

			set
			{
				fkiddn.BreakTimeRoutePromptEnabled = value;
			}
		}

		public string OfficeHoursRoutePrompt
		{
			get
			{
				return fkiddn.OfficeHoursRoutePrompt;
			}

			set
			{
				fkiddn.OfficeHoursRoutePrompt = value;
			}
		}

		/// <summary>
		/// Last of the prompt flags; like all forwarded setters, it changes the cached Wdn, which a
		/// batch saves through before_batch_upsert.
		/// </summary>
		public bool OfficeHoursRoutePromptEnabled
		{
			get
			{
				return fkiddn.OfficeHoursRoutePromptEnabled;
			}

			set
			{
				fkiddn.OfficeHoursRoutePromptEnabled = value;
			}
		}
	}
}
