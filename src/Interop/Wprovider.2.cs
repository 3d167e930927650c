/*
 * Exposes a provider record from the tcxpscom_native library as a managed object whose scalar and
 * string fields are read and written through P/Invoke calls on its handle each time they are
 * accessed. The static constructor gives the WbaseT base the Wprovider-specific lifecycle entry
 * points (construct, load all, destruct, batch save and delete, refresh, reload). This class adds
 * per-field accessors plus create_by_ and get_by_ lookups. Two related records, fkidgateway and
 * fkidgwpar, live in lazy holders that are filled by the initor methods and written back only when
 * save runs. Most public properties forward to fkidgateway, so a usable gateway must be attached
 * first. Batch save, batch delete and refresh visit the gateway together with the provider in a
 * fixed order.
 */
#pragma warning disable 1591, 648
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// One object serves as Gateway, VoipProvider, INativeGateway and snapshot builder over a
    /// single native handle. Provider-only fields come from the handle, while gateway-level fields
    /// are reached through fkidgateway.
    /// </summary>
    internal class Wprovider : WbaseT<Wprovider>, Gateway, VoipProvider, INativeGateway, ISnapshotBuilder<VoipProvider, Wgateway>
    {
        /// <summary>
        /// Holds the related gateway. Reads go through getValue with _fkidgateway__initor. Writes
        /// go to Value and reach native code only when save passes this holder to
        /// _fkidgateway__saver. CatchData also writes here directly.
        /// </summary>
        internal LazyEx<Wgateway> _fkidgateway;
        /// <summary>
        /// Holds the related fkidgwpar record. Like _fkidgateway, it is read through its initor and
        /// written back only by save through _fkidgwpar__saver.
        /// </summary>
        internal LazyEx<Wgwpar> _fkidgwpar;

        /// <summary>
        /// Typed SafeHandle that lets the native construct functions return a Wprovider handle.
        /// Private constructors are enough because the interop marshaler creates the instance
        /// itself when a native function returns this type.
        /// </summary>
        internal class WproviderSafeHandle : TWbaseSafeHandle
        {
            private WproviderSafeHandle() : base() { }
            private WproviderSafeHandle(IntPtr ptr) : base(ptr) { }
        }
        /// <summary>
        /// Builds a native object from a parameter list. CreateNew reaches this with a null
        /// ParamListHolder.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider")]
        private static extern WproviderSafeHandle construct_Wprovider(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_ID")]
        private static extern WproviderSafeHandle construct_Wprovider_by_ID(int ID);
        /// <summary>
        /// Returns a native pointer array with its element count in sz. ReleaseArray_Wprovider is
        /// the matching release that the static constructor registers with the base.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_all")]
        private static extern IntPtr get_Wprovider_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseArray_Wprovider")]
        private static extern void ReleaseArray_Wprovider(IntPtr add);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "destruct_Wprovider")]
        private static extern void destruct_Wprovider(IntPtr obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_ID")]
        private static extern int get_Wprovider_ID(WbaseSafeHandle obj);
        /// <summary>
        /// The batch entry points take this object's handle and the updater's handle and report
        /// success as a bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "save_batch_Wprovider")]
        private static extern bool save_batch_Wprovider(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete_batch_Wprovider")]
        private static extern bool delete_batch_Wprovider(WbaseSafeHandle obj, WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "refresh_Wprovider")]
        private static extern bool refresh_Wprovider(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wprovider")]
        private static extern bool reload_Wprovider(WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_batch_Wprovider")]
        private static extern bool reload_batch_Wprovider(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_id_from_batch_Wprovider")]
        private static extern int get_id_from_batch_Wprovider(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_Wprovider_from_batch")]
        private static extern bool reload_Wprovider_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /// <summary>
        /// The fkidgateway link has a getter that returns a typed handle, a setter that takes a raw
        /// handle, and a reverse lookup keyed by the related record's ID that returns a pointer
        /// array with its count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_fkidgateway")]
        private static extern Wgateway.WgatewaySafeHandle get_Wprovider_fkidgateway(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_fkidgateway")]
        private static extern void set_Wprovider_fkidgateway(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_fkidgateway")]
        private static extern IntPtr get_Wprovider_by_fkidgateway(int ID, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_fkidgwpar")]
        private static extern Wgwpar.WgwparSafeHandle get_Wprovider_fkidgwpar(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_fkidgwpar")]
        private static extern void set_Wprovider_fkidgwpar(WbaseSafeHandle obj, WbaseSafeHandle data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_fkidgwpar")]
        private static extern IntPtr get_Wprovider_by_fkidgwpar(int ID, out int sz);
        /// <summary>
        /// The string fields share one pattern. The getter returns a pointer plus a byte length
        /// decoded by fromUTF8, the setter marshals the managed string as UTF-8, construct_by_
        /// returns one matching handle, and get_by_ returns every match as an array with its count.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_authid")]
        private static extern IntPtr get_Wprovider_authid(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_authid")]
        private static extern void set_Wprovider_authid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_authid")]
        private static extern WproviderSafeHandle construct_Wprovider_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_authid")]
        private static extern IntPtr get_Wprovider_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_authpswd")]
        private static extern IntPtr get_Wprovider_authpswd(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_authpswd")]
        private static extern void set_Wprovider_authpswd(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_authpswd")]
        private static extern WproviderSafeHandle construct_Wprovider_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_authpswd")]
        private static extern IntPtr get_Wprovider_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_codec")]
        private static extern IntPtr get_Wprovider_codec(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_codec")]
        private static extern void set_Wprovider_codec(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_codec")]
        private static extern WproviderSafeHandle construct_Wprovider_by_codec([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_codec")]
        private static extern IntPtr get_Wprovider_by_codec([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_registrarhost")]
        private static extern IntPtr get_Wprovider_registrarhost(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_registrarhost")]
        private static extern void set_Wprovider_registrarhost(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_registrarhost")]
        private static extern WproviderSafeHandle construct_Wprovider_by_registrarhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_registrarhost")]
        private static extern IntPtr get_Wprovider_by_registrarhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        /// <summary>
        /// The integer fields follow the same four-call pattern, with values passed by value and no
        /// length or decoding step.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_registrarport")]
        private static extern int get_Wprovider_registrarport(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_registrarport")]
        private static extern void set_Wprovider_registrarport(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_registrarport")]
        private static extern WproviderSafeHandle construct_Wprovider_by_registrarport(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_registrarport")]
        private static extern IntPtr get_Wprovider_by_registrarport(int search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_stunhost")]
        private static extern IntPtr get_Wprovider_stunhost(WbaseSafeHandle obj, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_stunhost")]
        private static extern void set_Wprovider_stunhost(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_stunhost")]
        private static extern WproviderSafeHandle construct_Wprovider_by_stunhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_stunhost")]
        private static extern IntPtr get_Wprovider_by_stunhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_stunport")]
        private static extern int get_Wprovider_stunport(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_stunport")]
        private static extern void set_Wprovider_stunport(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_stunport")]
        private static extern WproviderSafeHandle construct_Wprovider_by_stunport(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_stunport")]
        private static extern IntPtr get_Wprovider_by_stunport(int search_for, out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_timebetweenreg")]
        private static extern int get_Wprovider_timebetweenreg(WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_Wprovider_timebetweenreg")]
        private static extern void set_Wprovider_timebetweenreg(WbaseSafeHandle obj, int data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_Wprovider_by_timebetweenreg")]
        private static extern WproviderSafeHandle construct_Wprovider_by_timebetweenreg(int search_for);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_Wprovider_by_timebetweenreg")]
        private static extern IntPtr get_Wprovider_by_timebetweenreg(int search_for, out int sz);
        /// <summary>
        /// Runs once before the type is first used and stores the Wprovider exports in the base's
        /// static delegate fields. This lets shared WbaseT code for construction, loading, batching
        /// and reloading call this record type's native functions.
        /// </summary>
        static Wprovider()
        {
            _construct = construct_Wprovider;
            _construct_by_ID = construct_Wprovider_by_ID;
            _get_all = get_Wprovider_all;
            _release_ptr_array = ReleaseArray_Wprovider;
            _destruct = destruct_Wprovider;
            _get_ID = get_Wprovider_ID;
            _save_batch = save_batch_Wprovider;
            _delete_batch = delete_batch_Wprovider;
            _refresh = refresh_Wprovider;
            _reload = reload_Wprovider;
            _get_id_from_batch = get_id_from_batch_Wprovider;
            _reload_from_batch = reload_Wprovider_from_batch;
            _reload_batch = reload_batch_Wprovider;
        }
        /// <summary>
        /// Starts from the base's parameterless constructor and then runs InitLazyReaders, as the
        /// handle-based constructor does.
        /// </summary>
        public Wprovider() : base()
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Wraps a handle that was already obtained from native code. The create_by_ methods, the
        /// initors of related types and the constructor below all end here.
        /// </summary>
        internal Wprovider(WproviderSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Creates the native object first and then wraps the returned handle through the
        /// constructor above.
        /// </summary>
        internal Wprovider(ParamListHolder original_data) : this(construct_Wprovider(original_data))
        {
        }
        /// <summary>
        /// Returns null when _fkidgateway__initor finds no native link. Setting this property only
        /// changes the lazy holder; the native link is updated later by save.
        /// </summary>
        internal Wgateway? fkidgateway
        {
            get
            {
                return _fkidgateway.getValue(_fkidgateway__initor);
            }
            set
            {
                _fkidgateway.Value = value;
            }
        }
        /// <summary>
        /// A null gateway is sent as ID 0. For example, get_by_fkidgateway(null) asks native code
        /// for providers linked to ID 0 rather than throwing.
        /// </summary>
        internal static Wprovider[] get_by_fkidgateway(Wgateway? data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_fkidgateway(data != null ? data.ID : 0, out sz));
        }
        /// <summary>
        /// Works like fkidgateway: it reads lazily through _fkidgwpar__initor, and assignments are
        /// deferred until save.
        /// </summary>
        internal Wgwpar? fkidgwpar
        {
            get
            {
                return _fkidgwpar.getValue(_fkidgwpar__initor);
            }
            set
            {
                _fkidgwpar.Value = value;
            }
        }
        /// <summary>
        /// Uses the same null-to-ID-0 rule as get_by_fkidgateway.
        /// </summary>
        internal static Wprovider[] get_by_fkidgwpar(Wgwpar? data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_fkidgwpar(data != null ? data.ID : 0, out sz));
        }
        /// <summary>
        /// Each read makes a native call and decodes a new string. Each write goes straight to
        /// native code, unlike the deferred fkidgateway and fkidgwpar links.
        /// </summary>
        internal string authid
        {
            get { int sz; return get_Wprovider_authid(Ptr, out sz).fromUTF8(sz); }
            set { set_Wprovider_authid(Ptr, value); }
        }
        /// <summary>
        /// If native code finds no match, the invalid handle triggers WbaseSafeHandle.remove_active
        /// and the method returns null, so callers never get a wrapper around an invalid handle. A
        /// valid handle is wrapped through the handle constructor.
        /// </summary>
        internal static Wprovider? create_by_authid(string data)
        {
            var result = construct_Wprovider_by_authid(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        /// <summary>
        /// Returns every provider whose authid matches. A miss can yield an empty array.
        /// </summary>
        internal static Wprovider[] get_by_authid(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_authid(data, out sz));
        }
        /// <summary>
        /// Exposed publicly as AuthPassword. Reads and writes go directly to the native field with
        /// no managed caching.
        /// </summary>
        internal string authpswd
        {
            get { int sz; return get_Wprovider_authpswd(Ptr, out sz).fromUTF8(sz); }
            set { set_Wprovider_authpswd(Ptr, value); }
        }
        /// <summary>
        /// Follows the same pattern as create_by_authid: a miss calls remove_active and returns
        /// null.
        /// </summary>
        internal static Wprovider? create_by_authpswd(string data)
        {
            var result = construct_Wprovider_by_authpswd(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        internal static Wprovider[] get_by_authpswd(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_authpswd(data, out sz));
        }
        /// <summary>
        /// This native codec field is separate from the public Codecs property, which reads and
        /// writes the gateway's Codecs instead.
        /// </summary>
        internal string codec
        {
            get { int sz; return get_Wprovider_codec(Ptr, out sz).fromUTF8(sz); }
            set { set_Wprovider_codec(Ptr, value); }
        }
        /// <summary>
        /// Returns a single provider for the codec string, or null after remove_active when none is
        /// found.
        /// </summary>
        internal static Wprovider? create_by_codec(string data)
        {
            var result = construct_Wprovider_by_codec(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        internal static Wprovider[] get_by_codec(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_codec(data, out sz));
        }
        /// <summary>
        /// Exposed publicly as ProxyHost with no conversion.
        /// </summary>
        internal string registrarhost
        {
            get { int sz; return get_Wprovider_registrarhost(Ptr, out sz).fromUTF8(sz); }
            set { set_Wprovider_registrarhost(Ptr, value); }
        }
        /// <summary>
        /// Single-result lookup by registrarhost, with null on a miss after remove_active.
        /// </summary>
        internal static Wprovider? create_by_registrarhost(string data)
        {
            var result = construct_Wprovider_by_registrarhost(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        internal static Wprovider[] get_by_registrarhost(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_registrarhost(data, out sz));
        }
        /// <summary>
        /// Stored natively as an int. ProxyPort narrows it to UInt16 on read.
        /// </summary>
        internal int registrarport
        {
            get { return get_Wprovider_registrarport(Ptr); }
            set { set_Wprovider_registrarport(Ptr, value); }
        }
        /// <summary>
        /// Exact-match lookup on an int value. For example, create_by_registrarport(5060) gives one
        /// wrapper or null, while get_by_registrarport(5060) gives all matches.
        /// </summary>
        internal static Wprovider? create_by_registrarport(int data)
        {
            var result = construct_Wprovider_by_registrarport(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        internal static Wprovider[] get_by_registrarport(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_registrarport(data, out sz));
        }
        /// <summary>
        /// Exposed publicly as StunServerHost.
        /// </summary>
        internal string stunhost
        {
            get { int sz; return get_Wprovider_stunhost(Ptr, out sz).fromUTF8(sz); }
            set { set_Wprovider_stunhost(Ptr, value); }
        }
        /// <summary>
        /// Single-result lookup by stunhost, with null on a miss after remove_active.
        /// </summary>
        internal static Wprovider? create_by_stunhost(string data)
        {
            var result = construct_Wprovider_by_stunhost(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        internal static Wprovider[] get_by_stunhost(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_stunhost(data, out sz));
        }
        /// <summary>
        /// Stored natively as an int. StunServerPort narrows it to UInt16 on read.
        /// </summary>
        internal int stunport
        {
            get { return get_Wprovider_stunport(Ptr); }
            set { set_Wprovider_stunport(Ptr, value); }
        }
        /// <summary>
        /// Single-result lookup by stunport, with null on a miss after remove_active.
        /// </summary>
        internal static Wprovider? create_by_stunport(int data)
        {
            var result = construct_Wprovider_by_stunport(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        internal static Wprovider[] get_by_stunport(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_stunport(data, out sz));
        }
        /// <summary>
        /// Exposed publicly as TimeBetweenReg, with the value passed through unchanged.
        /// </summary>
        internal int timebetweenreg
        {
            get { return get_Wprovider_timebetweenreg(Ptr); }
            set { set_Wprovider_timebetweenreg(Ptr, value); }
        }
        /// <summary>
        /// Single-result lookup by timebetweenreg, with null on a miss after remove_active.
        /// </summary>
        internal static Wprovider? create_by_timebetweenreg(int data)
        {
            var result = construct_Wprovider_by_timebetweenreg(data);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wprovider(result);
        }
        internal static Wprovider[] get_by_timebetweenreg(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_timebetweenreg(data, out sz));
        }
        /// <summary>
        /// Supplies the value for _fkidgateway when getValue needs it. An invalid native handle is
        /// cleared with remove_active and produces null instead of a Wgateway around it.
        /// </summary>
        private Wgateway? _fkidgateway__initor()
        {
            var result = get_Wprovider_fkidgateway(Ptr);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wgateway(result);
        }
        /// <summary>
        /// Writes the link to native code, passing InvalidHandleValue in place of a handle when the
        /// value is null.
        /// </summary>
        private void _fkidgateway__saver(Wgateway? value)
        {
            set_Wprovider_fkidgateway(Ptr, value != null ? value.Ptr : InvalidHandleValue);
        }
        /// <summary>
        /// Supplies the value for _fkidgwpar when needed. An invalid handle produces null after
        /// remove_active.
        /// </summary>
        private Wgwpar? _fkidgwpar__initor()
        {
            var result = get_Wprovider_fkidgwpar(Ptr);
            if (result.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (result.IsInvalid) return null;
            return new Wgwpar(result);
        }
        /// <summary>
        /// Passes InvalidHandleValue instead of a handle when the value is null, like
        /// _fkidgateway__saver.
        /// </summary>
        private void _fkidgwpar__saver(Wgwpar? value)
        {
            set_Wprovider_fkidgwpar(Ptr, value != null ? value.Ptr : InvalidHandleValue);
        }
        private void InitLazyReaders()
        {
        }
        /// <summary>
        /// Writes the pending lazy links to native code, fkidgwpar first and then fkidgateway. The
        /// flag stops re-entry: if saving a related object leads back here, the nested call sees
        /// the flag set and returns at once. The finally block restores the earlier flag value
        /// rather than forcing it to false, so only the outermost call clears it.
        /// </summary>
        internal override void save()
        {
            var bck_update_recursion_protect = update_recursion_protect;
            try
            {
                if (update_recursion_protect) return;
                update_recursion_protect = true;
                _fkidgwpar.SaveNoReset(_fkidgwpar__saver);
                _fkidgateway.SaveNoReset(_fkidgateway__saver);
            }
            finally
            {
                update_recursion_protect = bck_update_recursion_protect;
            }
        }
        /// <summary>
        /// Resets both lazy holders, forwarding disposeAll. A separate flag guards re-entry in the
        /// same way as save, so a cycle through related objects stops after one pass.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var bck_reset_recursion_protect = reset_recursion_protect;
            try
            {
                if (reset_recursion_protect) return;
                reset_recursion_protect = true;
                _fkidgwpar.Reset(disposeAll);
                _fkidgateway.Reset(disposeAll);
            }
            finally
            {
                reset_recursion_protect = bck_reset_recursion_protect;
            }
        }
        /// <summary>
        /// Queues the gateway's changes into the batch before the provider's own upsert.
        /// fkidgateway must be non-null here because there is no null check.
        /// </summary>
        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            fkidgateway.apply_changes(update);
        }
        /// <summary>
        /// Queues the gateway's deletion after the provider's own deletion has been applied to the
        /// batch.
        /// </summary>
        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            fkidgateway.apply_delete(update);
        }
        /// <summary>
        /// Appends the gateway's Host, Port and Name to the base text, in the form base + ": " +
        /// Host + ":" + Port + " - " + Name. It therefore needs a non-null fkidgateway.
        /// </summary>
        public override System.String ToString()
        {
            return base.ToString() + ": " + Host + ":" + Port + " - " + Name;
        }
        /// <summary>
        /// Builds an unsaved provider from a null parameter list and attaches a new gateway in the
        /// same object initializer. This ensures that the forwarding properties have a gateway to
        /// use.
        /// </summary>
        internal static Wprovider CreateNew()
        {
            var result = new Wprovider(null as ParamListHolder) { fkidgateway = Wgateway.CreateNew() };
            // Sets the gateway's provider back-reference to a one-element array holding this
            // provider, so the pair points at each other before anything is saved.
            result.fkidgateway!.list_provider_fkidgateway = new Wprovider[] { result };
            return result;
        }
        /// <summary>
        /// Returns false without a native call when ID is 0. Otherwise it refreshes the gateway
        /// first and stops with false if that fails, so the provider's own refresh runs only after
        /// a successful gateway refresh.
        /// </summary>
        public bool Refresh()
        {
            if (ID == 0) return false;
            if (!fkidgateway.Refresh()) return false;
            return refresh();
        }
        /// <summary>
        /// Saves this provider as the only element of a batch and reloads it from the batch result
        /// inside the using block. This ensures the reload happens before the updater is disposed.
        /// </summary>
        public void Save()
        {
            using (var updater = PhoneSystem.WBatchUpdater.SaveBatch(this, new Wbase[] { this }))
            {
                updater.ReloadFromBatch(this);
            }
        }
        /// <summary>
        /// Queues the gateway before the provider's own changes, the same order as
        /// before_batch_upsert.
        /// </summary>
        internal void saveBatch(PhoneSystem.WBatchUpdater updater)
        {
            fkidgateway.saveBatch(updater);
            apply_changes(updater);
        }
        /// <summary>
        /// Uses the reverse of saveBatch: the provider's delete is queued first and the gateway's
        /// afterwards.
        /// </summary>
        internal void deleteBatch(PhoneSystem.WBatchUpdater updater)
        {
            apply_delete(updater);
            fkidgateway.deleteBatch(updater);
        }
        /// <summary>
        /// Runs the whole deletion in one updater whose description uses ToString.
        /// </summary>
        public virtual void Delete()
        {
            using (var updater = new PhoneSystem.WBatchUpdater($"Delete {this}"))
            {
                // Each external line of the gateway is queued for deletion through
                // deleteBatchNoGateway before the provider and gateway themselves are queued.
                foreach (var el in fkidgateway!.list_externalline_fkidgateway)
                {
                    el.deleteBatchNoGateway(updater);
                }
                this.deleteBatch(updater);
                // Commit is reached only after every deletion has been queued. An exception
                // earlier skips it, and the using block still disposes the updater.
                updater.Commit();
            }
        }
        /// <summary>
        /// Both overloads hand the binding work to the gateway and need a non-null fkidgateway.
        /// </summary>
        public GatewayParameterBinding CreateGatewayParameterBinding()
        {
            return fkidgateway!.CreateGatewayParameterBinding();
        }
        public GatewayParameterBinding CreateGatewayParameterBinding(GatewayParameter param,
                                                              GatewayParameterValue value,
                                                              string? customvalue = null)
        {
            return fkidgateway!.CreateGatewayParameterBinding(param, value, customvalue);
        }
        /// <summary>
        /// Returns whatever the gateway reports; this provider adds no filtering.
        /// </summary>
        public ExternalLine[] GetExternalLines()
        {
            return fkidgateway!.GetExternalLines();
        }
        public OutboundRule[] GetOutboundRules()
        {
            return fkidgateway!.GetOutboundRules();
        }
        /// <summary>
        /// Maps to the gateway's specregip field.
        /// </summary>
        public System.String SpecifiedIPForRegistrationContact
        {
            get { return fkidgateway!.specregip; }
            set { fkidgateway!.specregip = value; }
        }
        /// <summary>
        /// Converts between the enum and the gateway's int field with plain casts, so any int
        /// stored natively comes back as an enum value even if it is not a named member.
        /// </summary>
        public IPInRegistrationContactType IPInRegistrationContact
        {
            get { return (IPInRegistrationContactType)fkidgateway!.ipincontactreg; }
            set { fkidgateway!.ipincontactreg = (int)value; }
        }
        /// <summary>
        /// The getter looks up the parameter by the fkidgwpar ID, using 0 when the link is null.
        /// The setter casts the value to Wgwpar: null stays null, and any other GatewayParameter
        /// implementation makes the cast throw. As with fkidgwpar, the change reaches native code
        /// only on save.
        /// </summary>
        public GatewayParameter SIPFieldWithDID
        {
            get { return PhoneSystem.CoreRoot.GetGatewayParameterById(fkidgwpar?.ID??0); }
            set { fkidgwpar = (Wgwpar)value; }
        }
        public int TimeBetweenReg
        {
            get { return timebetweenreg; }
            set { timebetweenreg = value; }
        }
        public System.String AuthPassword
        {
            get { return authpswd; }
            set { authpswd = value; }
        }
        public System.String AuthID
        {
            get { return authid; }
            set { authid = value; }
        }
        /// <summary>
        /// Narrows the stored int with a cast. In an unchecked context, a stored 70000 reads back
        /// as 4464 (70000 − 65536). Writes widen the value without loss.
        /// </summary>
        public UInt16 StunServerPort
        {
            get { return (UInt16)stunport; }
            set { stunport = (int)value; }
        }
        public System.String StunServerHost
        {
            get { return stunhost; }
            set { stunhost = value; }
        }
        /// <summary>
        /// Uses the same narrowing and widening casts as StunServerPort, applied to registrarport.
        /// </summary>
        public UInt16 ProxyPort
        {
            get { return (UInt16)registrarport; }
            set { registrarport = (int)value; }
        }
        public System.String ProxyHost
        {
            get { return registrarhost; }
            set { registrarhost = value; }
        }
        /// <summary>
        /// Each property from here through VariableChoices reads and writes the gateway object
        /// rather than this provider's handle. Such changes are queued by saveBatch only through
        /// fkidgateway.saveBatch.
        /// </summary>
        public Codec[] Codecs
        {
            get { return fkidgateway!.Codecs; }
            set { fkidgateway!.Codecs = value; }
        }
        public System.Boolean DeliverAudio
        {
            get { return fkidgateway!.DeliverAudio; }
            set { fkidgateway!.DeliverAudio = value; }
        }
        public System.Boolean DestNumberInRemotePartyIDCalled
        {
            get { return fkidgateway!.DestNumberInRemotePartyIDCalled; }
            set { fkidgateway!.DestNumberInRemotePartyIDCalled = value; }
        }
        public System.Boolean DestNumberInRequestLineURI
        {
            get { return fkidgateway!.DestNumberInRequestLineURI; }
            set { fkidgateway!.DestNumberInRequestLineURI = value; }
        }
        public System.Boolean DestNumberInTo
        {
            get { return fkidgateway!.DestNumberInTo; }
            set { fkidgateway!.DestNumberInTo = value; }
        }
        public System.Boolean EnableSRTP
        {
            get { return fkidgateway!.EnableSRTP; }
            set { fkidgateway!.EnableSRTP = value; }
        }
        public SRTPModeType SRTPMode
        {
            get { return fkidgateway!.SRTPMode; }
            set { fkidgateway!.SRTPMode = value; }
        }
        /// <summary>
        /// Together with Port and Name, this gateway value makes up the text that ToString appends.
        /// </summary>
        public System.String Host
        {
            get { return fkidgateway!.Host; }
            set { fkidgateway!.Host = value; }
        }
        public GatewayParameterBinding[] InboundParams
        {
            get { return fkidgateway!.InboundParams; }
            set { fkidgateway!.InboundParams = value; }
        }
        public System.Boolean Internal
        {
            get { return fkidgateway!.Internal; }
            set { fkidgateway!.Internal = value; }
        }
        public System.Int32 Lines
        {
            get { return fkidgateway!.Lines; }
            set { fkidgateway!.Lines = value; }
        }
        public MatchingStrategyType MatchingStrategy
        {
            get { return fkidgateway!.MatchingStrategy; }
            set { fkidgateway!.MatchingStrategy = value; }
        }
        public System.String Name
        {
            get { return fkidgateway!.Name; }
            set { fkidgateway!.Name = value; }
        }
        public System.String OutboundCallerID
        {
            get { return fkidgateway!.OutboundCallerID; }
            set { fkidgateway!.OutboundCallerID = value; }
        }
        public GatewayParameterBinding[] OutboundParams
        {
            get { return fkidgateway!.OutboundParams; }
            set { fkidgateway!.OutboundParams = value; }
        }
        public System.Int32 Port
        {
            get { return fkidgateway!.Port; }
            set { fkidgateway!.Port = value; }
        }
        public RequireRegistrationForType RequireRegistrationFor
        {
            get { return fkidgateway!.RequireRegistrationFor; }
            set { fkidgateway!.RequireRegistrationFor = value; }
        }
        public GatewayParameterBinding[] SourceIdentification
        {
            get { return fkidgateway!.SourceIdentification; }
            set { fkidgateway!.SourceIdentification = value; }
        }
        public System.Boolean SupportReinvite
        {
            get { return fkidgateway!.SupportReinvite; }
            set { fkidgateway!.SupportReinvite = value; }
        }
        public System.Boolean SupportReplaces
        {
            get { return fkidgateway!.SupportReplaces; }
            set { fkidgateway!.SupportReplaces = value; }
        }
        public System.String TemplateFilename
        {
            get { return fkidgateway!.TemplateFilename; }
            set { fkidgateway!.TemplateFilename = value; }
        }
        public GatewayType Type
        {
            get { return fkidgateway!.Type; }
            set { fkidgateway!.Type = value; }
        }
        public System.Boolean UseIPInContact
        {
            get { return fkidgateway!.UseIPInContact; }
            set { fkidgateway!.UseIPInContact = value; }
        }
        /// <summary>
        /// Returns and replaces the gateway's dictionary directly, with no handling of its own
        /// here.
        /// </summary>
        public Dictionary<System.String, System.String> VariableChoices
        {
            get { return fkidgateway!.VariableChoices; }
            set { fkidgateway!.VariableChoices = value; }
        }
        /// <summary>
        /// Gives INativeGateway callers the same lazily loaded gateway as the internal property.
        /// </summary>
        Wgateway? INativeGateway.fkidgateway => fkidgateway;

        /// <summary>
        /// Stores the given gateway straight into the lazy holder, so it is used without going
        /// through _fkidgateway__initor. It returns this so the call can be chained.
        /// </summary>
        public VoipProvider CatchData(Wgateway? gw)
        {
            _fkidgateway.Value = gw;
            return this;
        }

        /// <summary>
        /// Reloads the provider first and then its gateway from the same batch result. fkidgateway
        /// is passed as the getter returns it.
        /// </summary>
        void INativeGateway.ReloadFromBatch(PhoneSystem.WBatchUpdater.WBatchResult updater)
        {
            updater.ReloadFromBatch(this);
            updater.ReloadFromBatch(fkidgateway);
        }
    }
}
