/*
 * Wraps one native record that ties an extension to a queue behind the QueueAgent interface, and
 * forwards field access to functions exported by the tcxpscom_native library. The static
 * constructor plugs this type's native entry points into the delegate slots of the generic base,
 * which then drives construction, enumeration, batch save, delete and reload. The extension and
 * queue links are cached in lazy holders and reach the native record only when save runs. Login
 * state and priority are read and written straight through on each access. Static get_by and
 * create_by helpers run native searches and wrap the handles they return.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// The two links (fkiddn, fkidqueue) live in lazy caches that save flushes and reset clears;
    /// every other field lives only on the native side.
    /// </summary>
    internal class Wqueue2dn : WbaseT<Wqueue2dn>, QueueAgent
    {
        /// <summary>
        /// Lazy cache for the linked extension: _fkiddn__initor fills it on first read, the setter
        /// replaces it, save writes it through _fkiddn__saver and reset clears it.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;
        /// <summary>
        /// Lazy cache for the linked queue, handled by the same initor, saver and reset path as
        /// _fkiddn.
        /// </summary>
        internal LazyEx<Wqueue> _fkidqueue;

        #region native code definition
        #region Interop Reference holders

        #region SafeObject handlers
        /// <summary>
        /// Typed handle returned by the construct imports. The marshaller builds it through the
        /// parameterless constructor, which may be private, so both constructors have to stay even
        /// though nothing here calls them.
        /// </summary>
        internal class Wqueue2dnSafeHandle : TWbaseSafeHandle
        {
            private Wqueue2dnSafeHandle() : base() { }
            private Wqueue2dnSafeHandle(IntPtr ptr) : base(ptr) {}
        }
        #endregion

        #region CLR Memory construction and release routines
        /// <summary>
        /// Creates a native record from a parameter list; CreateNew passes null here.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wqueue2dnSafeHandle construct_Wqueue2dn(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wqueue2dnSafeHandle construct_Wqueue2dn_by_ID(int ID);
        /// <summary>
        /// Returns a native array of record pointers and puts its length in sz; the static
        /// constructor registers ReleaseArray_Wqueue2dn as the matching release routine.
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
        /// Returns the handle of the linked extension; _fkiddn__initor turns an invalid handle into
        /// null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wqueue2dn_fkiddn(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wqueue2dn_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
        /// <summary>
        /// Finds the records that point at the extension with this ID; get_by_fkiddn sends 0 when
        /// it is given no extension.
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
        /// Login state travels as a plain int, and QueueStatus maps it to and from QueueStatusType.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wqueue2dn_is_logged_in(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wqueue2dn_is_logged_in(WbaseSafeHandle obj, int data);
        /// <summary>
        /// Constructs a single record whose login state equals search_for; create_by_is_logged_in
        /// maps an invalid handle to null.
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
        /// Runs once before the type is first used and fills the base class's delegate slots with
        /// this type's imports. The generic code in WbaseT can then construct, enumerate, release,
        /// save, delete and reload these records without knowing the native function names.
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
        /// Runs the base default constructor and calls no native construct function here.
        /// </summary>
        public Wqueue2dn()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle that is already native, such as one returned by a construct or getter
        /// import.
        /// </summary>
        internal Wqueue2dn(Wqueue2dnSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates a fresh native record from the parameter list and wraps its handle; CreateNew
        /// uses this with a null list.
        /// </summary>
        internal Wqueue2dn(ParamListHolder original_data) : this(construct_Wqueue2dn(original_data)) {}

        #endregion
        #region QueueAgent property fkiddn : Wdn

        /// <summary>
        /// A read loads the link from native once and then serves the cached object. An assignment
        /// only updates the cache, and the change reaches native when save runs.
        /// </summary>
        internal Wdn fkiddn
        {
            get { return _fkiddn.getValue(_fkiddn__initor); }
            set { _fkiddn.Value = value; }
        }

        /// <summary>
        /// Asks native for the linked extension. On an invalid handle it calls
        /// WbaseSafeHandle.remove_active and returns null; otherwise it wraps the handle in a new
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
        /// Writes the cached extension to native and sends InvalidHandleValue to clear the link
        /// when the value is null.
        /// </summary>
        private void _fkiddn__saver(Wdn value)
        {
            set_Wqueue2dn_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
        /// <summary>
        /// Returns every record linked to the given extension, using ID 0 for null. The lambda has
        /// the array-getter shape that CreateFromIntPtrArray expects and hands back the count
        /// through sz.
        /// </summary>
        internal static Wqueue2dn[] get_by_fkiddn(Wdn data)
        {
            return CreateFromIntPtrArray(((out int sz) => get_Wqueue2dn_by_fkiddn(data == null ? 0 : data.ID, out sz)));
        }
        #endregion
        #region QueueAgent property fkidqueue : Queue

        /// <summary>
        /// Follows the same lazy read and deferred write as fkiddn, but for the owning queue.
        /// </summary>
        internal Wqueue fkidqueue
        {
            get { return _fkidqueue.getValue(_fkidqueue__initor); }
            set { _fkidqueue.Value = value; }
        }

        /// <summary>
        /// Handles an invalid queue handle the same way as the extension initor: it calls
        /// remove_active and returns null.
        /// </summary>
        private Wqueue _fkidqueue__initor()
        {
            var tmp = get_Wqueue2dn_fkidqueue(Ptr);
            if (tmp.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wqueue(tmp);
        }

        /// <summary>
        /// A null queue is sent as InvalidHandleValue, which clears the link on the native side.
        /// </summary>
        private void _fkidqueue__saver(Wqueue value)
        {
            set_Wqueue2dn_fkidqueue(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
        /// <summary>
        /// A null queue searches by ID 0.
        /// </summary>
        internal static Wqueue2dn[] get_by_fkidqueue(Wqueue data)
        {
            return CreateFromIntPtrArray(((out int sz) => get_Wqueue2dn_by_fkidqueue(data == null ? 0 : data.ID, out sz)));
        }
        #endregion
        #region QueueAgent property is_logged_in : QueueStatusType

        /// <summary>
        /// Not cached: every read and write goes straight to the native record, so save and reset
        /// never touch it.
        /// </summary>
        internal int is_logged_in
        {
            get { return get_Wqueue2dn_is_logged_in(Ptr); }
            set { set_Wqueue2dn_is_logged_in(Ptr, value); }
        }
        /// <summary>
        /// Builds one record through a native search on login state and wraps it, or calls
        /// remove_active and returns null when the handle is invalid.
        /// </summary>
        internal static Wqueue2dn create_by_is_logged_in(int data)
        {
            var tmp = construct_Wqueue2dn_by_is_logged_in(data);
            if (tmp.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wqueue2dn(tmp);
        }
        /// <summary>
        /// Passes the value through unchanged; searching for 1 returns the records stored with
        /// login state 1.
        /// </summary>
        internal static Wqueue2dn[] get_by_is_logged_in(int data)
        {
            return CreateFromIntPtrArray(((out int sz) => get_Wqueue2dn_by_is_logged_in(data, out sz)));
        }
        #endregion
        #region QueueAgent property priority : int
        /// <summary>
        /// Like is_logged_in, this goes straight to native on each access and has no cache.
        /// </summary>
        internal int priority
        {
            get { return get_Wqueue2dn_priority(Ptr); }
            set { set_Wqueue2dn_priority(Ptr, value); }
        }
        /// <summary>
        /// Uses the same pattern as create_by_is_logged_in, with priority as the search key.
        /// </summary>
        internal static Wqueue2dn create_by_priority(int data)
        {
            var tmp = construct_Wqueue2dn_by_priority(data);
            if (tmp.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wqueue2dn(tmp);
        }
        /// <summary>
        /// Returns every record whose stored priority equals data.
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
        /// Flushes both lazy links to native, the queue first and then the extension. The previous
        /// flag value is captured and restored in finally. A save that is re-entered while this one
        /// runs therefore returns without doing anything, and an exception still leaves the flag as
        /// it was.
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
            // Uses the same guard pattern as save, so a nested reset is ignored; disposeAll is
            // forwarded to both lazy holders.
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
        /// Creates a native record from a null parameter list and puts the extension and queue into
        /// the lazy caches. It writes the status straight to native. The two links reach the native
        /// record only when save runs.
        /// </summary>
        internal static Wqueue2dn CreateNew(Wdn dn, Wqueue grp, QueueStatusType initialStatus) => new Wqueue2dn((ParamListHolder)null) { fkiddn = dn, fkidqueue = grp, is_logged_in = (int)initialStatus };
        // properties
        public Queue Queue => fkidqueue;
        /// <summary>
        /// Converts the lazily loaded extension into its public entity through Wdn.BuildEntity; a
        /// first read triggers the native load of the link.
        /// </summary>
        public DN DN => Wdn.BuildEntity(fkiddn);
        /// <summary>
        /// Any nonzero stored value reads as LoggedIn, so 2 gives LoggedIn and 0 gives LoggedOut.
        /// Writing stores 1 for LoggedIn and 0 for every other status.
        /// </summary>
        public QueueStatusType QueueStatus { get => (is_logged_in == 0) ? QueueStatusType.LoggedOut : QueueStatusType.LoggedIn; set => is_logged_in = (value == QueueStatusType.LoggedIn) ? 1 : 0; }
        /// <summary>
        /// Reading Queue and DN here loads both links from native if they are not cached yet.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {this.Queue} - {this.DN}";
        }
        /// <summary>
        /// Kept as a free string under the pv_skillgroup key rather than as a native field;
        /// assigning null stores an empty string.
        /// </summary>
        public string SkillGroup {
            get => ParamListHolder.GetFreeString<Wqueue2dn>(this, "pv_skillgroup");
            set => ParamListHolder.SetFreeString<Wqueue2dn>(this, "pv_skillgroup", value ?? "");
        }

        /// <summary>
        /// Returns the same cached extension that fkiddn holds, without building an entity as DN
        /// does.
        /// </summary>
        public DNRef DNRef => fkiddn;

        /// <summary>
        /// A read-only view for the interface; writes go through the internal priority setter.
        /// </summary>
        public int Priority => priority;
        #endregion
        #endregion
    }
}
