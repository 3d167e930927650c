/*
 * Presents one native record that links an extension to a queue as a QueueAgent, and forwards
 * field access to functions exported by the tcxpscom_native library. The static constructor hands
 * this type's native entry points to the generic base's delegate slots, and the base uses them for
 * construction, listing, batch save, delete and reload. Extension and queue links sit in lazy
 * holders and are written to the native record only by save. Login state and priority go straight
 * to native on every access. Static get_by and create_by helpers wrap the results of native
 * searches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Only the two links (fkiddn, fkidqueue) are cached on the managed side; save writes them and
    /// reset clears them, while the other fields stay native-only.
    /// </summary>
    internal class Wqueue2dn : WbaseT<Wqueue2dn>, QueueAgent
    {
        /// <summary>
        /// Lazy cache for the linked extension. It is loaded by _fkiddn__initor on first read,
        /// overwritten by the setter, flushed by save through _fkiddn__saver and cleared by reset.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;
        /// <summary>
        /// Lazy cache for the linked queue, with the same initor, saver and reset path as _fkiddn.
        /// </summary>
        internal LazyEx<Wqueue> _fkidqueue;

        #region native code definition
        #region Interop Reference holders

        #region SafeObject handlers
        /// <summary>
        /// Handle type returned by the construct imports. P/Invoke creates it through the
        /// parameterless constructor, which may be private, so neither constructor may be removed
        /// even though this code never calls them.
        /// </summary>
        internal class Wqueue2dnSafeHandle : TWbaseSafeHandle
        {
            private Wqueue2dnSafeHandle() : base() { }
            private Wqueue2dnSafeHandle(IntPtr ptr) : base(ptr) {}
        }
        #endregion

        #region CLR Memory construction and release routines
        /// <summary>
        /// Builds a native record from a parameter list; CreateNew calls this with null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wqueue2dnSafeHandle construct_Wqueue2dn(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wqueue2dnSafeHandle construct_Wqueue2dn_by_ID(int ID);
        /// <summary>
        /// Gives back a native array of record pointers with its length in sz; the static
        /// constructor pairs it with ReleaseArray_Wqueue2dn as the release routine.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wqueue2dn_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wqueue2dn(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wqueue2dn(IntPtr obj);
        #endregion

        #region Basic Ops operations
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wqueue2dn_ID(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wqueue2dn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wqueue2dn(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wqueue2dn(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wqueue2dn(WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wqueue2dn(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wqueue2dn(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wqueue2dn_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        #endregion

        #region QueueAgent:n fkiddn
        /// <summary>
        /// Fetches the handle of the linked extension; an invalid handle is mapped to null by
        /// _fkiddn__initor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wqueue2dn_fkiddn(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wqueue2dn_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
        /// <summary>
        /// Looks up the records that reference the extension with this ID; get_by_fkiddn uses 0
        /// when no extension is passed.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wqueue2dn_by_fkiddn(int ID, out int sz);
        #endregion
        #region QueueAgent:1 fkidqueue
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wqueue.WqueueSafeHandle get_Wqueue2dn_fkidqueue(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wqueue2dn_fkidqueue(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wqueue2dn_by_fkidqueue(int ID, out int sz);
        #endregion
        #region QueueAgent is_logged_in
        /// <summary>
        /// Login state is an int on the native side; QueueStatus translates it to QueueStatusType.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wqueue2dn_is_logged_in(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wqueue2dn_is_logged_in(WbaseSafeHandle obj, int data);
        /// <summary>
        /// Builds one record whose login state equals search_for; create_by_is_logged_in turns an
        /// invalid handle into null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wqueue2dnSafeHandle construct_Wqueue2dn_by_is_logged_in(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wqueue2dn_by_is_logged_in(int search_for, out int sz);
        #endregion
        #region QueueAgent priority
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wqueue2dn_priority(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wqueue2dn_priority(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wqueue2dnSafeHandle construct_Wqueue2dn_by_priority(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wqueue2dn_by_priority(int search_for, out int sz);
        #endregion

        #endregion
        #endregion
        #region construction code
        /// <summary>
        /// Runs once before first use and stores this type's imports in the delegate slots of the
        /// base class. The shared code in WbaseT can then create, list, release, save, delete and
        /// reload records without naming the native functions.
        /// </summary>
        static Wqueue2dn()
        {
            _construct = new __construct(construct_Wqueue2dn);
            _construct_by_ID = new __construct_by_ID(construct_Wqueue2dn_by_ID);
            _get_all = new __get_array(get_Wqueue2dn_all);
            _release_ptr_array = new __release_ptr_array(ReleaseArray_Wqueue2dn);
            _destruct = new __destruct(destruct_Wqueue2dn);
            _get_ID = new __get_ID(get_Wqueue2dn_ID);
            _save_batch = new __save_batch(save_batch_Wqueue2dn);
            _delete_batch = new __delete_batch(delete_batch_Wqueue2dn);
            _refresh = new __refresh(refresh_Wqueue2dn);
            _reload = new __reload(reload_Wqueue2dn);
            _get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Wqueue2dn);
            _reload_from_batch = new __reload_from_batch(reload_Wqueue2dn_from_batch);
            _reload_batch = new __reload_batch(reload_batch_Wqueue2dn);
        }

        /// <summary>
        /// Calls the base default constructor and no native construct function here.
        /// </summary>
        public Wqueue2dn()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a native handle that already exists, for example one from a construct or getter
        /// import.
        /// </summary>
        internal Wqueue2dn(Wqueue2dnSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds a new native record from the parameter list and wraps its handle; CreateNew calls
        /// this with a null list.
        /// </summary>
        internal Wqueue2dn(ParamListHolder original_data) : this(construct_Wqueue2dn(original_data)) {}

        #endregion
        #region QueueAgent property fkiddn : Wdn

        /// <summary>
        /// The first read fetches the link from native and caches it; later reads return the cache.
        /// Assigning only changes the cache, and the change is written to native by save.
        /// </summary>
        internal Wdn fkiddn
        {
            get { return _fkiddn.getValue(_fkiddn__initor); }
            set { _fkiddn.Value = value; }
        }

        /// <summary>
        /// Fetches the linked extension from native. If the handle is invalid, it calls
        /// WbaseSafeHandle.remove_active and yields null; otherwise it wraps the handle in a new
        /// Wdn.
        /// </summary>
        private Wdn _fkiddn__initor()
        {
            var tmp = get_Wqueue2dn_fkiddn(Ptr);
            if (tmp.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wdn(tmp);
        }

        /// <summary>
        /// Pushes the cached extension to native; a null value is sent as InvalidHandleValue, which
        /// clears the link.
        /// </summary>
        private void _fkiddn__saver(Wdn value)
        {
            set_Wqueue2dn_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
        /// <summary>
        /// Lists every record linked to the extension, searching by ID 0 when it is null. The
        /// lambda fits the array-getter shape that CreateFromIntPtrArray takes and returns the
        /// count through sz.
        /// </summary>
        internal static Wqueue2dn[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray(((out int sz) => get_Wqueue2dn_by_fkiddn(data == null ? 0 : data.ID, out sz)));
        }
        #endregion
        #region QueueAgent property fkidqueue : Queue

        /// <summary>
        /// Uses the same lazy read and deferred write as fkiddn, applied to the owning queue.
        /// </summary>
        internal Wqueue fkidqueue
        {
            get { return _fkidqueue.getValue(_fkidqueue__initor); }
            set { _fkidqueue.Value = value; }
        }

        /// <summary>
        /// An invalid queue handle is handled as for the extension: remove_active is called and
        /// null is returned.
        /// </summary>
        private Wqueue _fkidqueue__initor()
        {
            var tmp = get_Wqueue2dn_fkidqueue(Ptr);
            if (tmp.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wqueue(tmp);
        }

        /// <summary>
        /// Sends InvalidHandleValue for a null queue, which clears the native link.
        /// </summary>
        private void _fkidqueue__saver(Wqueue value)
        {
            set_Wqueue2dn_fkidqueue(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
        /// <summary>
        /// Searches by ID 0 when no queue is given.
        /// </summary>
        internal static Wqueue2dn[] get_by_fkidqueue(Wqueue data)
        {
            return CreateFromIntPtrArray(((out int sz) => get_Wqueue2dn_by_fkidqueue(data == null ? 0 : data.ID, out sz)));
        }
        #endregion
        #region QueueAgent property is_logged_in : QueueStatusType

        /// <summary>
        /// Has no managed cache: each get and set calls native directly, so save and reset leave it
        /// alone.
        /// </summary>
        internal int is_logged_in
        {
            get { return get_Wqueue2dn_is_logged_in(Ptr); }
            set { set_Wqueue2dn_is_logged_in(Ptr, value); }
        }
        /// <summary>
        /// Wraps the one record found by a native search on login state, or calls remove_active and
        /// returns null when the handle is invalid.
        /// </summary>
        internal static Wqueue2dn create_by_is_logged_in(int data)
        {
            var tmp = construct_Wqueue2dn_by_is_logged_in(data);
            if (tmp.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wqueue2dn(tmp);
        }
        /// <summary>
        /// The value is passed as is; searching for 0 returns the records stored with login state
        /// 0.
        /// </summary>
        internal static Wqueue2dn[] get_by_is_logged_in(int data)
        {
            return CreateFromIntPtrArray(((out int sz) => get_Wqueue2dn_by_is_logged_in(data, out sz)));
        }
        #endregion
        #region QueueAgent property priority : int
        /// <summary>
        /// Goes to native on every access, with no cache, just like is_logged_in.
        /// </summary>
        internal int priority
        {
            get { return get_Wqueue2dn_priority(Ptr); }
            set { set_Wqueue2dn_priority(Ptr, value); }
        }
        /// <summary>
        /// Follows the create_by_is_logged_in pattern with priority as the search key.
        /// </summary>
        internal static Wqueue2dn create_by_priority(int data)
        {
            var tmp = construct_Wqueue2dn_by_priority(data);
            if (tmp.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wqueue2dn(tmp);
        }
        /// <summary>
        /// Lists every record whose stored priority equals data.
        /// </summary>
        internal static Wqueue2dn[] get_by_priority(int data)
        {
            return CreateFromIntPtrArray(((out int sz) => get_Wqueue2dn_by_priority(data, out sz)));
        }
        #endregion
        #region Manual coding
            #region Lazy fkiddn
        
        private void InitLazyReaders()
        {
        }


        /// <summary>
        /// Writes both lazy links to native, the queue first and then the extension. The old flag
        /// value is kept and put back in finally. A save that re-enters during this one does
        /// nothing, and the flag is restored even if a saver throws.
        /// </summary>
        internal override void save()
        {
            var save = update_recursion_protect;            
            try
            {
                if (!update_recursion_protect)
                {                    
    update_recursion_protect = true;
_fkidqueue.SaveNoReset(_fkidqueue__saver);
_fkiddn.SaveNoReset(_fkiddn__saver);
                }
            }
            finally
            {
                update_recursion_protect = save;
            }
        }

        /// <summary>
        ///   Resets all lazy-evaluated members of the Object to initial values.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            // Guarded like save, so a reset triggered during a reset is skipped; disposeAll is
            // passed on to both lazy holders.
            var reset = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
_fkidqueue.Reset(disposeAll);
_fkiddn.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = reset;
            }
        }
        
        #endregion Lazy fkiddn
        #region Manual : Wqueue2dn : WbaseT<Wqueue2dn> : QueueAgent : IOMSnapshot
        /// <summary>
        /// Makes a native record from a null parameter list, caches the extension and queue lazily,
        /// and writes the status directly to native. The links are stored on the native record only
        /// once save runs.
        /// </summary>
        internal static Wqueue2dn CreateNew(Wdn dn, Wqueue grp, QueueStatusType initialStatus) => new Wqueue2dn((ParamListHolder)null) { fkiddn = dn, fkidqueue = grp, is_logged_in = (int)initialStatus };
        // properties
        public Queue Queue => fkidqueue;
        /// <summary>
        /// Builds the public extension entity from the lazily loaded link through Wdn.BuildEntity;
        /// the first access loads the link from native.
        /// </summary>
        public DN DN => Wdn.BuildEntity(fkiddn);
        /// <summary>
        /// Only 0 reads as LoggedOut, and any other stored value, such as 3, reads as LoggedIn. A
        /// write stores 1 for LoggedIn and 0 for anything else.
        /// </summary>
        public QueueStatusType QueueStatus { get => (is_logged_in == 0) ? QueueStatusType.LoggedOut : QueueStatusType.LoggedIn; set => is_logged_in = (value == QueueStatusType.LoggedIn) ? 1 : 0; }
        /// <summary>
        /// Formatting reads Queue and DN, which loads both links from native if they are not cached
        /// yet.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {this.Queue} - {this.DN}";
        }
        /// <summary>
        /// Stored as a free string keyed pv_skillgroup instead of a native field; a null assignment
        /// becomes an empty string.
        /// </summary>
        public string SkillGroup {
            get => ParamListHolder.GetFreeString<Wqueue2dn>(this, "pv_skillgroup");
            set => ParamListHolder.SetFreeString<Wqueue2dn>(this, "pv_skillgroup", value ?? "");
        }

        /// <summary>
        /// Hands out the cached extension held by fkiddn directly, without building an entity as DN
        /// does.
        /// </summary>
        public DNRef DNRef => fkiddn;

        /// <summary>
        /// A read-only view for the interface; updates use the internal priority setter.
        /// </summary>
        public int Priority => priority;
        #endregion
        #endregion
    }
}
