/*
 * Wraps a record held in the tcxpscom_native library as a managed object whose fields live only on
 * the native side. The static constructor hands this type's native entry points to the generic
 * WbaseT<Wrulehours> base as delegates, so the base's lifecycle operations (construct, load all,
 * batch save and delete, refresh, reload) reach these exports. Each internal property reads or
 * writes its field through the instance's Ptr handle on every access, with nothing cached in
 * managed memory. Static create_by_* and get_by_* methods look up one instance or an array by a
 * field value. The public members at the end present these internal fields through the RuleHours
 * interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Collections.Concurrent;

using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration.Interop
{
    class Wrulehours: WbaseT<Wrulehours>, RuleHours, IOMSnapshot
    {
        /// <summary>
        /// Typed handle returned by the native construct calls; the P/Invoke marshaller creates it
        /// through the parameterless constructor, which may stay private.
        /// </summary>
        internal class WrulehoursSafeHandle : WbaseT<Wrulehours>.TWbaseSafeHandle
        {
            private WrulehoursSafeHandle() : base() {}
            private WrulehoursSafeHandle(IntPtr ptr) : base(ptr) {}
        };

        #region Interop Function Definitions
        /// <summary>
        /// Builds a new native record from a parameter list; used only by the ParamListHolder
        /// constructor below.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static WrulehoursSafeHandle construct_Wrulehours(ParamListHolder original_data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wrulehours_by_ID", CallingConvention = CallingConvention.Cdecl)]
        private extern static WrulehoursSafeHandle construct_Wrulehours_by_ID(Int32 ID);

        /// <summary>
        /// Returns a native array of records with its length in sz; it is registered as _get_all,
        /// with ReleaseArray_Wrulehours registered as _release_ptr_array beside it.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_all", CallingConvention = CallingConvention.Cdecl)]
        private extern static IntPtr get_Wrulehours_all(out int sz );


[DllImport("tcxpscom_native", EntryPoint = "ReleaseArray_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static void ReleaseArray_Wrulehours(IntPtr add);

        [DllImport("tcxpscom_native", EntryPoint = "destruct_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static void destruct_Wrulehours(IntPtr obj);

        /// <summary>
        /// Calls that take Wbase.WbaseSafeHandle receive the instance's Ptr, so they act on the
        /// record that instance wraps.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_ID", CallingConvention = CallingConvention.Cdecl)]
        private extern static Int32 get_Wrulehours_ID(Wbase.WbaseSafeHandle obj);

        /// <summary>
        /// The batch calls take the instance handle plus a second handle for the list to save or
        /// delete, and report the outcome as a Boolean.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "save_batch_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static Boolean save_batch_Wrulehours (Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", EntryPoint = "delete_batch_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static Boolean delete_batch_Wrulehours (Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", EntryPoint = "refresh_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static Boolean refresh_Wrulehours(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", EntryPoint = "reload_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static Boolean reload_Wrulehours(Wbase.WbaseSafeHandle obj, Int32 id);

        /// <summary>
        /// The batch-result calls read from a parameter-list handle: the record's ID and a reload
        /// of an existing instance from that result.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "reload_batch_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static Boolean reload_batch_Wrulehours(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", EntryPoint = "get_id_from_batch_Wrulehours", CallingConvention = CallingConvention.Cdecl)]
        private extern static Int32 get_id_from_batch_Wrulehours(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", EntryPoint = "reload_Wrulehours_from_batch", CallingConvention = CallingConvention.Cdecl)]
        private extern static Boolean reload_Wrulehours_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);



        /// <summary>
        /// Returns a pointer to UTF-8 bytes and their count in sz; the description getter decodes
        /// exactly sz bytes with fromUTF8.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_description", CallingConvention = CallingConvention.Cdecl)]
        private extern static IntPtr get_Wrulehours_description(Wbase.WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// LPUTF8Str makes the marshaller pass the managed string to native code as UTF-8, matching
        /// the encoding the getter decodes.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "set_Wrulehours_description", CallingConvention = CallingConvention.Cdecl)]
        private extern static void set_Wrulehours_description(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        /// <summary>
        /// Each searchable field has a pair of lookups: construct_* yields one handle, and get_*
        /// yields an array pointer with its count in sz.
        /// </summary>
        [DllImport("tcxpscom_native", EntryPoint = "construct_Wrulehours_by_description", CallingConvention = CallingConvention.Cdecl)]
        extern static WrulehoursSafeHandle construct_Wrulehours_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_by_description", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wrulehours_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);


        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_extensionrules", CallingConvention = CallingConvention.Cdecl)]
        private extern static Int32 get_Wrulehours_extensionrules(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", EntryPoint = "set_Wrulehours_extensionrules", CallingConvention = CallingConvention.Cdecl)]
        private extern static void set_Wrulehours_extensionrules(Wbase.WbaseSafeHandle obj, Int32 data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wrulehours_by_extensionrules", CallingConvention = CallingConvention.Cdecl)]
        extern static WrulehoursSafeHandle construct_Wrulehours_by_extensionrules(Int32 search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_by_extensionrules", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wrulehours_by_extensionrules(Int32 search_for, out int sz);


        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_inboundrules", CallingConvention = CallingConvention.Cdecl)]
        private extern static Int32 get_Wrulehours_inboundrules(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", EntryPoint = "set_Wrulehours_inboundrules", CallingConvention = CallingConvention.Cdecl)]
        private extern static void set_Wrulehours_inboundrules(Wbase.WbaseSafeHandle obj, Int32 data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wrulehours_by_inboundrules", CallingConvention = CallingConvention.Cdecl)]
        extern static WrulehoursSafeHandle construct_Wrulehours_by_inboundrules(Int32 search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_by_inboundrules", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wrulehours_by_inboundrules(Int32 search_for, out int sz);


        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_priority", CallingConvention = CallingConvention.Cdecl)]
        private extern static Int32 get_Wrulehours_priority(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", EntryPoint = "set_Wrulehours_priority", CallingConvention = CallingConvention.Cdecl)]
        private extern static void set_Wrulehours_priority(Wbase.WbaseSafeHandle obj, Int32 data);

        [DllImport("tcxpscom_native", EntryPoint = "construct_Wrulehours_by_priority", CallingConvention = CallingConvention.Cdecl)]
        extern static WrulehoursSafeHandle construct_Wrulehours_by_priority(Int32 search_for);

        [DllImport("tcxpscom_native", EntryPoint = "get_Wrulehours_by_priority", CallingConvention = CallingConvention.Cdecl)]
        extern static IntPtr get_Wrulehours_by_priority(Int32 search_for, out int sz);


        #endregion
        
        /// <summary>
        /// Runs once, before any instance is created or any static member is used, so every
        /// delegate the base relies on is set before the first native call goes through it.
        /// </summary>
        static Wrulehours() {
            _construct = new WbaseT<Wrulehours>.__construct(construct_Wrulehours);
            _construct_by_ID = new WbaseT<Wrulehours>.__construct_by_ID(construct_Wrulehours_by_ID);
            _get_all = new WbaseT<Wrulehours>.__get_array(get_Wrulehours_all);
            _release_ptr_array = new WbaseT<Wrulehours>.__release_ptr_array(ReleaseArray_Wrulehours);
            _destruct = new WbaseT<Wrulehours>.__destruct(destruct_Wrulehours);
            _get_ID = new WbaseT<Wrulehours>.__get_ID(get_Wrulehours_ID);
            _save_batch = new WbaseT<Wrulehours>.__save_batch(save_batch_Wrulehours);
            _delete_batch = new WbaseT<Wrulehours>.__delete_batch(delete_batch_Wrulehours);
            _refresh = new WbaseT<Wrulehours>.__refresh(refresh_Wrulehours);
            _reload = new WbaseT<Wrulehours>.__reload(reload_Wrulehours);
            _get_id_from_batch = new WbaseT<Wrulehours>.__get_id_from_batch(get_id_from_batch_Wrulehours);
            _reload_from_batch = new WbaseT<Wrulehours>.__reload_from_batch(reload_Wrulehours_from_batch);
            _reload_batch = new WbaseT<Wrulehours>.__reload_batch(reload_batch_Wrulehours);
        }
        

        // ##################################################
        // Object Constructors
        // ##################################################
        public Wrulehours() {
            // Every constructor path calls InitLazyReaders, which has an empty body here, so setup
            // added there later runs however the instance is built.
            InitLazyReaders();
        }
        /// <summary>
        /// Wraps a handle that already exists; the create_by_* methods use this only after checking
        /// that the handle is valid.
        /// </summary>
        internal Wrulehours(WrulehoursSafeHandle nativeObjPtr): base(nativeObjPtr) {
            InitLazyReaders();
        }
        /// <summary>
        /// Creates the native record first, then chains to the handle constructor, so
        /// InitLazyReaders runs once, through that constructor.
        /// </summary>
        internal Wrulehours(ParamListHolder original_data): this(construct_Wrulehours(original_data)) {
        }

        // ##################################################
        // properties
        // ##################################################
        #region Properties
        internal string description{
            // Each read crosses into native code and decodes a new string, so values changed
            // natively show up on the next read.
            get {
                int sz;
                return get_Wrulehours_description(Ptr, out sz).fromUTF8(sz);
            }
            set {
                set_Wrulehours_description(Ptr, value);
            }
        }
        /// <summary>
        /// If the native lookup returns an invalid handle, Wbase.WbaseSafeHandle.remove_active is
        /// called and null is returned, so callers must check for null; a valid handle is wrapped
        /// in a new instance.
        /// </summary>
        internal static Wrulehours create_by_description (string data)
        {
            var ret = construct_Wrulehours_by_description(data);
            if (ret.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return ret.IsInvalid ? null : new Wrulehours(ret);
        }

        /// <summary>
        /// The lambda delays the native search until CreateFromIntPtrArray calls it and supplies
        /// the out count; data is captured by the closure.
        /// </summary>
        internal static Wrulehours[] get_by_description (string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_description(data, out sz));
        }
        /// <summary>
        /// Read and written as a plain Int32 through native calls; AppliesToExtensions treats any
        /// nonzero value as set.
        /// </summary>
        internal int extensionrules {
            get {
                return get_Wrulehours_extensionrules(Ptr);
            }
            set {
                set_Wrulehours_extensionrules(Ptr, value);
            }
        }
        /// <summary>
        /// Same rule as create_by_description: an invalid handle triggers remove_active and yields
        /// null.
        /// </summary>
        internal static Wrulehours create_by_extensionrules (int data)
        {
            var ret = construct_Wrulehours_by_extensionrules(data);
            if (ret.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return ret.IsInvalid ? null : new Wrulehours(ret);
        }

        /// <summary>
        /// Builds the array through CreateFromIntPtrArray, as get_by_description does, but with an
        /// integer search key.
        /// </summary>
        internal static Wrulehours[] get_by_extensionrules (int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_extensionrules(data, out sz));
        }
        /// <summary>
        /// Raw Int32 flag field; AppliesToInboundRules turns it into a bool.
        /// </summary>
        internal int inboundrules {
            get {
                return get_Wrulehours_inboundrules(Ptr);
            }
            set {
                set_Wrulehours_inboundrules(Ptr, value);
            }
        }
        /// <summary>
        /// Returns null after remove_active when the handle is invalid, as the other create_by_*
        /// methods do.
        /// </summary>
        internal static Wrulehours create_by_inboundrules (int data)
        {
            var ret = construct_Wrulehours_by_inboundrules(data);
            if (ret.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return ret.IsInvalid ? null : new Wrulehours(ret);
        }

        /// <summary>
        /// Array lookup by inboundrules value, passed to CreateFromIntPtrArray in the same way.
        /// </summary>
        internal static Wrulehours[] get_by_inboundrules (int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_inboundrules(data, out sz));
        }
        /// <summary>
        /// Native Int32 field with get, set and both lookup forms; none of the public members below
        /// read it.
        /// </summary>
        internal int priority {
            get {
                return get_Wrulehours_priority(Ptr);
            }
            set {
                set_Wrulehours_priority(Ptr, value);
            }
        }
        /// <summary>
        /// Invalid handles give null after remove_active; valid ones are wrapped.
        /// </summary>
        internal static Wrulehours create_by_priority (int data)
        {
            var ret = construct_Wrulehours_by_priority(data);
            if (ret.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return ret.IsInvalid ? null : new Wrulehours(ret);
        }

        /// <summary>
        /// Array lookup by priority value through CreateFromIntPtrArray.
        /// </summary>
        internal static Wrulehours[] get_by_priority (int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrulehours_by_priority(data, out sz));
        }
    #endregion Properties

    #region ProprietaryReaders

    private void InitLazyReaders()
    {
}

    #endregion


        /// <summary>
        /// Each call makes several native reads: ID for Type, both rule flags and the description.
        /// For example, extensionrules 3 with inboundrules 0 shows "Extension/Line=True/False".
        /// </summary>
        public override string ToString() {
            return $"{base.ToString()}: {Type} - Extension/Line={AppliesToExtensions}/{AppliesToInboundRules} - {Description}";
        }

        /// <summary>
        /// Any nonzero value counts as true: 2 gives true, and only 0 gives false.
        /// </summary>
        public bool AppliesToInboundRules { get {return inboundrules != 0; } }
        public bool AppliesToExtensions { get {return extensionrules != 0; } }
        public String Description { get { return description; } }
        /// <summary>
        /// Casts ID straight to RuleHoursType with no range check; an ID that matches no enum
        /// member still converts without error and gives an unnamed enum value.
        /// </summary>
        public RuleHoursType Type { get { return (RuleHoursType) ID; } }
    }
}
