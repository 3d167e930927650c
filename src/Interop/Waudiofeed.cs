/*
 * Wraps one audio feed record that lives in a native library. Each setting property reads or
 * writes the native object directly through P/Invoke, while the feed's list of content items is
 * loaded lazily and only written back when the feed is saved. The static constructor plugs the
 * native create, load, batch and release functions into the generic base, so the base's shared
 * logic drives them for this type. Static create_by_* and get_by_* helpers find one feed, or every
 * feed, whose field equals a given value. The public properties at the end turn the native integer
 * fields into bools, an enum and a range-checked volume, and Save and Delete run through batch
 * updaters.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using static SOLLAVEX.Configuration.PhoneSystem;
using SOLLAVEX.Configuration.Exceptions;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Every field is stored on the native side behind this object's handle, so no setting is
    /// cached in managed memory; only the content list is held here, in a lazy wrapper.
    /// </summary>
    internal class Waudiofeed : WbaseT<Waudiofeed>, AudioFeed
    {
        #region dll part
        /// <summary>
        /// Builds a native object from a parameter list and returns it wrapped in a typed safe
        /// handle, so the runtime releases it when the wrapper is collected or disposed.
        /// </summary>
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed(ParamListHolder original_data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_ID(int ID); 
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_all(out int sz);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void ReleaseArray_Waudiofeed(System.IntPtr add);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void destruct_Waudiofeed(System.IntPtr obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_ID(WbaseSafeHandle obj);
        /// <summary>
        /// The bool results of these batch and reload entry points use default marshalling, which
        /// reads a 4-byte native BOOL, so zero means false and any other value means true.
        /// </summary>
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern bool save_batch_Waudiofeed(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern bool delete_batch_Waudiofeed(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern bool refresh_Waudiofeed(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern bool reload_Waudiofeed(WbaseSafeHandle obj, int id);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern bool reload_batch_Waudiofeed(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_id_from_batch_Waudiofeed(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern bool reload_Waudiofeed_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
    
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(WbaseSafeHandle obj, System.IntPtr[] data, int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_autogain(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_autogain(WbaseSafeHandle obj, int data);
        /// <summary>
        /// Every field below follows the same four-part pattern: getter, setter, a single-object
        /// constructor by value and a multi-object lookup by value that returns a pointer array and
        /// a count.
        /// </summary>
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_autogain(int search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_autogain(int search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_feedtype(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_feedtype(WbaseSafeHandle obj, int data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_feedtype(int search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_feedtype(int search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_maxannouncementpause(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_maxannouncementpause(WbaseSafeHandle obj, int data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_maxannouncementpause(int search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_maxannouncementpause(int search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_maxvolume(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_maxvolume(WbaseSafeHandle obj, int data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_maxvolume(int search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_maxvolume(int search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_minannouncementpause(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_minannouncementpause(WbaseSafeHandle obj, int data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_minannouncementpause(int search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_minannouncementpause(int search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_nonstop(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_nonstop(WbaseSafeHandle obj, int data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_nonstop(int search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_nonstop(int search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_pipename(WbaseSafeHandle obj,out int sz);
        /// <summary>
        /// LPUTF8Str makes the runtime convert the managed string to a null-terminated UTF-8 buffer
        /// for the duration of the call.
        /// </summary>
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_pipename(WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_pipename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_pipename([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern int get_Waudiofeed_playannouncements(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_playannouncements(WbaseSafeHandle obj, int data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_playannouncements(int search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_playannouncements(int search_for,out int sz);

        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_thename(WbaseSafeHandle obj,out int sz);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern void set_Waudiofeed_thename(WbaseSafeHandle obj,[MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport ("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern WaudiofeedSafeHandle construct_Waudiofeed_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native" , CallingConvention = CallingConvention.Cdecl)] 
        private static extern System.IntPtr get_Waudiofeed_by_thename([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for,out int sz);
        #endregion

        /// <summary>
        /// Static fields of a generic class are separate for each closed type, so assigning them
        /// here on WbaseT&lt;Waudiofeed&gt; gives this class its own native hooks without touching
        /// any other record type built on the same base.
        /// </summary>
        static Waudiofeed()
        {
            WbaseT<Waudiofeed>._construct = construct_Waudiofeed;
            WbaseT<Waudiofeed>._construct_by_ID = construct_Waudiofeed_by_ID;
            WbaseT<Waudiofeed>._get_all = get_Waudiofeed_all;
            WbaseT<Waudiofeed>._release_ptr_array = ReleaseArray_Waudiofeed;
            WbaseT<Waudiofeed>._destruct = destruct_Waudiofeed;
            WbaseT<Waudiofeed>._get_ID = get_Waudiofeed_ID;
            WbaseT<Waudiofeed>._save_batch = save_batch_Waudiofeed;
            WbaseT<Waudiofeed>._delete_batch = delete_batch_Waudiofeed;
            WbaseT<Waudiofeed>._refresh = refresh_Waudiofeed;
            WbaseT<Waudiofeed>._reload = reload_Waudiofeed;
            WbaseT<Waudiofeed>._get_id_from_batch = get_id_from_batch_Waudiofeed;
            WbaseT<Waudiofeed>._reload_from_batch = reload_Waudiofeed_from_batch;
            WbaseT<Waudiofeed>._reload_batch = reload_batch_Waudiofeed;
        }
        #region constructor/destructor

        public Waudiofeed():base()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Takes ownership of a handle that the native library has already created; the create_by_*
        /// helpers and the ParamListHolder constructor both come in through here.
        /// </summary>
        internal Waudiofeed(WaudiofeedSafeHandle nativeObjPtr):base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Chains through the native constructor first, so the handle exists before the
        /// handle-taking constructor runs.
        /// </summary>
        internal Waudiofeed(ParamListHolder original_data):this(construct_Waudiofeed(original_data))
        {

        }

        #endregion

        #region public fields


        /// <summary>
        /// Cache for the content items that point back to this feed; it is filled on first read and
        /// written back by save().
        /// </summary>
        private LazyEx<Waudiofeedcontent[]> _list_audiofeedcontent_fkidaudiofeed;
        private Waudiofeedcontent[] _list_audiofeedcontent_fkidaudiofeed__initor()
        {
           // Builds managed wrappers from the native pointer array, then runs the callback on each
           // item so that its back-reference to the feed is initialised with this very instance.
           return Waudiofeedcontent.CreateFromIntPtrArray((out int sz) => get_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(this.Ptr, out sz)
            ,x=>x._fkidaudiofeed.InitWith(this));
        }
        internal Waudiofeedcontent[] list_audiofeedcontent_fkidaudiofeed 
        {
           // The first read runs the initor and calls into native code; after that the cached
           // array is returned until the list is reset.
           get { return _list_audiofeedcontent_fkidaudiofeed.getValue(_list_audiofeedcontent_fkidaudiofeed__initor); }
           set  { _list_audiofeedcontent_fkidaudiofeed.Value = value; }
        }

        /// <summary>
        /// Writes the content list to the native side in two steps: each item is saved first, so
        /// its native handle holds current data, and then the array of raw handles is handed to the
        /// native setter.
        /// </summary>
        void _list_audiofeedcontent_fkidaudiofeed__saver(Waudiofeedcontent[] value)
        {
            if(value != null)
                foreach(var m in value)
                    m.save();
            // A null list is sent as a null array with a size of 0; for example, three items send
            // three raw handles and a size of 3.
            set_Waudiofeed_list_audiofeedcontent_fkidaudiofeed(Ptr, value!= null ? value.Select(x=>x.Ptr.DangerousGetHandle()).ToArray():null, value!= null ? value.Length : 0);
            // DangerousGetHandle does not add a reference, so the array is kept reachable until
            // the native call has returned; through it the items and their safe handles stay
            // alive, which stops them being released in the middle of the call.
            GC.KeepAlive(value);

        }

        internal int autogain
        {
            get => get_Waudiofeed_autogain(this.Ptr);
            set => set_Waudiofeed_autogain(Ptr, value);
        }
        /// <summary>
        /// Returns null when the native lookup yields an invalid handle, and calls remove_active
        /// before doing so; otherwise the valid handle is wrapped in a new feed.
        /// </summary>
        internal static Waudiofeed create_by_autogain(int data)
        {
            var x = construct_Waudiofeed_by_autogain(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        /// <summary>
        /// Returns every feed whose autogain equals data, built from the native pointer array and
        /// its reported count.
        /// </summary>
        internal static Waudiofeed[] get_by_autogain(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_autogain(data, out sz));
        }

        internal int feedtype
        {
            get => get_Waudiofeed_feedtype(this.Ptr);
            set => set_Waudiofeed_feedtype(Ptr, value);
        }
        internal static Waudiofeed create_by_feedtype(int data)
        {
            var x = construct_Waudiofeed_by_feedtype(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_feedtype(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_feedtype(data, out sz));
        }

        internal int maxannouncementpause
        {
            get => get_Waudiofeed_maxannouncementpause(this.Ptr);
            set => set_Waudiofeed_maxannouncementpause(Ptr, value);
        }
        internal static Waudiofeed create_by_maxannouncementpause(int data)
        {
            var x = construct_Waudiofeed_by_maxannouncementpause(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_maxannouncementpause(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_maxannouncementpause(data, out sz));
        }

        internal int maxvolume
        {
            get => get_Waudiofeed_maxvolume(this.Ptr);
            set => set_Waudiofeed_maxvolume(Ptr, value);
        }
        internal static Waudiofeed create_by_maxvolume(int data)
        {
            var x = construct_Waudiofeed_by_maxvolume(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_maxvolume(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_maxvolume(data, out sz));
        }

        internal int minannouncementpause
        {
            get => get_Waudiofeed_minannouncementpause(this.Ptr);
            set => set_Waudiofeed_minannouncementpause(Ptr, value);
        }
        internal static Waudiofeed create_by_minannouncementpause(int data)
        {
            var x = construct_Waudiofeed_by_minannouncementpause(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_minannouncementpause(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_minannouncementpause(data, out sz));
        }

        internal int nonstop
        {
            get => get_Waudiofeed_nonstop(this.Ptr);
            set => set_Waudiofeed_nonstop(Ptr, value);
        }
        internal static Waudiofeed create_by_nonstop(int data)
        {
            var x = construct_Waudiofeed_by_nonstop(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_nonstop(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_nonstop(data, out sz));
        }

        internal string pipename
        {
            // The native side returns a pointer and a byte count, and the string is decoded from
            // exactly that many bytes, so it does not depend on a terminating null.
            get => get_Waudiofeed_pipename(this.Ptr,out var sz).fromUTF8(sz);
            set => set_Waudiofeed_pipename(Ptr, value);
        }
        internal static Waudiofeed create_by_pipename(string data)
        {
            var x = construct_Waudiofeed_by_pipename(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_pipename(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_pipename(data, out sz));
        }

        internal int playannouncements
        {
            get => get_Waudiofeed_playannouncements(this.Ptr);
            set => set_Waudiofeed_playannouncements(Ptr, value);
        }
        internal static Waudiofeed create_by_playannouncements(int data)
        {
            var x = construct_Waudiofeed_by_playannouncements(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_playannouncements(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_playannouncements(data, out sz));
        }

        internal string thename
        {
            get => get_Waudiofeed_thename(this.Ptr,out var sz).fromUTF8(sz);
            set => set_Waudiofeed_thename(Ptr, value);
        }
        /// <summary>
        /// Same null-on-invalid-handle rule as the other single lookups; the string is sent as
        /// UTF-8.
        /// </summary>
        internal static Waudiofeed create_by_thename(string data)
        {
            var x = construct_Waudiofeed_by_thename(data);
            if(x.IsInvalid)
                WbaseSafeHandle.remove_active();
            return x.IsInvalid ? null : new Waudiofeed(x);
        }
        internal static Waudiofeed[] get_by_thename(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Waudiofeed_by_thename(data, out sz));
        }
        #endregion

        #region editing

        private void InitLazyReaders()
        {
            
        }

        /// <summary>
        /// Typed handle so that P/Invoke can return this feed's handles directly; both constructors
        /// only forward to the base handle.
        /// </summary>
        internal class WaudiofeedSafeHandle : WbaseT<Waudiofeed>.TWbaseSafeHandle
        {
            WaudiofeedSafeHandle():base()
            {
                
            }
            WaudiofeedSafeHandle(IntPtr ptr)
            :base(ptr)
            {
            }
        }

        /// <summary>
        /// Only the content list needs an explicit save here, because every scalar setter has
        /// already written its value straight to the native object.
        /// </summary>
        internal override void save()
        {
                 // Guards against re-entry: if saving a content item leads back to this feed's
                 // save, the nested call returns at once rather than recursing without end.
                 if(update_recursion_protect)
                    return;
                 try{
                    update_recursion_protect=true;

                    // Passes the saver to the lazy list, so the list can decide whether there is a
                    // value to write back.
                    _list_audiofeedcontent_fkidaudiofeed.SaveNoReset(_list_audiofeedcontent_fkidaudiofeed__saver);

                    }
                finally
                {
                    // Cleared in finally, so an exception thrown by a content save does not leave
                    // the feed permanently refusing to save.
                    update_recursion_protect=false;
                }
                    
        }
        internal override void delete()
        {
                if(update_recursion_protect)
                    return;
                 try{
                    update_recursion_protect=true;
                    // Hands the lazy list, its saver and its loader to the shared delete helper
                    // under the same re-entry guard used by save.
                    deletelist<Waudiofeedcontent>(_list_audiofeedcontent_fkidaudiofeed
                      ,_list_audiofeedcontent_fkidaudiofeed__saver
                      ,_list_audiofeedcontent_fkidaudiofeed__initor);

                    }
                finally
                {
                    update_recursion_protect=false;
                }
        }

        /// <summary>
        /// Uses its own flag rather than the save flag, so a reset can still run while a save is in
        /// progress on the same object.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
                if(reset_recursion_protect)
                    return;
                try{
                    reset_recursion_protect=true;
                    // Clears the cached content list so that the next read loads it again from
                    // native code; disposeAll is passed through unchanged.
                    _list_audiofeedcontent_fkidaudiofeed.Reset(disposeAll);
                    }
                finally
                {
                    reset_recursion_protect=false;
                }
                    
        }
        #endregion
        #region SOLLAVEX abstraction
        public bool Refresh()
        {
            return base.refresh();
        }

        public void Save()
        {
            // Runs a save batch for this feed, then reloads this object from the batch result
            // before the batch object is disposed, so that values assigned on the native side show
            // up here afterwards.
            using(var detail = WBatchUpdater.SaveBatch(this,this))
                detail.ReloadFromBatch(this);
        }
        public void Delete()
        {
            // The empty block only scopes the lifetime of the batch object that DeleteBatch
            // returns, so that object is disposed as soon as the call ends.
            using(WBatchUpdater.DeleteBatch(this,this))
            {}
        }
        public bool AutoGain 
        {
        
        // Any nonzero native value reads as true, so a stored 2 also gives true; writing always
        // stores 1 or 0.
        get=>this.autogain!=0;
        set =>this.autogain = value?1:0;
    
        }
        public int MaxVolume 
        {
        
        get=>this.maxvolume;
        set {
             // Both ends of the range are accepted: 0 and 100 are stored, while 101 or -1 throws
             // before anything is written, so the native value stays as it was.
             if(value<0 || value >100) throw new PropertyFormatException("Value should be in the range [0,100]");
             this.maxvolume=value;
             }
    
        }
        public bool NoPauseIfEmpty 
        {
        
        get=>this.nonstop!=0;
        set =>this.nonstop = value?1:0;
    
        }
        public AudioFeedType Type 
        {
        
        // The cast does not check its input, so a native value that matches no named member of
        // AudioFeedType still comes back as that number without an exception.
        get=>(AudioFeedType)this.feedtype;
        set =>this.feedtype = (int)value;
    
        }
        public string Source 
        {
        
        get=>this.thename;
        set =>this.thename=value;
    
        }
        public int MaxAnnouncementPause 
        {
        
        // Passed straight through to the native field, with no range check here, unlike MaxVolume.
        get=>this.maxannouncementpause;
        set =>this.maxannouncementpause=value;
    
        }
        public int MinAnnouncementPause 
        {
        
        get=>this.minannouncementpause;
        set =>this.minannouncementpause=value;
    
        }
        public bool PlayAnnouncements 
        {
        
        // Same mapping as AutoGain: nonzero reads as true, and writing stores 1 or 0.
        get=>this.playannouncements!=0;
        set =>this.playannouncements = value?1:0;
    
        }
        public string Name 
        {
        
        get=>this.pipename;
        set =>this.pipename=value;
    
        }
        
        #endregion
    }
}
