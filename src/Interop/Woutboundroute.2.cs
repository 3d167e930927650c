// -*- coding: utf-8-with-signature-unix; fill-column: 120; -*-
using System;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Woutboundroute
    {
        /// <summary>
        /// Caches the related gateway. The getter fills it through _fkidgateway__initor, and save()
        /// writes it back through _fkidgateway__saver, so assigning the property does not reach
        /// native code by itself.
        /// </summary>
        internal LazyEx<Wgateway> _fkidgateway;
        /// <summary>
        /// Works like _fkidgateway, but for the owning outbound rule.
        /// </summary>
        internal LazyEx<Woutboundrule> _fkidoutboundrule;

        // C-interface import section
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_ID(int ID);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Woutboundroute(IntPtr ptr);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Woutboundroute(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Woutboundroute_ID(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Woutboundroute(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Woutboundroute(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Woutboundroute(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Woutboundroute(Wbase.WbaseSafeHandle obj, Int32 id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Woutboundroute(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_id_from_batch_Woutboundroute(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Woutboundroute_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// The foreign-key getters return typed safe handles, and the setters accept any base
        /// handle. The get_by_ lookups take the related record's integer ID and return a pointer
        /// array with its count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgateway.WgatewaySafeHandle get_Woutboundroute_fkidgateway(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_fkidgateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_by_fkidgateway(Int32 ID, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Woutboundrule.WoutboundruleSafeHandle get_Woutboundroute_fkidoutboundrule(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_fkidoutboundrule(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_by_fkidoutboundrule(Int32 ID, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_append(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_append(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_append([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_by_append([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_overridecallerid(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_overridecallerid(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_overridecallerid([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_by_overridecallerid([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_prepend(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_prepend(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_prepend([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_by_prepend([MarshalAs(UnmanagedType.LPUTF8Str)]string search_for, out int sz);
        /// <summary>
        /// Strip is carried as a plain Int32 across the boundary, unlike the string fields.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Woutboundroute_strip(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Woutboundroute_strip(Wbase.WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WoutboundrouteSafeHandle construct_Woutboundroute_by_strip(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Woutboundroute_by_strip(int search_for, out int sz);
        /// <summary>
        /// The marshaller creates this handle for return values through the parameterless
        /// constructor, which it can reach even though it is private.
        /// </summary>
        internal class WoutboundrouteSafeHandle : TWbaseSafeHandle
        {
            // Only Woutboundroute can use this class
            private WoutboundrouteSafeHandle() : base() { }
            private WoutboundrouteSafeHandle(IntPtr ptr) : base(ptr) { }
        };
        /// <summary>
        /// Puts each native entry point into a static delegate field, so that shared lifecycle code
        /// can call construct, list, save, delete and reload by role rather than by native name. A
        /// static constructor runs before the type is first used, so these fields are set before
        /// any route is built or loaded.
        /// </summary>
        static Woutboundroute()
        {
            // initialize static part of construction phase
            _construct = construct_Woutboundroute;
            _construct_by_ID = construct_Woutboundroute_by_ID;
            _get_all = get_Woutboundroute_all;
            _release_ptr_array = ReleaseArray_Woutboundroute;
            _destruct = destruct_Woutboundroute;
            _get_ID = get_Woutboundroute_ID;
            _save_batch = save_batch_Woutboundroute;
            _delete_batch = delete_batch_Woutboundroute;
            _refresh = refresh_Woutboundroute;
            _reload = reload_Woutboundroute;
            _get_id_from_batch = get_id_from_batch_Woutboundroute;
            _reload_from_batch = reload_Woutboundroute_from_batch;
            _reload_batch = reload_batch_Woutboundroute;
        }
        // constructors
        public Woutboundroute() : base()
        {
            // Both constructors call this, although it currently does nothing.
            InitLazyReaders();
        }
        // internal functions
        internal Woutboundroute(WoutboundrouteSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Builds a new native object from the parameter list and then wraps the returned handle
        /// through the handle constructor.
        /// </summary>
        internal Woutboundroute(ParamListHolder original_data)
            : this(construct_Woutboundroute(original_data))
        { }

        // Source Woutboundroute.fkidgateway TAKEOVER 
        internal Wgateway fkidgateway
        {
            get
            {
                // Passes the initor so that the native lookup runs only when the lazy holder needs
                // a value. A gateway set earlier but not yet saved is what a later read returns.
                return _fkidgateway.getValue(_fkidgateway__initor);
            }
            set
            {
                // Stores the value only in the lazy holder. The native link changes when save()
                // calls _fkidgateway__saver.
                _fkidgateway.Value = value;
            }
        }

        private Wgateway _fkidgateway__initor()
        {
            // Asks native code for the route's gateway handle. An invalid handle means no gateway
            // is linked. In that case remove_active is called, and the getter yields null instead
            // of a wrapper around an invalid handle.
            Wgateway.WgatewaySafeHandle res0 = get_Woutboundroute_fkidgateway(Ptr);
            if (res0.IsInvalid)
            {
                // do not loose this object in vain
                Wbase.WbaseSafeHandle.remove_active();
            }
            return res0.IsInvalid ? null : new Wgateway(res0);
        }
        private void _fkidgateway__saver(Wgateway value)
        {
            // A null gateway is sent as InvalidHandleValue rather than as a null handle, and any
            // other gateway is sent through its own handle.
            set_Woutboundroute_fkidgateway(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);

        }
        internal static Woutboundroute[] get_by_fkidgateway(Wgateway data)
        {
            // Looks up routes by gateway ID. A null gateway sends ID 0. The lambda reports the
            // native array and its count through sz, and CreateFromIntPtrArray turns that array
            // into wrapper objects.
            return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_fkidgateway(data?.ID ?? 0, out sz));

        }

        // Woutboundroute.fkidoutboundrule FKID 
        internal Woutboundrule fkidoutboundrule
        {
            get
            {
                // Same lazy read as the gateway. The rule is fetched through
                // _fkidoutboundrule__initor only when the holder needs it.
                return _fkidoutboundrule.getValue(_fkidoutboundrule__initor);
            }
            set
            {
                // Assigning only marks the rule in the holder. CreateNew relies on this, and the
                // link reaches native code in save().
                _fkidoutboundrule.Value = value;
            }
        }

        private Woutboundrule _fkidoutboundrule__initor()
        {
            // Same invalid-handle handling as the gateway initor. A route with no rule reads as
            // null.
            Woutboundrule.WoutboundruleSafeHandle res0 = get_Woutboundroute_fkidoutboundrule(Ptr);
            if (res0.IsInvalid)
            {
                // do not loose this object in vain
                Wbase.WbaseSafeHandle.remove_active();
            }
            return res0.IsInvalid ? null : new Woutboundrule(res0);
        }
        private void _fkidoutboundrule__saver(Woutboundrule value)
        {
            // A null rule is sent as InvalidHandleValue, mirroring the gateway saver.
            set_Woutboundroute_fkidoutboundrule(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);

        }
        internal static Woutboundroute[] get_by_fkidoutboundrule(Woutboundrule data)
        {
            // A null rule searches with ID 0, just as a null gateway does in get_by_fkidgateway.
            return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_fkidoutboundrule(data?.ID ?? 0, out sz));

        }
        // Woutboundroute.append A
        internal string append
        {
            get
            {
                Int32 sz;
                // Unlike the foreign keys, this field is not cached. Each read goes to native code
                // and decodes sz bytes of UTF-8, so a value written earlier shows up at once.
                return (get_Woutboundroute_append(Ptr, out sz).fromUTF8(sz));
            }
            set
            {
                // Writes straight to the native object. save() plays no part in string or strip
                // fields.
                set_Woutboundroute_append(Ptr, value);
            }
        }

        internal static Woutboundroute create_by_append(string data)
        {
            // Builds a single route by matching the append value in native code. An invalid handle
            // means there is no result, and the method returns null.
            WoutboundrouteSafeHandle res0 = construct_Woutboundroute_by_append(data);
            if (res0.IsInvalid)
            {
                // do not loose this object in vain
                Wbase.WbaseSafeHandle.remove_active();
            }
            return res0.IsInvalid ? null : new Woutboundroute(res0);
        }
        internal static Woutboundroute[] get_by_append(string data)
        {
            // The list form of create_by_append: it returns every route whose append value
            // matches.
            return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_append(data, out sz));

        }
        // Woutboundroute.overridecallerid A
        internal string overridecallerid
        {
            get
            {
                Int32 sz;
                // Read on every access, like append. Callers that read it often pay one native
                // call and one decode each time.
                return (get_Woutboundroute_overridecallerid(Ptr, out sz).fromUTF8(sz));
            }
            set
            {
                set_Woutboundroute_overridecallerid(Ptr, value);
            }
        }

        internal static Woutboundroute create_by_overridecallerid(string data)
        {
            // Single-route lookup by override caller ID. It returns null when the native handle is
            // invalid.
            WoutboundrouteSafeHandle res0 = construct_Woutboundroute_by_overridecallerid(data);
            if (res0.IsInvalid)
            {
                // do not loose this object in vain
                Wbase.WbaseSafeHandle.remove_active();
            }
            return res0.IsInvalid ? null : new Woutboundroute(res0);
        }
        internal static Woutboundroute[] get_by_overridecallerid(string data)
        {
            // Returns all routes that share the given override caller ID.
            return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_overridecallerid(data, out sz));

        }
        // Woutboundroute.prepend A
        internal string prepend
        {
            get
            {
                Int32 sz;
                // Read directly from native code on each access, with no caching.
                return (get_Woutboundroute_prepend(Ptr, out sz).fromUTF8(sz));
            }
            set
            {
                set_Woutboundroute_prepend(Ptr, value);
            }
        }

        internal static Woutboundroute create_by_prepend(string data)
        {
            // Single-route lookup by prepend value. It returns null when nothing comes back.
            WoutboundrouteSafeHandle res0 = construct_Woutboundroute_by_prepend(data);
            if (res0.IsInvalid)
            {
                // do not loose this object in vain
                Wbase.WbaseSafeHandle.remove_active();
            }
            return res0.IsInvalid ? null : new Woutboundroute(res0);
        }
        internal static Woutboundroute[] get_by_prepend(string data)
        {
            // Returns every route whose prepend value matches.
            return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_prepend(data, out sz));

        }
        // Woutboundroute.strip A
        internal int strip
        {
            get
            {
                // The raw int from native code. StripDigits narrows it to a byte for the public
                // interface.
                return (get_Woutboundroute_strip(Ptr));
            }
            set
            {
                // Passed through as given, with no narrowing. The write takes effect immediately.
                set_Woutboundroute_strip(Ptr, value);
            }
        }

        internal static Woutboundroute create_by_strip(int data)
        {
            // Single-route lookup by strip count. An invalid handle gives null.
            WoutboundrouteSafeHandle res0 = construct_Woutboundroute_by_strip(data);
            if (res0.IsInvalid)
            {
                // do not loose this object in vain
                Wbase.WbaseSafeHandle.remove_active();
            }
            return res0.IsInvalid ? null : new Woutboundroute(res0);
        }
        internal static Woutboundroute[] get_by_strip(int data)
        {
            // Returns all routes with the given strip count. For example, passing 2 lists every
            // route stripping two digits.
            return CreateFromIntPtrArray((out int sz) => get_Woutboundroute_by_strip(data, out sz));

        }
        private void InitLazyReaders()
        {
            // we have no readonly fields here
        }
        /// <summary>
        /// Pushes only the pending foreign-key changes, rule first and then gateway. The other
        /// fields were already written through. The flag makes a re-entrant call do nothing, for
        /// example when saving a related object leads back to this route. The finally block clears
        /// the flag even if a saver throws, so later saves still run.
        /// </summary>
        internal override void save()
        {
            if (!update_recursion_protect)
            {
                update_recursion_protect = true;
                try
                {
                    // SaveNoReset keeps the cached value after writing. A read right after save()
                    // therefore does not trigger a native lookup.
                    _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
                    _fkidgateway.SaveNoReset(_fkidgateway__saver);
                }
                finally
                {
                    update_recursion_protect = false;
                }
            }
        }
        /// <summary>
        /// Drops or disposes the cached rule and gateway, passing disposeAll through. The flag
        /// stops re-entrant resets in the same way save() is guarded.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            if (!reset_recursion_protect)
            {
                reset_recursion_protect = true;
                try
                {
                    _fkidoutboundrule.Reset(disposeAll);
                    _fkidgateway.Reset(disposeAll);
                }
                finally
                {
                    reset_recursion_protect = false;
                }
            }
        }
        // class methods


        internal static Woutboundroute CreateNew(Woutboundrule owner)
        {
            // The cast to ParamListHolder picks the parameter-list constructor, because a bare
            // null would also fit the safe-handle constructor and the call would be ambiguous. The
            // owner is assigned through the property, so it stays pending in the lazy holder until
            // save() sends it to native code.
            var retval = new Woutboundroute((ParamListHolder)null);
            retval.fkidoutboundrule = owner;
            return retval;
        }
    }
}
