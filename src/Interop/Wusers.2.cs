/*
 * Wraps one native user record from tcxpscom_native in a managed object. Plain string fields are
 * read and written straight through P/Invoke. Two relations, a linked extension and a list of
 * voicemails, are held in LazyEx caches. The static constructor assigns the native constructor,
 * enumeration, release, batch and reload exports to static members inherited from WbaseT<Wusers>.
 * Relation values reach native code only when save() runs their savers, the extension first and
 * the voicemail list second. save() and delete() share one recursion flag and reset() uses
 * another, so a nested call on the same object returns at once.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    class Wusers: WbaseT<Wusers>
    {

        #region interface


                                                                       
        //voicemail list
        LazyEx<Wvoicemail[]> _list_voicemail_fkiduser;
        
        /// <summary>
        /// Exports declared to return WusersSafeHandle have the marshaller wrap the returned
        /// pointer in a new WusersSafeHandle, which is why that class keeps a parameterless
        /// constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers(ParamListHolder original_data);
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers_by_ID(int ID);

        /// <summary>
        /// Returns a native array of user pointers and writes its length to sz; the static
        /// constructor assigns it as _get_all, alongside ReleaseArray_Wusers as _release_ptr_array.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_all(out int sz);
                
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wusers(nint add);
        
        /// <summary>
        /// Takes a raw nint rather than a safe handle, the form it is assigned in as _destruct in
        /// the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wusers(nint obj);
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wusers_ID(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wusers(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wusers(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wusers(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wusers(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wusers(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wusers(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wusers_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
                

        
        /// <summary>
        /// The getter returns a native array of voicemail pointers with its length in sz. The
        /// setter takes bare handles plus their count, so the caller must keep the owning wrappers
        /// alive across the call.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_list_voicemail_fkiduser(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_list_voicemail_fkiduser(WbaseSafeHandle obj, nint[] data, int sz);
        
        /// <summary>
        /// The getter passes _list_voicemail_fkiduser__initor to the LazyEx cache to build the
        /// array. The setter only stores into the cache; the native list is set in
        /// _list_voicemail_fkiduser__saver, which save() hands to SaveNoReset.
        /// </summary>
        internal Wvoicemail[] list_voicemail_fkiduser
        {
            get
            {
                return _list_voicemail_fkiduser.getValue(_list_voicemail_fkiduser__initor);
            }
            set
            {
                _list_voicemail_fkiduser.Value = value;
            }
        }

        /// <summary>
        /// Wraps each returned pointer as a Wvoicemail and calls InitWith(this) on that wrapper's
        /// _fkiduser field, passing this user to every wrapper built here.
        /// </summary>
        Wvoicemail[] _list_voicemail_fkiduser__initor()
        {
            return WbaseT<Wvoicemail>.CreateFromIntPtrArray((out int sz)=>get_Wusers_list_voicemail_fkiduser(Ptr, out sz), x=> {x._fkiduser.InitWith(this);});
        }

        /// <summary>
        /// Saves each voicemail before linking, then sends their raw handles and count. For
        /// example, three voicemails give three save() calls followed by one native call with a
        /// three-element array and sz 3. A null list sends a null array with sz 0.
        /// </summary>
        void _list_voicemail_fkiduser__saver(Wvoicemail[] value)
        {
            if(value!=null)
            {
                foreach (var p in value)
                {
                    p.save();
                }
            }
            // value?.Select yields null for a null list, which lines up with the zero count passed
            // beside it.
            set_Wusers_list_voicemail_fkiduser(Ptr, value?.Select(x=> x.Ptr.DangerousGetHandle()).ToArray(), value!=null?value.Length:0);
            // Keeps value, and through it each wrapper and its safe handle, reachable until the
            // native call has returned, because the raw pointers from DangerousGetHandle are not
            // tracked by the marshaller.
            GC.KeepAlive(value);
        }
                
        /// <summary>
        /// Safe handle type for native user objects. Its private parameterless constructor is the
        /// one P/Invoke uses when an export returns WusersSafeHandle; the nint constructor wraps an
        /// existing pointer.
        /// </summary>
        internal class WusersSafeHandle : TWbaseSafeHandle {
            private WusersSafeHandle() : base() {}
            private WusersSafeHandle(nint ptr) : base(ptr) { }
            
        }

        #region fkidextension
                                                /// <summary>
                                                /// Reads the linked extension as a Wextension handle
                                                /// and sets it from a base handle. The
                                                /// by_fkidextension lookup takes the extension's
                                                /// integer ID and returns a pointer array of users
                                                /// with its length.
                                                /// </summary>
                                                [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wextension.WextensionSafeHandle get_Wusers_fkidextension(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_fkidextension(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_by_fkidextension(int ID, out int sz);
         
        /// <summary>
        /// Uses the same caching pattern as the voicemail list. The getter fills the LazyEx cache
        /// through _fkidextension__initor, and the setter stores the value for
        /// _fkidextension__saver to write during save().
        /// </summary>
        internal Wextension fkidextension
        {
            get
            {
                return _fkidextension.getValue(_fkidextension__initor);
            }
            set
            {
                _fkidextension.Value = value;
            }
        }
                
        /// <summary>
        /// A null extension is looked up as ID 0, so get_by_fkidextension(null) returns whatever
        /// native code reports for ID 0 rather than throwing.
        /// </summary>
        internal static Wusers[] get_by_fkidextension(Wextension data)
        {
            return WbaseT<Wusers>.CreateFromIntPtrArray((out int sz) => get_Wusers_by_fkidextension(data?.ID ?? 0, out sz));
        }

        internal LazyEx<Wextension> _fkidextension;
        /// <summary>
        /// When native code returns an invalid handle, the static WbaseSafeHandle.remove_active is
        /// called and null is returned. Otherwise the handle is wrapped in a new Wextension.
        /// </summary>
        Wextension _fkidextension__initor()
        {
            var p = get_Wusers_fkidextension(Ptr);
            if (p.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            return p.IsInvalid ? null :new Wextension(p);
        }

        void _fkidextension__saver(Wextension value)
        {
            // A null extension is sent as Wbase.InvalidHandleValue because the P/Invoke marshaller
            // rejects a null SafeHandle argument.
            set_Wusers_fkidextension(Ptr, value == null ? Wbase.InvalidHandleValue: value.Ptr);
        }
        #endregion
                        
        #region firstname
                
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_firstname(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_firstname(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        
        
        /// <summary>
        /// The native getter returns a pointer and a byte count, which fromUTF8 decodes using that
        /// length. The setter marshals the string as UTF-8 through LPUTF8Str. The fwduser,
        /// lastname, selfidprompt and sipid fields below follow this same pattern.
        /// </summary>
        internal string firstname
        {
            get
            {
                return get_Wusers_firstname(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Wusers_firstname( Ptr , value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] 
        private static extern WusersSafeHandle construct_Wusers_by_firstname([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        /// <summary>
        /// Asks native code for a single user matching data. An invalid handle triggers
        /// WbaseSafeHandle.remove_active and yields null; a valid one becomes a new Wusers.
        /// </summary>
        internal static Wusers create_by_firstname(string data)
        {
            var p =  construct_Wusers_by_firstname(data);
            if (p.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            return p.IsInvalid ? null : new Wusers(p);
        }
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]                
        private static extern nint get_Wusers_by_firstname([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        
        /// <summary>
        /// Returns every match as an array built by WbaseT from the native pointer array and its
        /// count.
        /// </summary>
        internal static Wusers[] get_by_firstname(string data)
        {
            return WbaseT<Wusers>.CreateFromIntPtrArray((out int sz) => get_Wusers_by_firstname(data, out sz));
        }
        #endregion
                        
        #region fwduser
                
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_fwduser(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_fwduser(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        
        
        /// <summary>
        /// Written without caching, so each set reaches native code immediately, unlike the
        /// relation properties that wait for save().
        /// </summary>
        internal string fwduser
        {
            get
            {
                return get_Wusers_fwduser(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Wusers_fwduser( Ptr , value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] 
        private static extern WusersSafeHandle construct_Wusers_by_fwduser([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        /// <summary>
        /// Single-match lookup with the same null-on-invalid-handle rule as create_by_firstname.
        /// </summary>
        internal static Wusers create_by_fwduser(string data)
        {
            var p =  construct_Wusers_by_fwduser(data);
            if (p.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            return p.IsInvalid ? null : new Wusers(p);
        }
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]                
        private static extern nint get_Wusers_by_fwduser([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        
        /// <summary>
        /// Multi-match lookup, built the same way as get_by_firstname.
        /// </summary>
        internal static Wusers[] get_by_fwduser(string data)
        {
            return WbaseT<Wusers>.CreateFromIntPtrArray((out int sz) => get_Wusers_by_fwduser(data, out sz));
        }
        #endregion
                        
        #region lastname
                
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_lastname(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_lastname(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        
        
        internal string lastname
        {
            get
            {
                return get_Wusers_lastname(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Wusers_lastname( Ptr , value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] 
        private static extern WusersSafeHandle construct_Wusers_by_lastname([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        /// <summary>
        /// Single-match lookup by lastname; an invalid native handle gives null after
        /// remove_active.
        /// </summary>
        internal static Wusers create_by_lastname(string data)
        {
            var p =  construct_Wusers_by_lastname(data);
            if (p.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            return p.IsInvalid ? null : new Wusers(p);
        }
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]                
        private static extern nint get_Wusers_by_lastname([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        
        internal static Wusers[] get_by_lastname(string data)
        {
            return WbaseT<Wusers>.CreateFromIntPtrArray((out int sz) => get_Wusers_by_lastname(data, out sz));
        }
        #endregion
                        
        #region selfidprompt
                
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_selfidprompt(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_selfidprompt(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        
        
        internal string selfidprompt
        {
            get
            {
                return get_Wusers_selfidprompt(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Wusers_selfidprompt( Ptr , value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] 
        private static extern WusersSafeHandle construct_Wusers_by_selfidprompt([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        /// <summary>
        /// Single-match lookup by selfidprompt, following the same invalid-handle rule as the other
        /// create_by methods.
        /// </summary>
        internal static Wusers create_by_selfidprompt(string data)
        {
            var p =  construct_Wusers_by_selfidprompt(data);
            if (p.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            return p.IsInvalid ? null : new Wusers(p);
        }
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]                
        private static extern nint get_Wusers_by_selfidprompt([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        
        internal static Wusers[] get_by_selfidprompt(string data)
        {
            return WbaseT<Wusers>.CreateFromIntPtrArray((out int sz) => get_Wusers_by_selfidprompt(data, out sz));
        }
        #endregion
                        
        #region sipid
                
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern nint get_Wusers_sipid(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_sipid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        
        
        internal string sipid
        {
            get
            {
                return get_Wusers_sipid(Ptr, out int sz).fromUTF8(sz);
            }
            set
            {
                set_Wusers_sipid( Ptr , value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)] 
        private static extern WusersSafeHandle construct_Wusers_by_sipid([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);
        /// <summary>
        /// Single-match lookup by sipid; null when native code returns an invalid handle.
        /// </summary>
        internal static Wusers create_by_sipid(string data)
        {
            var p =  construct_Wusers_by_sipid(data);
            if (p.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); }
            return p.IsInvalid ? null : new Wusers(p);
        }
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]                
        private static extern nint get_Wusers_by_sipid([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        
        internal static Wusers[] get_by_sipid(string data)
        {
            return WbaseT<Wusers>.CreateFromIntPtrArray((out int sz) => get_Wusers_by_sipid(data, out sz));
        }
        #endregion
                        #endregion

        /// <summary>
        /// Both this constructor and the handle constructor run InitLazyReaders.
        /// </summary>
        public Wusers()
        {
            InitLazyReaders();
        }
        internal Wusers(WusersSafeHandle nativeObjPtr):base(nativeObjPtr)
        {
            InitLazyReaders();
        }
                                                   /// <summary>
                                                   /// Creates a native user from a parameter list and
                                                   /// passes construct_Wusers's handle on to the handle
                                                   /// constructor.
                                                   /// </summary>
                                                   internal Wusers(ParamListHolder original_data) : this(construct_Wusers(original_data))
        {
        }

        /// <summary>
        /// Runs once, before Wusers is first used, assigning each native export to the matching
        /// static member inherited from WbaseT&lt;Wusers&gt;.
        /// </summary>
        static Wusers()
        {
            _construct = construct_Wusers;
            _construct_by_ID = construct_Wusers_by_ID;
            
            _get_all = get_Wusers_all;

            _release_ptr_array = ReleaseArray_Wusers;
            _destruct = destruct_Wusers;
            _get_ID = get_Wusers_ID;
            _save_batch = save_batch_Wusers;
            _delete_batch = delete_batch_Wusers;
            _refresh = refresh_Wusers;
            _reload = reload_Wusers;
            _get_id_from_batch = get_id_from_batch_Wusers;
            _reload_from_batch = reload_Wusers_from_batch;
            _reload_batch = reload_batch_Wusers;
        }

        private void InitLazyReaders()
        {
            
        }
                /// <summary>
                /// The flag makes a nested save() on this same object return at once, and finally
                /// clears it even if a saver throws. The extension is written before the voicemail
                /// list, each through SaveNoReset with its saver.
                /// </summary>
                internal override void save()
        {
            if (!update_recursion_protect)
            {
                try
                {
                    update_recursion_protect = true;
                                        _fkidextension.SaveNoReset(_fkidextension__saver);
                                        _list_voicemail_fkiduser.SaveNoReset(_list_voicemail_fkiduser__saver);
                }
                finally
                {
                    update_recursion_protect = false;
                }
            }
        }
        
        /// <summary>
        /// Only the voicemail list is handled, passed to deletelist with both its saver and its
        /// initor. It shares update_recursion_protect with save(), so a save() reached on this
        /// object during delete() does nothing.
        /// </summary>
        internal override void delete()
        {
            if (!update_recursion_protect)
            {
                try
                {
                    update_recursion_protect = true;
                    deletelist(_list_voicemail_fkiduser, _list_voicemail_fkiduser__saver, _list_voicemail_fkiduser__initor);
                }
                finally
                {
                    update_recursion_protect = false;
                }
            }
        }

        /// <summary>
        /// Resets both caches, forwarding disposeAll, under its own reset_recursion_protect flag,
        /// which is separate from the flag used by save() and delete().
        /// </summary>
        internal override void reset(bool disposeAll=false)
        {
            if (!reset_recursion_protect)
            {
                try
                {
                    reset_recursion_protect = true;
                                        _fkidextension.Reset(disposeAll);
                                        _list_voicemail_fkiduser.Reset(disposeAll);
                }
                finally
                {
                    reset_recursion_protect = false;
                }
            }
        }
    }
}
