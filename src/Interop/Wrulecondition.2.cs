/*
 * Wraps a native rule-condition record held by the tcxpscom_native library and exposes its
 * description, extensionrules, inboundrules and priority fields as properties that read and write
 * through the native handle on each access. The static constructor hands the generic native entry
 * points (construct, load by ID, list all, save, delete, refresh, reload) to the
 * WbaseT<Wrulecondition> base, while this class adds per-field lookups. Each field has a
 * create_by_ method that returns one wrapper or null, and a get_by_ method that returns an array
 * built by CreateFromIntPtrArray from a native pointer and count. The public members map stored
 * values onto the RuleCondition view: ID becomes the condition type, and nonzero flags become
 * booleans.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// No field value is cached in managed memory, so every property read calls into native code
    /// and every setter changes the native object directly.
    /// </summary>
    internal class Wrulecondition : WbaseT<Wrulecondition>, RuleCondition
    {
        /// <summary>
        /// Typed handle returned by the construct_ imports. The P/Invoke marshaller uses the
        /// private parameterless constructor to create the handle for a SafeHandle return value, so
        /// it must stay even though nothing here calls it.
        /// </summary>
        internal class WruleconditionSafeHandle : TWbaseSafeHandle
        {
            private WruleconditionSafeHandle()
            {
            }

            /// <summary>
            /// Lets a handle be built around an existing pointer. Release behaviour is inherited
            /// from TWbaseSafeHandle, since none is defined here.
            /// </summary>
            private WruleconditionSafeHandle(IntPtr ptr)
                : base(ptr)
            {
            }
        }

        #region NativeCalls

        /// <summary>
        /// All imports use Cdecl and default bool marshalling, so a native 4-byte BOOL result reads
        /// as false only when it is zero. This one builds a new native record from a parameter
        /// list.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WruleconditionSafeHandle construct_Wrulecondition(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WruleconditionSafeHandle construct_Wrulecondition_by_ID(int ID);

        /// <summary>
        /// Returns a native array pointer with its element count written to sz.
        /// ReleaseArray_Wrulecondition is registered with it as _release_ptr_array.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wrulecondition_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wrulecondition(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wrulecondition(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wrulecondition_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wrulecondition(WbaseSafeHandle obj,
            WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wrulecondition(WbaseSafeHandle obj,
            WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wrulecondition(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wrulecondition(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wrulecondition(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wrulecondition(
            ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wrulecondition_from_batch(WbaseSafeHandle obj,
            ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Returns a pointer to UTF-8 bytes, with the byte length in sz, instead of a marshalled
        /// string, so the caller must decode it using that length.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wrulecondition_description(WbaseSafeHandle obj,
            out int sz);

        /// <summary>
        /// LPUTF8Str makes the marshaller pass a null-terminated UTF-8 copy of the managed string
        /// for the duration of the call.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wrulecondition_description(WbaseSafeHandle obj,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        /// <summary>
        /// The construct_by_ imports return a single matching record as a handle, while the get_by_
        /// imports return an array pointer and count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WruleconditionSafeHandle construct_Wrulecondition_by_description(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wrulecondition_by_description(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wrulecondition_extensionrules(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wrulecondition_extensionrules(WbaseSafeHandle obj,
            int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WruleconditionSafeHandle construct_Wrulecondition_by_extensionrules(
            int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wrulecondition_by_extensionrules(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wrulecondition_inboundrules(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wrulecondition_inboundrules(WbaseSafeHandle obj,
            int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WruleconditionSafeHandle construct_Wrulecondition_by_inboundrules(
            int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wrulecondition_by_inboundrules(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wrulecondition_priority(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wrulecondition_priority(WbaseSafeHandle obj,
            int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WruleconditionSafeHandle construct_Wrulecondition_by_priority(
            int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wrulecondition_by_priority(int search_for, out int sz);

        #endregion

        #region func.accessors

        internal string description
        {
            get
            {
                int sz;
                // The native call is the extension-method receiver, so it runs first and fills sz
                // before fromUTF8 reads the length.
                return get_Wrulecondition_description(Ptr, out sz).fromUTF8(sz);
            }
            set { set_Wrulecondition_description(Ptr, value); }
        }

        internal static Wrulecondition create_by_description(string data)
        {
            var ptr = construct_Wrulecondition_by_description(data);
            // An invalid handle means the lookup produced no record. In that case remove_active is
            // called and null is returned; a valid handle is passed to a new wrapper.
            if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wrulecondition(ptr);
        }

        internal static Wrulecondition[] get_by_description(string data)
        {
            // The lambda delays the native lookup, so CreateFromIntPtrArray can run it and receive
            // both the array pointer and the count through the out parameter.
            return CreateFromIntPtrArray((out int sz) => { return get_Wrulecondition_by_description(data, out sz); });
        }

        /// <summary>
        /// Stored as an int. AppliesToExtensions treats any nonzero value as true, so a setter
        /// given 5 and one given 1 have the same effect there.
        /// </summary>
        internal int extensionrules
        {
            get { return get_Wrulecondition_extensionrules(Ptr); }
            set { set_Wrulecondition_extensionrules(Ptr, value); }
        }

        internal static Wrulecondition create_by_extensionrules(int data)
        {
            // Same lookup pattern as create_by_description: null on an invalid handle, after
            // remove_active.
            var ptr = construct_Wrulecondition_by_extensionrules(data);
            if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wrulecondition(ptr);
        }

        internal static Wrulecondition[] get_by_extensionrules(int data)
        {
            return CreateFromIntPtrArray((out int sz) =>
            {
                return get_Wrulecondition_by_extensionrules(data, out sz);
            });
        }

        /// <summary>
        /// Stored as an int. AppliesToInboundRules reads it as true whenever it is nonzero.
        /// </summary>
        internal int inboundrules
        {
            get { return get_Wrulecondition_inboundrules(Ptr); }
            set { set_Wrulecondition_inboundrules(Ptr, value); }
        }

        internal static Wrulecondition create_by_inboundrules(int data)
        {
            var ptr = construct_Wrulecondition_by_inboundrules(data);
            if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wrulecondition(ptr);
        }

        internal static Wrulecondition[] get_by_inboundrules(int data)
        {
            return CreateFromIntPtrArray((out int sz) => { return get_Wrulecondition_by_inboundrules(data, out sz); });
        }

        /// <summary>
        /// Unlike the two flags, priority is not surfaced through any public member here and is
        /// reachable only internally.
        /// </summary>
        internal int priority
        {
            get { return get_Wrulecondition_priority(Ptr); }
            set { set_Wrulecondition_priority(Ptr, value); }
        }

        internal static Wrulecondition create_by_priority(int data)
        {
            var ptr = construct_Wrulecondition_by_priority(data);
            if (ptr.IsInvalid) WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wrulecondition(ptr);
        }

        internal static Wrulecondition[] get_by_priority(int data)
        {
            return CreateFromIntPtrArray((out int sz) => { return get_Wrulecondition_by_priority(data, out sz); });
        }

        #endregion

        /// <summary>
        /// Runs once, before the first use of Wrulecondition. Because the base is generic, these
        /// static members belong to WbaseT&lt;Wrulecondition&gt; alone, so other wrapper types wire
        /// their own entry points without clashing.
        /// </summary>
        static Wrulecondition()
        {
            _construct = construct_Wrulecondition;
            _construct_by_ID = construct_Wrulecondition_by_ID;
            _get_all = get_Wrulecondition_all;
            _release_ptr_array = ReleaseArray_Wrulecondition;
            _destruct = destruct_Wrulecondition;
            _get_ID = get_Wrulecondition_ID;
            _save_batch = save_batch_Wrulecondition;
            _delete_batch = delete_batch_Wrulecondition;
            _refresh = refresh_Wrulecondition;
            _reload = reload_Wrulecondition;
            _get_id_from_batch = get_id_from_batch_Wrulecondition;
            _reload_from_batch = reload_Wrulecondition_from_batch;
            _reload_batch = reload_batch_Wrulecondition;
        }

        /// <summary>
        /// Takes the base's parameterless constructor, with no native handle supplied here.
        /// </summary>
        public Wrulecondition()
        {
            InitLazyReaders();
        }

        internal Wrulecondition(WruleconditionSafeHandle nativeObjPtr)
            : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates the native record first, then hands its handle to the handle constructor, so
        /// both paths run InitLazyReaders.
        /// </summary>
        internal Wrulecondition(ParamListHolder original_data)
            : this(construct_Wrulecondition(original_data))
        {
        }

        /// <summary>
        /// Empty body, so both constructors finish without extra setup.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Output example: base text, then the type, then flags and description, such as "...:
        /// SomeType - Extension/Line=True/False - text" when extensionrules is nonzero and
        /// inboundrules is 0.
        /// </summary>
        public override string ToString()
        {
            return
                $"{base.ToString()}: {Type} - Extension/Line={AppliesToExtensions}/{AppliesToInboundRules} - {Description}";
        }

        /// <summary>
        /// Example: an inboundrules value of 2 gives true, and 0 gives false.
        /// </summary>
        public bool AppliesToInboundRules => inboundrules != 0;

        public bool AppliesToExtensions => extensionrules != 0;

        /// <summary>
        /// Each read goes through the description property, so it calls native code and decodes
        /// UTF-8 every time.
        /// </summary>
        public string Description => description;
        /// <summary>
        /// The type is the record's ID cast to the enum, so an ID of 3 yields (RuleConditionType)3
        /// whether or not the enum names that value, because enum casts do not validate.
        /// </summary>
        public RuleConditionType Type => (RuleConditionType)ID;
    }
}
