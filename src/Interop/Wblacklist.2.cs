/*
 * Wraps one native blacklist entry, held through a safe handle, as a managed object exposing block
 * type, description, expiry, IP address and IP mask. The static constructor hands the native entry
 * points to the generic WbaseT base, which uses them for construction, listing, ID lookup,
 * refresh, reload and batch save or delete. Each internal lowercase property calls a native getter
 * or setter directly on the handle, and the public properties are built on top of them. Static
 * create_by_* and get_by_* methods look entries up by one field value, returning a single wrapper
 * or null, or an array. Save and Delete each go through a one-item WBatchUpdater batch.
 */
using System;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration.Interop;
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// The generic argument is the class itself, so base helpers such as CreateFromIntPtrArray
    /// produce Wblacklist instances from the handles the native delegates return.
    /// </summary>
    internal class Wblacklist : WbaseT<Wblacklist>, PhoneSystem.BlackListEntry
    {
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist( ParamListHolder original_data );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist_by_ID( int ID );

        /// <summary>
        /// Runs once, before the first instance is created or a static member of Wblacklist is
        /// used, so the base delegates are set before any lookup or batch call goes through them.
        /// </summary>
        static Wblacklist()
        {
            _construct = construct_Wblacklist;
            _construct_by_ID = construct_Wblacklist_by_ID;
            _get_all = get_Wblacklist_all;
            _release_ptr_array = ReleaseArray_Wblacklist;
            _destruct =  destruct_Wblacklist;
            _get_ID = get_Wblacklist_ID;
            _save_batch = save_batch_Wblacklist;
            _delete_batch = delete_batch_Wblacklist;
            _refresh = refresh_Wblacklist;
            _reload = reload_Wblacklist;
            _get_id_from_batch = get_id_from_batch_Wblacklist;
            _reload_from_batch = reload_Wblacklist_from_batch;
            _reload_batch = reload_batch_Wblacklist;
        }

        /// <summary>
        /// Typed handle so the P/Invoke marshaler can wrap pointers returned by the construct_*
        /// imports; private constructors are enough because the marshaler creates the instances
        /// itself.
        /// </summary>
        internal class WblacklistSafeHandle : TWbaseSafeHandle
        {
            private WblacklistSafeHandle() : base() { }
            private WblacklistSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        public Wblacklist() : base ()
        {
            InitLazyReaders();
        }

        internal Wblacklist( WblacklistSafeHandle nativeObjPtr ) : base (nativeObjPtr)
        {
            InitLazyReaders(); 
        }

        /// <summary>
        /// Has the native side build the entry from a parameter list, then passes the resulting
        /// handle to the handle constructor.
        /// </summary>
        internal Wblacklist(ParamListHolder original_data) : this(construct_Wblacklist(original_data)) { }


        /// <summary>
        /// Returns a pointer to a native array of entry pointers with its length in sz; it is
        /// handed to the base together with ReleaseArray_Wblacklist.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_all( out int sz );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wblacklist( IntPtr add );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wblacklist( IntPtr obj );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wblacklist_ID( WbaseSafeHandle obj );

        /// <summary>
        /// Save and delete take the owner's handle plus a handle to the batch list, and their bool
        /// results use the default 4-byte BOOL marshaling.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wblacklist(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wblacklist(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wblacklist( WbaseSafeHandle obj );
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wblacklist( WbaseSafeHandle obj, int id );

        /// <summary>
        /// These imports take the parameter-list handle that holds a batch update's result.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wblacklist( ParamListHolder.TParamListSafeHandle updateResult );

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wblacklist( ParamListHolder.TParamListSafeHandle updateResult );
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wblacklist_from_batch( WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 get_Wblacklist_blocktype( WbaseSafeHandle obj );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wblacklist_blocktype( WbaseSafeHandle obj, Int32 data );

        /// <summary>
        /// Each get and set crosses into native code on this.Ptr; nothing is cached on the managed
        /// side, so reads reflect the native object's current state.
        /// </summary>
        internal Int32 blocktype
        {
			get
			{
			    return get_Wblacklist_blocktype(this.Ptr);
			}
			set
			{
			    set_Wblacklist_blocktype(this.Ptr, value);
			}
        }

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WblacklistSafeHandle construct_Wblacklist_by_blocktype( Int32 search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_by_blocktype( Int32 search_for, out int sz );

        /// <summary>
        /// Asks native code for the entry whose block type equals data. An invalid handle means no
        /// match: WbaseSafeHandle.remove_active is called and null is returned; otherwise the
        /// handle is wrapped. The same pattern repeats for each field below.
        /// </summary>
        internal static Wblacklist create_by_blocktype( Int32 data )
        {
            var objPtr = construct_Wblacklist_by_blocktype(data);
            if (objPtr.IsInvalid) WbaseSafeHandle.remove_active();
            return (objPtr.IsInvalid ? null : new Wblacklist(objPtr));
        }
        internal static Wblacklist[] get_by_blocktype(Int32 data)
        {
            // The anonymous delegate captures data, so CreateFromIntPtrArray can call it with only
            // the out count and turn the returned pointer array into wrappers.
            return CreateFromIntPtrArray(delegate(out int sz) {return get_Wblacklist_by_blocktype(data, out sz);});
        }

	
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_description( WbaseSafeHandle obj , out int sz );
        /// <summary>
        /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 copy for the duration
        /// of the call.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wblacklist_description( WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data );

        internal String description
        {
			get
			{
                int sz;
                // The native getter returns a UTF-8 buffer pointer and its byte length in sz, and
                // fromUTF8 receives both to build the string.
                return StringTOUTFExtention.fromUTF8(get_Wblacklist_description(this.Ptr, out sz), sz);
			}
			set
			{
			    set_Wblacklist_description(this.Ptr, value);
			}
        }

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WblacklistSafeHandle construct_Wblacklist_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_by_description( [MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz );

        internal static Wblacklist create_by_description( String data )
        {
            var objPtr = construct_Wblacklist_by_description(data);
            if (objPtr.IsInvalid) WbaseSafeHandle.remove_active();
            return (objPtr.IsInvalid ? null : new Wblacklist(objPtr));
        }
        internal static Wblacklist[] get_by_description(String data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) {return get_Wblacklist_by_description(data, out sz);});
        }

	
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_expiresat( WbaseSafeHandle obj , out int sz );
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wblacklist_expiresat( WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data );

        /// <summary>
        /// Raw text form of the expiry as stored natively; the ExpiresAt property below interprets
        /// it as whole seconds.
        /// </summary>
        internal String expiresat
        {
			get
			{
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Wblacklist_expiresat(this.Ptr, out sz), sz);
			}
			set
			{
			    set_Wblacklist_expiresat(this.Ptr, value);
			}
        }

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WblacklistSafeHandle construct_Wblacklist_by_expiresat([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_by_expiresat( [MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz );

        internal static Wblacklist create_by_expiresat( String data )
        {
            var objPtr = construct_Wblacklist_by_expiresat(data);
            if (objPtr.IsInvalid) WbaseSafeHandle.remove_active();
            return (objPtr.IsInvalid ? null : new Wblacklist(objPtr));
        }
        internal static Wblacklist[] get_by_expiresat(String data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) {return get_Wblacklist_by_expiresat(data, out sz);});
        }

	
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_ipaddr( WbaseSafeHandle obj , out int sz );
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wblacklist_ipaddr( WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data );

        internal String ipaddr
        {
			get
			{
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Wblacklist_ipaddr(this.Ptr, out sz), sz);
			}
			set
			{
			    set_Wblacklist_ipaddr(this.Ptr, value);
			}
        }

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WblacklistSafeHandle construct_Wblacklist_by_ipaddr([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_by_ipaddr( [MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz );

        internal static Wblacklist create_by_ipaddr( String data )
        {
            var objPtr = construct_Wblacklist_by_ipaddr(data);
            if (objPtr.IsInvalid) WbaseSafeHandle.remove_active();
            return (objPtr.IsInvalid ? null : new Wblacklist(objPtr));
        }
        internal static Wblacklist[] get_by_ipaddr(String data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) {return get_Wblacklist_by_ipaddr(data, out sz);});
        }

	
		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_ipmask( WbaseSafeHandle obj , out int sz );
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern void set_Wblacklist_ipmask( WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data );

        internal String ipmask
        {
			get
			{
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Wblacklist_ipmask(this.Ptr, out sz), sz);
			}
			set
			{
			    set_Wblacklist_ipmask(this.Ptr, value);
			}
        }

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern WblacklistSafeHandle construct_Wblacklist_by_ipmask([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for );

		[DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr get_Wblacklist_by_ipmask( [MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz );

        internal static Wblacklist create_by_ipmask( String data )
        {
            var objPtr = construct_Wblacklist_by_ipmask(data);
            if (objPtr.IsInvalid) WbaseSafeHandle.remove_active();
            return (objPtr.IsInvalid ? null : new Wblacklist(objPtr));
        }
        internal static Wblacklist[] get_by_ipmask(String data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) {return get_Wblacklist_by_ipmask(data, out sz);});
        }

        private void InitLazyReaders()
        {
		
        }

		/// <summary>
		/// Re-exposes the base's refresh as a public method through new, returning its success
		/// flag.
		/// </summary>
		public new bool Refresh()
		{
			return refresh();
		}

		public new void Save()
		{
			// The entry is saved as a one-item batch with itself as the owner; ReloadFromBatch
			// then reads the batch result back into this object, and must run inside the using
			// block before the updater is disposed.
			using( var upd = WBatchUpdater.SaveBatch<Wblacklist>(this, new Wbase[1]{this}) )
            {
                upd.ReloadFromBatch<Wblacklist>(this);
            }
		}

		public new void Delete()
		{
			// Deletes as a one-item batch; the empty block only ensures the updater is disposed
			// right after DeleteBatch returns, and nothing is read back.
			using( var upd = WBatchUpdater.DeleteBatch<Wblacklist>(this, new Wbase[1]{this}) )
			{}
		}
		public override string ToString()
		{
            // Reads the public properties, so the expiry shown goes through ExpiresAt and a
            // malformed stored value prints as the current UTC time; the description follows on a
            // new tab-indented line.
            return String.Format("{0}: {1}/{2} - Expires:{3} \n\t{4}",
                                 base.ToString(), IPAddr, IPMask, ExpiresAt, Description);
		}



        #region properties
		
		/// <summary>
		/// Public wrappers over the internal native-backed properties; every access still reaches
		/// native code.
		/// </summary>
		public String Description 
        { 
            get { return description;  }
            set { description = value; }
        }

        public Int32 BlockType 
        { 
            get { return blocktype;  }
            set { blocktype = value; }
        }
		
		public String IPMask 
        { 
            get { return ipmask;  }
            set { ipmask = value; }
        }
		
		public String IPAddr 
        { 
            get { return ipaddr;  }
            set { ipaddr = value; }
        }

        /// <summary>
        /// Not a native field: stored as a free-form string under the key pv_addedby through
        /// ParamListHolder.
        /// </summary>
        public String AddedBy
        {
            get { return ParamListHolder.GetFreeString<Wblacklist>(this, "pv_addedby"); }
            set { ParamListHolder.SetFreeString<Wblacklist>(this, "pv_addedby", value); }
        }

        /// <summary>
        /// The stored text counts whole seconds in file-time terms, so the getter multiplies by
        /// 10,000,000 to get the 100-nanosecond ticks FromFileTimeUtc expects.
        /// </summary>
        public DateTime ExpiresAt
        {
            get { long filetime_secs;
                  if (long.TryParse(expiresat, out filetime_secs))
                  {
                      try
                      {
                          return DateTime.FromFileTimeUtc(filetime_secs*10000000);
                      }
                      catch { }
                  }

                  // Text that does not parse as a long, or a product that FromFileTimeUtc rejects,
                  // falls back to the current UTC time, so a bad value reads as "expires now"
                  // rather than throwing.
                  return DateTime.UtcNow;
            }
            // Integer division drops sub-second precision: a file time of 130000000005000000
            // stores "13000000000", which reads back as 130000000000000000, half a second earlier.
            set { expiresat = (value.ToFileTimeUtc()/10000000).ToString(); }
        }
        #endregion
        
    }
}
