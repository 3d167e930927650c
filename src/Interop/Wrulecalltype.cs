/*
 * Wraps one native call-routing category record and exposes its description, two rule flags and
 * priority, each read and written through the native library on every access. The static
 * constructor hands the generic base this type's native entry points, so the base's shared create,
 * list, save, delete and reload code runs against this record kind. Lookups by a field come in
 * pairs: a create_by_ form wraps one match or returns null, and a get_by_ form wraps every match
 * as an array. The public members turn the stored integers into flags and a category type, and
 * ToString joins them into one display line.
 */
namespace SOLLAVEX.Configuration.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Concurrent;

    internal class Wrulecalltype : WbaseT<Wrulecalltype>, RuleCallType
    {
        /// <summary>
        /// Native functions that return this handle type produce its instances through interop
        /// marshalling, which needs the parameterless constructor even though it is private.
        /// </summary>
        internal class WrulecalltypeSafeHandle : WbaseT<Wrulecalltype>.TWbaseSafeHandle
        {
            private WrulecalltypeSafeHandle() : base() { }
            private WrulecalltypeSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        /// <summary>
        /// Runs once before the type is first used, filling the base's static delegate slots so
        /// that generic base code can reach the native functions for this record kind.
        /// </summary>
        static Wrulecalltype()
        {
            _construct = new WbaseT<Wrulecalltype>.__construct(construct_Wrulecalltype);
            _construct_by_ID = new WbaseT<Wrulecalltype>.__construct_by_ID(construct_Wrulecalltype_by_ID);
            _get_all = new __get_array(get_Wrulecalltype_all);
            _release_ptr_array = new WbaseT<Wrulecalltype>.__release_ptr_array(ReleaseArray_Wrulecalltype);
            _destruct = new WbaseT<Wrulecalltype>.__destruct(destruct_Wrulecalltype);
            _get_ID = new __get_ID(get_Wrulecalltype_ID);
            _save_batch = new __save_batch(save_batch_Wrulecalltype);
            _delete_batch = new __delete_batch(delete_batch_Wrulecalltype);
            _refresh = new WbaseT<Wrulecalltype>.__refresh(refresh_Wrulecalltype);
            _reload = new WbaseT<Wrulecalltype>.__reload(reload_Wrulecalltype);
            _get_id_from_batch = new __get_id_from_batch(get_id_from_batch_Wrulecalltype);
            _reload_from_batch = new __reload_from_batch(reload_Wrulecalltype_from_batch);
            _reload_batch = new __reload_batch(reload_batch_Wrulecalltype);
        }

        public Wrulecalltype() : base() { InitLazyReaders(); }
        /// <summary>
        /// Wraps a handle the native side has already produced; the static lookup methods below use
        /// this path.
        /// </summary>
        internal Wrulecalltype(WrulecalltypeSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
        /// <summary>
        /// Builds the native object from a parameter list first, then wraps the returned handle
        /// through the constructor above.
        /// </summary>
        internal Wrulecalltype(ParamListHolder original_data) : this(construct_Wrulecalltype(original_data)) { }

        internal string description
        {
            // The native call returns a pointer and a byte count in sz, and fromUTF8 decodes both
            // into a managed string, so nothing depends on a terminating zero.
            get
            {
                int sz;
                return StringTOUTFExtention.fromUTF8(get_Wrulecalltype_description(Ptr, out sz), sz);
            }
            set
            {
                // The value is marshalled as a UTF-8 string by the attribute on the imported
                // setter.
                set_Wrulecalltype_description(Ptr, value);
            }
        }

        /// <summary>
        /// The native search returns a handle, and an invalid one means no match.
        /// TWbaseSafeHandle.remove_active is then called before returning null, so callers must
        /// check for null rather than an exception.
        /// </summary>
        internal static Wrulecalltype create_by_description(string data)
        {
            var obj = construct_Wrulecalltype_by_description(data);
            if (obj.IsInvalid)
                TWbaseSafeHandle.remove_active();
            if (obj.IsInvalid)
                return null;
            return new Wrulecalltype(obj);
        }

        internal static Wrulecalltype[] get_by_description(string data)
        {
            // The lambda captures data and passes the native count out through sz, letting
            // CreateFromIntPtrArray wrap the returned pointer array without knowing which field
            // was searched.
            return CreateFromIntPtrArray((out int sz) => get_Wrulecalltype_by_description(data, out sz));
        }

        /// <summary>
        /// Stored as an integer; AppliesToExtensions reads any nonzero value as true.
        /// </summary>
        internal int extensionrules
        {
            get
            {
                return get_Wrulecalltype_extensionrules(Ptr);
            }
            set
            {
                set_Wrulecalltype_extensionrules(Ptr, value);
            }
        }

        /// <summary>
        /// Same shape as create_by_description: an invalid handle leads to remove_active and a null
        /// result.
        /// </summary>
        internal static Wrulecalltype create_by_extensionrules(int data)
        {
            var obj = construct_Wrulecalltype_by_extensionrules(data);
            if (obj.IsInvalid)
                TWbaseSafeHandle.remove_active();
            if (obj.IsInvalid)
                return null;
            return new Wrulecalltype(obj);
        }

        internal static Wrulecalltype[] get_by_extensionrules(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrulecalltype_by_extensionrules(data, out sz));
        }

        /// <summary>
        /// Stored as an integer; AppliesToInboundRules reads any nonzero value as true.
        /// </summary>
        internal int inboundrules
        {
            get
            {
                return get_Wrulecalltype_inboundrules(Ptr);
            }
            set
            {
                set_Wrulecalltype_inboundrules(Ptr, value);
            }
        }

        /// <summary>
        /// An invalid handle from the native search gives remove_active and then null, as in the
        /// other create_by_ methods.
        /// </summary>
        internal static Wrulecalltype create_by_inboundrules(int data)
        {
            var obj = construct_Wrulecalltype_by_inboundrules(data);
            if (obj.IsInvalid)
                TWbaseSafeHandle.remove_active();
            if (obj.IsInvalid)
                return null;
            return new Wrulecalltype(obj);
        }

        internal static Wrulecalltype[] get_by_inboundrules(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrulecalltype_by_inboundrules(data, out sz));
        }

        /// <summary>
        /// Read and written directly on the native object.
        /// </summary>
        internal int priority
        {
            get
            {
                return get_Wrulecalltype_priority(Ptr);
            }
            set
            {
                set_Wrulecalltype_priority(Ptr, value);
            }
        }

        /// <summary>
        /// Returns null when the native lookup yields an invalid handle, after calling
        /// remove_active.
        /// </summary>
        internal static Wrulecalltype create_by_priority(int data)
        {
            var obj = construct_Wrulecalltype_by_priority(data);
            if (obj.IsInvalid)
                TWbaseSafeHandle.remove_active();
            if (obj.IsInvalid)
                return null;
            return new Wrulecalltype(obj);
        }

        internal static Wrulecalltype[] get_by_priority(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wrulecalltype_by_priority(data, out sz));
        }

        /// <summary>
        /// All imports use the Cdecl convention, and the bool results use the default interop
        /// marshalling for bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WrulecalltypeSafeHandle construct_Wrulecalltype(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wrulecalltype_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void ReleaseArray_Wrulecalltype(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void destruct_Wrulecalltype(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wrulecalltype_ID(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool save_batch_Wrulecalltype(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool delete_batch_Wrulecalltype(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool refresh_Wrulecalltype(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wrulecalltype(WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_batch_Wrulecalltype(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_id_from_batch_Wrulecalltype(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wrulecalltype_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /// <summary>
        /// The returned pointer is paired with its byte length in sz; the description getter passes
        /// both to fromUTF8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wrulecalltype_description(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wrulecalltype_description(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        /// <summary>
        /// Returns a pointer to an array of matches with its length in sz, for
        /// CreateFromIntPtrArray to wrap.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wrulecalltype_by_description([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wrulecalltype_extensionrules(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wrulecalltype_extensionrules(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_extensionrules(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wrulecalltype_by_extensionrules(int search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wrulecalltype_inboundrules(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wrulecalltype_inboundrules(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_inboundrules(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wrulecalltype_by_inboundrules(int search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wrulecalltype_priority(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wrulecalltype_priority(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WrulecalltypeSafeHandle construct_Wrulecalltype_by_priority(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wrulecalltype_by_priority(int search_for, out int sz);

        /// <summary>
        /// Both instance constructors call this method; its body is empty.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Joins the base text with the category type, the two rule flags and the description; for
        /// example, extensionrules 1 and inboundrules 0 produce "Extension/Line=True/False".
        /// </summary>
        public override string ToString() => base.ToString() +
            $": {Type} - Extension/Line={AppliesToExtensions}/{AppliesToInboundRules} - {Description }";
        /// <summary>
        /// A stored value of 2 gives true and 0 gives false; only zero counts as not applying.
        /// </summary>
        public bool AppliesToInboundRules => inboundrules != 0;
        public bool AppliesToExtensions => extensionrules != 0;
        public string Description => description;
        /// <summary>
        /// Casts the record's ID straight to the enum without a range check, so an ID with no named
        /// member comes back as its bare number.
        /// </summary>
        public RuleCallTypeType Type => (RuleCallTypeType)ID;
    }
}
