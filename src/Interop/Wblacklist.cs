/*
 * Wraps one native blocklist entry, held through a safe handle, and reads or writes each typed
 * field with a native getter or setter call on every access, so those values are not held on the
 * managed side. The static constructor puts this type's native entry points into the base class's
 * delegate slots, which the generic base uses for construction, enumeration, ID lookup, batch save
 * and delete, and reload. Each field has two lookups: create_by_* returns one wrapper or null, and
 * get_by_* builds an array from a native pointer array. Save and Delete send a one-item batch, and
 * Save then reloads this object from the batch result.
 */
using System;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration;
using static SOLLAVEX.Configuration.Interop.Wbase;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Implements BlackListEntry through the public PascalCase properties, which forward to the
    /// internal lowercase ones that do the marshalling.
    /// </summary>
    internal class Wblacklist : WbaseT<Wblacklist>, BlackListEntry
    {
        /// <summary>
        /// The constructors can be private because the interop marshaller creates this handle type
        /// itself when a native call below returns it.
        /// </summary>
        internal class WblacklistSafeHandle : TWbaseSafeHandle
        {
            private WblacklistSafeHandle() : base() { }
            private WblacklistSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        /// <summary>
        /// Builds a native entry from a parameter list; the constructor taking ParamListHolder
        /// wraps the returned handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist(ParamListHolder original_data);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist_by_ID(int ID);

        /// <summary>
        /// Returns a native array of entry pointers and gives its length through sz;
        /// ReleaseArray_Wblacklist is stored as the matching release for such arrays.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_all(out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wblacklist(IntPtr add);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wblacklist(System.IntPtr obj);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wblacklist_ID(WbaseSafeHandle obj);

        /// <summary>
        /// The batch calls take the entry and an update list and report success as a bool.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wblacklist(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wblacklist(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        
        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wblacklist(WbaseSafeHandle obj);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wblacklist(WbaseSafeHandle obj, int id);

        /// <summary>
        /// These three take the native result of a batch, and reload_Wblacklist_from_batch copies
        /// that result into one entry.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wblacklist(ParamListHolder.TParamListSafeHandle updateResult);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wblacklist(ParamListHolder.TParamListSafeHandle updateResult);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wblacklist_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wblacklist_blocktype(WbaseSafeHandle obj);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wblacklist_blocktype(WbaseSafeHandle obj, int data);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist_by_blocktype(int search_for);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_by_blocktype(int search_for, out int sz);

        /// <summary>
        /// String getters return a pointer together with a byte count in sz, which the properties
        /// decode with fromUTF8; string arguments go to native code as UTF-8 because of LPUTF8Str.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_description(WbaseSafeHandle obj, out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wblacklist_description(WbaseSafeHandle obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist_by_description([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_by_description([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_expiresat(WbaseSafeHandle obj, out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wblacklist_expiresat(WbaseSafeHandle obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist_by_expiresat([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_by_expiresat([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_ipaddr(WbaseSafeHandle obj, out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wblacklist_ipaddr(WbaseSafeHandle obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist_by_ipaddr([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_by_ipaddr([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_ipmask(WbaseSafeHandle obj, out int sz);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wblacklist_ipmask(WbaseSafeHandle obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string data);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WblacklistSafeHandle construct_Wblacklist_by_ipmask([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for);

        [System.Runtime.InteropServices.DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wblacklist_by_ipmask([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Runs before any Wblacklist instance is created or any of its own static members is used,
        /// so the slots are filled before this class's constructors and lookups call into the base.
        /// </summary>
        static Wblacklist()
        { 
          _construct = construct_Wblacklist;
          _construct_by_ID = construct_Wblacklist_by_ID;
          _get_all = get_Wblacklist_all;
          _release_ptr_array = ReleaseArray_Wblacklist;
          _destruct = destruct_Wblacklist;
          _get_ID = get_Wblacklist_ID;
          _save_batch = save_batch_Wblacklist;
          _delete_batch = delete_batch_Wblacklist;
          
          _refresh = refresh_Wblacklist;
          _reload = reload_Wblacklist;
          _get_id_from_batch = get_id_from_batch_Wblacklist;
          _reload_from_batch = reload_Wblacklist_from_batch;
          _reload_batch = reload_batch_Wblacklist;
}
        public Wblacklist() : base()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Takes over a handle that native code has already produced; the create_by_* methods only
        /// call this after checking that the handle is valid.
        /// </summary>
        internal Wblacklist(WblacklistSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Constructs the native object from the parameter list first, then chains to the handle
        /// constructor so that InitLazyReaders still runs.
        /// </summary>
        internal Wblacklist(ParamListHolder original_data) 
            : this(Wblacklist.construct_Wblacklist(original_data))
        {
        }
        /// <summary>
        /// Each get and set is a native call on Ptr, so a write changes the native object at once;
        /// Save then sends that object in a batch.
        /// </summary>
        internal Int32 blocktype
        {
            get { return get_Wblacklist_blocktype(Ptr); }
            set { set_Wblacklist_blocktype(Ptr, value); }
        }
        /// <summary>
        /// On an invalid handle, WbaseSafeHandle.remove_active is called and null is returned, so
        /// callers get null rather than a wrapper over an invalid handle; both checks test the same
        /// condition.
        /// </summary>
        internal static Wblacklist create_by_blocktype(Int32 data)
        {
            var res = construct_Wblacklist_by_blocktype(data);
            if (res.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (res.IsInvalid)
                return null;

            return new Wblacklist(res);
        }
        /// <summary>
        /// The lambda hands the native search to CreateFromIntPtrArray, which receives the pointer
        /// array and its length through sz.
        /// </summary>
        internal static Wblacklist[] get_by_blocktype(Int32 data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => { return get_Wblacklist_by_blocktype(data, out sz); });
        }
        internal String description
        {
            // Each read copies sz bytes from native memory and decodes them as UTF-8.
            get { int sz; return get_Wblacklist_description(Ptr, out sz).fromUTF8(sz); }
            set { set_Wblacklist_description(Ptr, value); }
        }
        /// <summary>
        /// Same failure handling as create_by_blocktype: an invalid handle gives null after
        /// remove_active.
        /// </summary>
        internal static Wblacklist create_by_description(String data)
        {
            var res = construct_Wblacklist_by_description(data);
            if (res.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (res.IsInvalid)
                return null;

            return new Wblacklist(res);
        }
        /// <summary>
        /// Matches are built through CreateFromIntPtrArray in the same way as get_by_blocktype.
        /// </summary>
        internal static Wblacklist[] get_by_description(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => { return get_Wblacklist_by_description(data, out sz); });
        }
        internal String expiresat
        {
            // Holds the expiry as a decimal string of seconds; ExpiresAt converts it to and from
            // DateTime.
            get { int sz; return get_Wblacklist_expiresat(Ptr, out sz).fromUTF8(sz); }
            set { set_Wblacklist_expiresat(Ptr, value); }
        }
        /// <summary>
        /// An invalid handle from the native search gives null after remove_active.
        /// </summary>
        internal static Wblacklist create_by_expiresat(String data)
        {
            var res = construct_Wblacklist_by_expiresat(data);
            if (res.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (res.IsInvalid)
                return null;

            return new Wblacklist(res);
        }
        internal static Wblacklist[] get_by_expiresat(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => { return get_Wblacklist_by_expiresat(data, out sz); });
        }
        /// <summary>
        /// The address is kept as text and is not checked or parsed here; a value passed to the
        /// setter goes straight to native code as UTF-8.
        /// </summary>
        internal String ipaddr
        {
            get { int sz; return get_Wblacklist_ipaddr(Ptr, out sz).fromUTF8(sz); }
            set { set_Wblacklist_ipaddr(Ptr, value); }
        }
        /// <summary>
        /// An invalid handle from the native search gives null after remove_active.
        /// </summary>
        internal static Wblacklist create_by_ipaddr(String data)
        {
            var res = construct_Wblacklist_by_ipaddr(data);
            if (res.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (res.IsInvalid)
                return null;

            return new Wblacklist(res);
        }
        internal static Wblacklist[] get_by_ipaddr(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => { return get_Wblacklist_by_ipaddr(data, out sz); });
        }
        /// <summary>
        /// Like ipaddr, the mask is plain text passed through without checks.
        /// </summary>
        internal String ipmask
        {
            get { int sz; return get_Wblacklist_ipmask(Ptr, out sz).fromUTF8(sz); }
            set { set_Wblacklist_ipmask(Ptr, value); }
        }
        /// <summary>
        /// An invalid handle from the native search gives null after remove_active.
        /// </summary>
        internal static Wblacklist create_by_ipmask(String data)
        {
            var res = construct_Wblacklist_by_ipmask(data);
            if (res.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (res.IsInvalid)
                return null;

            return new Wblacklist(res);
        }
        internal static Wblacklist[] get_by_ipmask(String data)
        {
            return CreateFromIntPtrArray((out Int32 sz) => { return get_Wblacklist_by_ipmask(data, out sz); });
        }
        private void InitLazyReaders()
        {
            
        }
        
        
        /// <summary>
        /// Returns the result of the base class's refresh on this entry.
        /// </summary>
        public bool Refresh()
        {
              return refresh();
        }
        /// <summary>
        /// Passes this object as the batch owner and as its only item; ReloadFromBatch must run
        /// inside the using block, because the result is disposed when the block ends.
        /// </summary>
        public void Save()
        {
            using (var res = PhoneSystem.WBatchUpdater.SaveBatch(this, new Wbase[] {this}))
            {
                res.ReloadFromBatch(this);
            }
        }

        /// <summary>
        /// The batch result is only disposed and nothing is read from it; this wrapper is not
        /// changed here.
        /// </summary>
        public void Delete()
        {
            using (var res = PhoneSystem.WBatchUpdater.DeleteBatch(this, new Wbase[] {this }))
            {
            }
        }
        /// <summary>
        /// Each property read here is a separate native call, and ExpiresAt shows the current time
        /// when the stored value cannot be converted; the output looks like "addr/mask -
        /// Expires:time", then a new line and a tab before the description.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {IPAddr}/{IPMask} - Expires:{ExpiresAt} \n\t{Description}";
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public Int32 BlockType
        {
            get { return blocktype; }
            set { blocktype = value; }
        }

        public String IPMask
        {
            get { return ipmask; }
            set { ipmask = value; }
        }

        public String IPAddr
        {
            get { return ipaddr; }
            set { ipaddr = value; }
        }

        /// <summary>
        /// Unlike the other fields, this one is read and written as a free string under the key
        /// "pv_addedby" through ParamListHolder, not through a native accessor of its own.
        /// </summary>
        public String AddedBy
        {
            get { return ParamListHolder.GetFreeString<Wblacklist>(this, "pv_addedby"); }
            set { ParamListHolder.SetFreeString<Wblacklist>(this, "pv_addedby", value); }
        }

        /// <summary>
        /// The stored string counts seconds from the Windows file-time epoch, and FromFileTimeUtc
        /// expects 100-nanosecond ticks, hence the factor 10,000,000; for example "3600" becomes
        /// 36,000,000,000 ticks, one hour after the epoch.
        /// </summary>
        public DateTime ExpiresAt
        {
            get
            {
                long seconds;
                if (long.TryParse(expiresat, out seconds))
                {
                    // A value that parses but is negative makes FromFileTimeUtc throw; the catch
                    // then falls through to the current-time fallback, as an unparsable string
                    // does.
                    try
                    {
                        return DateTime.FromFileTimeUtc(seconds * 10000000L);
                    }
                    catch
                    {
                    }
                }
                return DateTime.UtcNow;
            }
            // ToFileTimeUtc converts local or unspecified times to UTC ticks, and the integer
            // division drops fractions of a second; for example 15,000,000 ticks is stored as "1".
            // A date before the epoch makes ToFileTimeUtc throw, and then expiresat is not
            // changed.
            set { expiresat = (value.ToFileTimeUtc() / 10000000L).ToString(); }
        }
    }
}
