/*
 * Wraps one provider record that lives in the native library "tcxpscom_native" and reaches it
 * through P/Invoke on the object's Ptr handle. The provider's own columns (authid, authpswd,
 * codec, registrarhost, registrarport, stunhost, stunport, timebetweenreg) are read and written
 * straight on the native object, and each also has static create_by_ and get_by_ lookups.
 * Gateway-level settings are forwarded to a linked Wgateway held in a lazy field, which is fetched
 * from native on first read. The static constructor gives the generic base its native entry
 * points. Save and Delete go through a PhoneSystem.WBatchUpdater that queues the gateway and the
 * provider in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// Derives from WbaseT&lt;Wprovider&gt;, which takes the class itself as its type argument, so
    /// the delegates assigned in the static constructor belong to this type alone. The class
    /// exposes the record through the public VoipProvider properties, most of which delegate to
    /// fkidgateway.
    /// </summary>
    class Wprovider : WbaseT<Wprovider>, VoipProvider, INativeGateway, ISnapshotBuilder<VoipProvider, Wgateway>
    {
        /// <summary>
        /// Builds a native provider from a parameter list. The internal ParamListHolder constructor
        /// calls it, and CreateNew passes null to get a fresh, unsaved record.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WproviderSafeHandle construct_Wprovider(ParamListHolder original_data);
        /// <summary>
        /// Registered as _construct_by_ID in the static constructor, so the base can load an
        /// existing record by its numeric ID.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WproviderSafeHandle construct_Wprovider_by_ID(int ID);
        /// <summary>
        /// Returns a pointer to a native array and writes its element count to sz. The static
        /// constructor pairs it with ReleaseArray_Wprovider as _release_ptr_array.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wprovider_all(out int sz);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void ReleaseArray_Wprovider(IntPtr add);

        /// <summary>
        /// Takes a raw IntPtr rather than a safe handle, unlike the other calls, and is registered
        /// as _destruct for the base's cleanup path.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void destruct_Wprovider(IntPtr obj);
        /// <summary>
        /// Registered as _get_ID; ID reads through it, and Refresh treats a result of 0 as an
        /// object that has not been saved yet.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wprovider_ID(Wbase.WbaseSafeHandle obj);

        /// <summary>
        /// Both batch calls take this object's handle and the updater's handle. They are registered
        /// as _save_batch and _delete_batch, which the base's apply_changes and apply_delete
        /// presumably drive.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool save_batch_Wprovider(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool delete_batch_Wprovider(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);
        /// <summary>
        /// Registered as _refresh, which Refresh reaches through this.refresh() after the gateway
        /// has refreshed.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool refresh_Wprovider(Wbase.WbaseSafeHandle obj);

        /// <summary>
        /// Reload family: by ID, a whole batch result, the ID a batch result holds, and one object
        /// from a batch result. All are registered in the static constructor for the batch-result
        /// reload path.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wprovider(Wbase.WbaseSafeHandle obj, int id);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_batch_Wprovider(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_id_from_batch_Wprovider(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern bool reload_Wprovider_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /// <summary>
        /// Lazy cache of the linked gateway. Reads fill it through _fkidgateway__initor,
        /// assignments only replace the cached Value, and the value reaches native only when save()
        /// hands it to _fkidgateway__saver.
        /// </summary>
        internal LazyEx<Wgateway> _fkidgateway;
        /// <summary>
        /// Native getter and setter for the gateway link. They are used only by the initor and
        /// saver below, never directly by the property.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern Wgateway.WgatewaySafeHandle get_Wprovider_fkidgateway(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wprovider_fkidgateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);


        /// <summary>
        /// Lists every provider whose gateway link matches the given gateway ID, returning a native
        /// array and its count in sz.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wprovider_by_fkidgateway(int ID, out int sz);
        /// <summary>
        /// Setting this property stages the new gateway in the lazy cache and makes no native call.
        /// The link is written when save() runs.
        /// </summary>
        internal Wgateway fkidgateway { get { return _fkidgateway.getValue(_fkidgateway__initor); } set { _fkidgateway.Value = value; } }


        /// <summary>
        /// A null gateway sends ID 0 to the native search. Whatever records match that ID are
        /// returned as an array built by CreateFromIntPtrArray.
        /// </summary>
        internal static Wprovider[] get_by_fkidgateway(Wgateway data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_fkidgateway(data?.ID ?? 0, out sz));
        }
        /// <summary>
        /// Lazy cache of the linked gateway parameter. It follows the same read, stage and save
        /// pattern as _fkidgateway and backs SIPFieldWithDID.
        /// </summary>
        internal LazyEx<Wgwpar> _fkidgwpar;
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern Wgwpar.WgwparSafeHandle get_Wprovider_fkidgwpar(Wbase.WbaseSafeHandle obj);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wprovider_fkidgwpar(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);


        /// <summary>
        /// Lists providers whose gateway-parameter link has the given ID.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wprovider_by_fkidgwpar(int ID, out int sz);
        /// <summary>
        /// Like fkidgateway, assignment only updates the cache until save() writes it through
        /// _fkidgwpar__saver.
        /// </summary>
        internal Wgwpar fkidgwpar { get { return _fkidgwpar.getValue(_fkidgwpar__initor); } set { _fkidgwpar.Value = value; } }


        /// <summary>
        /// Passes ID 0 when data is null, just as get_by_fkidgateway does.
        /// </summary>
        internal static Wprovider[] get_by_fkidgwpar(Wgwpar data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_fkidgwpar(data?.ID ?? 0, out sz));
        }
        /// <summary>
        /// External ID
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_authid(Wbase.WbaseSafeHandle obj, out int sz);
        /// <summary>
        /// The setter marshals the string as UTF-8 despite CharSet.Ansi on the import. The getter
        /// returns a pointer plus a byte count, which fromUTF8 decodes, so both directions use
        /// UTF-8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern void set_Wprovider_authid(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// External ID
        /// </summary>
        internal string authid { get { int sz; return get_Wprovider_authid(Ptr, out sz).fromUTF8(sz); } set { set_Wprovider_authid(Ptr, value); } }


        /// <summary>
        /// Native lookup that returns the first matching provider as a handle, or an invalid handle
        /// when nothing matches.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern WproviderSafeHandle construct_Wprovider_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        /// <summary>
        /// On an invalid handle it calls remove_active before returning null, so a miss yields null
        /// and no wrapper is built around a dead handle. On a match it wraps the handle in a new
        /// Wprovider.
        /// </summary>
        internal static Wprovider create_by_authid(string data) { var ptr = construct_Wprovider_by_authid(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_by_authid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Unlike create_by_authid, this returns every matching provider as an array instead of a
        /// single object or null.
        /// </summary>
        internal static Wprovider[] get_by_authid(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_authid(data, out sz));
        }
        /// <summary>
        /// External password
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_authpswd(Wbase.WbaseSafeHandle obj, out int sz);
        /// <summary>
        /// Stores the password as given, UTF-8 encoded, using the same pointer-and-length read
        /// pattern as authid.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern void set_Wprovider_authpswd(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// External password
        /// </summary>
        internal string authpswd { get { int sz; return get_Wprovider_authpswd(Ptr, out sz).fromUTF8(sz); } set { set_Wprovider_authpswd(Ptr, value); } }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern WproviderSafeHandle construct_Wprovider_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        /// <summary>
        /// Looks up by exact password value and returns null when nothing matches, following the
        /// same remove_active rule as create_by_authid.
        /// </summary>
        internal static Wprovider create_by_authpswd(string data) { var ptr = construct_Wprovider_by_authpswd(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_by_authpswd([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Returns every provider that shares this password value.
        /// </summary>
        internal static Wprovider[] get_by_authpswd(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_authpswd(data, out sz));
        }
        /// <summary>
        /// comma separated, e.g. g722, pcmu, pcma
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_codec(Wbase.WbaseSafeHandle obj, out int sz);
        /// <summary>
        /// This raw codec string is separate from the public Codecs property, which reads the
        /// linked gateway instead.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern void set_Wprovider_codec(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// comma separated, e.g. g722, pcmu, pcma
        /// </summary>
        internal string codec { get { int sz; return get_Wprovider_codec(Ptr, out sz).fromUTF8(sz); } set { set_Wprovider_codec(Ptr, value); } }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern WproviderSafeHandle construct_Wprovider_by_codec([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        /// <summary>
        /// Matching is done by the native side on the whole codec string, so "g722, pcmu" and
        /// "pcmu, g722" are two different search values here.
        /// </summary>
        internal static Wprovider create_by_codec(string data) { var ptr = construct_Wprovider_by_codec(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_by_codec([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Returns all providers whose codec column equals the given string.
        /// </summary>
        internal static Wprovider[] get_by_codec(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_codec(data, out sz));
        }
        /// <summary>
        /// Registrar host (DNS name or IP address)
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_registrarhost(Wbase.WbaseSafeHandle obj, out int sz);
        /// <summary>
        /// The public ProxyHost property reads and writes this column, not the gateway's Host.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern void set_Wprovider_registrarhost(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// Registrar host (DNS name or IP address)
        /// </summary>
        internal string registrarhost { get { int sz; return get_Wprovider_registrarhost(Ptr, out sz).fromUTF8(sz); } set { set_Wprovider_registrarhost(Ptr, value); } }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern WproviderSafeHandle construct_Wprovider_by_registrarhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        /// <summary>
        /// Returns null when no provider has this registrar host.
        /// </summary>
        internal static Wprovider create_by_registrarhost(string data) { var ptr = construct_Wprovider_by_registrarhost(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_by_registrarhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Several providers may share a registrar host, and all of them are returned.
        /// </summary>
        internal static Wprovider[] get_by_registrarhost(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_registrarhost(data, out sz));
        }
        /// <summary>
        /// Registrar port
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wprovider_registrarport(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// Stored natively as an int. ProxyPort narrows it to ushort on read.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wprovider_registrarport(Wbase.WbaseSafeHandle obj, int data);
        /// <summary>
        /// Registrar port
        /// </summary>
        internal int registrarport { get { return get_Wprovider_registrarport(Ptr); } set { set_Wprovider_registrarport(Ptr, value); } }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WproviderSafeHandle construct_Wprovider_by_registrarport(int search_for);

        /// <summary>
        /// Integer lookup with the same null-on-miss rule as the string lookups.
        /// </summary>
        internal static Wprovider create_by_registrarport(int data) { var ptr = construct_Wprovider_by_registrarport(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wprovider_by_registrarport(int search_for, out int sz);

        /// <summary>
        /// Returns every provider using this registrar port.
        /// </summary>
        internal static Wprovider[] get_by_registrarport(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_registrarport(data, out sz));
        }
        /// <summary>
        /// Hostname:port of an external stun server
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_stunhost(Wbase.WbaseSafeHandle obj, out int sz);
        /// <summary>
        /// StunServerHost reads and writes this column, and stunport holds the port separately.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern void set_Wprovider_stunhost(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);
        /// <summary>
        /// Hostname:port of an external stun server
        /// </summary>
        internal string stunhost { get { int sz; return get_Wprovider_stunhost(Ptr, out sz).fromUTF8(sz); } set { set_Wprovider_stunhost(Ptr, value); } }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern WproviderSafeHandle construct_Wprovider_by_stunhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        /// <summary>
        /// Returns null when no provider has this STUN host.
        /// </summary>
        internal static Wprovider create_by_stunhost(string data) { var ptr = construct_Wprovider_by_stunhost(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern IntPtr get_Wprovider_by_stunhost([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Returns all providers with this STUN host.
        /// </summary>
        internal static Wprovider[] get_by_stunhost(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_stunhost(data, out sz));
        }
        /// <summary>
        /// Stun port
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wprovider_stunport(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// Stored as int and exposed as ushort through StunServerPort.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wprovider_stunport(Wbase.WbaseSafeHandle obj, int data);
        /// <summary>
        /// Stun port
        /// </summary>
        internal int stunport { get { return get_Wprovider_stunport(Ptr); } set { set_Wprovider_stunport(Ptr, value); } }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WproviderSafeHandle construct_Wprovider_by_stunport(int search_for);

        /// <summary>
        /// Returns null when no provider has this STUN port.
        /// </summary>
        internal static Wprovider create_by_stunport(int data) { var ptr = construct_Wprovider_by_stunport(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wprovider_by_stunport(int search_for, out int sz);

        /// <summary>
        /// Returns all providers with this STUN port.
        /// </summary>
        internal static Wprovider[] get_by_stunport(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_stunport(data, out sz));
        }
        /// <summary>
        /// Time between registrations in seconds
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern int get_Wprovider_timebetweenreg(Wbase.WbaseSafeHandle obj);
        /// <summary>
        /// The setter passes the value through unchanged, and TimeBetweenReg adds no range check.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern void set_Wprovider_timebetweenreg(Wbase.WbaseSafeHandle obj, int data);
        /// <summary>
        /// Time between registrations in seconds
        /// </summary>
        internal int timebetweenreg { get { return get_Wprovider_timebetweenreg(Ptr); } set { set_Wprovider_timebetweenreg(Ptr, value); } }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern WproviderSafeHandle construct_Wprovider_by_timebetweenreg(int search_for);

        /// <summary>
        /// Finds a provider by registration interval and returns null on a miss.
        /// </summary>
        internal static Wprovider create_by_timebetweenreg(int data) { var ptr = construct_Wprovider_by_timebetweenreg(data); if (ptr.IsInvalid) { Wbase.WbaseSafeHandle.remove_active(); } return ptr.IsInvalid ? null : new Wprovider(ptr); }


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr get_Wprovider_by_timebetweenreg(int search_for, out int sz);

        /// <summary>
        /// Returns all providers with this registration interval.
        /// </summary>
        internal static Wprovider[] get_by_timebetweenreg(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wprovider_by_timebetweenreg(data, out sz));
        }
        /// <summary>
        /// Runs once, before the first use of Wprovider. It binds every generic operation in
        /// WbaseT&lt;Wprovider&gt; to this type's native entry points, so the base cannot
        /// construct, load, save or reload providers until this has run.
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
        /// Typed safe handle returned by the native constructors and lookups. Its constructors are
        /// private because the P/Invoke marshaller creates instances itself.
        /// </summary>
        internal class WproviderSafeHandle : TWbaseSafeHandle
        {
            WproviderSafeHandle() : base() { }
            WproviderSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        /// <summary>
        /// The public constructor goes through the base default constructor and makes no native
        /// call here.
        /// </summary>
        public Wprovider() : base() { InitLazyReaders(); }
        /// <summary>
        /// Wraps a handle that already exists. Lookups and the initors use it after they have
        /// checked that the handle is valid.
        /// </summary>
        internal Wprovider(WproviderSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }
        /// <summary>
        /// Passing null, as CreateNew does, asks the native side for a new record with no source
        /// data.
        /// </summary>
        internal Wprovider(ParamListHolder original_data) : this(construct_Wprovider(original_data)) { }

        /// <summary>
        /// Invoked on the first read of fkidgateway. A missing link calls remove_active and caches
        /// null, so later reads of gateway-backed properties on such an object will throw a
        /// NullReferenceException.
        /// </summary>
        private Wgateway _fkidgateway__initor()
        {
            var ptr = get_Wprovider_fkidgateway(Ptr);
            if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wgateway(ptr);
        }
        /// <summary>
        /// A null value sends Wbase.InvalidHandleValue, which the native setter takes as clearing
        /// the link. Otherwise the gateway's own handle is passed.
        /// </summary>
        private void _fkidgateway__saver(Wgateway value)
        {
            set_Wprovider_fkidgateway(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Same pattern as the gateway initor: an invalid handle becomes a cached null, after
        /// remove_active.
        /// </summary>
        private Wgwpar _fkidgwpar__initor()
        {
            var ptr = get_Wprovider_fkidgwpar(Ptr);
            if (ptr.IsInvalid) Wbase.WbaseSafeHandle.remove_active();
            return ptr.IsInvalid ? null : new Wgwpar(ptr);
        }
        /// <summary>
        /// Clears the gateway-parameter link when value is null. SIPFieldWithDID's setter can
        /// produce that null.
        /// </summary>
        private void _fkidgwpar__saver(Wgwpar value)
        {
            set_Wprovider_fkidgwpar(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Empty, but both instance constructors call it.
        /// </summary>
        void InitLazyReaders()
        {
        }
        /// <summary>
        /// Pushes the cached gateway-parameter link and then the gateway link to native. The
        /// update_recursion_protect flag makes a nested save() on this object, reached while saving
        /// the links, return at once instead of looping. The flag is restored in finally, so an
        /// exception does not leave later saves blocked.
        /// </summary>
        internal override void save()
        {
            var oldRecursionValue = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidgwpar.SaveNoReset(this._fkidgwpar__saver);
                    _fkidgateway.SaveNoReset(this._fkidgateway__saver);
                }
            }
            finally
            {
                update_recursion_protect = oldRecursionValue;
            }
        }

        /// <summary>
        /// Resets both lazy links, with disposeAll passed through, under its own recursion flag. A
        /// re-entrant reset() is therefore a no-op, and the earlier flag value is always restored.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var oldRecursionValue = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidgwpar.Reset(disposeAll);
                    _fkidgateway.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = oldRecursionValue;
            }
        }

        /// <summary>
        /// Reading fkidgateway here loads the gateway from native if it is not cached yet. The
        /// gateway's changes are then queued on the same updater before this provider's upsert.
        /// </summary>
        internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {
            this.fkidgateway.apply_changes(update);
        }

        /// <summary>
        /// Queues the gateway's delete after the provider's own delete.
        /// </summary>
        internal override void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
            this.fkidgateway.apply_delete(update);
        }

        /// <summary>
        /// Host, Port and Name all come from the linked gateway. For example, host "pbx", port 5060
        /// and name "Trunk" give "&lt;base text&gt;: pbx:5060 - Trunk".
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}: {this.Host}:{this.Port} - {this.Name}";
        }

        /// <summary>
        /// Builds an unsaved provider with a brand-new gateway and points the gateway's provider
        /// list back at this object. Both sides of the link are therefore in place before the first
        /// save, and the new record's ID stays 0 until then.
        /// </summary>
        internal static Wprovider CreateNew()
        {
            var res = new Wprovider((ParamListHolder)null);
            res.fkidgateway = Wgateway.CreateNew();
            res.fkidgateway.list_provider_fkidgateway = new Wprovider[] { res };
            return res;
        }

        /// <summary>
        /// Objects from CreateNew have ID 0 and return false without any native call. Because of
        /// &amp;&amp;, the provider is refreshed only if the gateway refresh returned true.
        /// </summary>
        public bool Refresh()
        {
            if (ID == 0) return false; // ignore CreateNew objects
            return fkidgateway.Refresh() && this.refresh();
        }

        /// <summary>
        /// Runs a batch save of this object and then reloads this object from the result. The using
        /// block disposes the result even if the reload throws.
        /// </summary>
        public void Save()
        {
            using (var res = PhoneSystem.WBatchUpdater.SaveBatch(this, this))
            {
                res.ReloadFromBatch(this);
            }
        }

        /// <summary>
        /// Queues the gateway before the provider, so the provider row that references the gateway
        /// follows the gateway's own changes in the batch.
        /// </summary>
        internal void saveBatch(PhoneSystem.WBatchUpdater updater)
        {
            this.fkidgateway.saveBatch(updater);
            apply_changes(updater);
        }

        /// <summary>
        /// The reverse of saveBatch: the provider delete is queued first and the gateway delete
        /// after it.
        /// </summary>
        internal void deleteBatch(PhoneSystem.WBatchUpdater updater)
        {
            apply_delete(updater);
            this.fkidgateway.deleteBatch(updater);
        }

        /// <summary>
        /// Deletes in one transaction-like batch: each external line of the gateway (without its
        /// gateway), then the provider and its gateway, then Commit. If any step throws, Commit is
        /// not reached before the updater is disposed.
        /// </summary>
        public virtual void Delete()
        {
            using (var updater = new PhoneSystem.WBatchUpdater($"Delete {this}"))
            {
                // The cast reaches the explicit INativeGateway.fkidgateway, which returns the same
                // object as the internal property.
                foreach (var l in ((INativeGateway)this).fkidgateway.list_externalline_fkidgateway)
                {
                    l.deleteBatchNoGateway(updater);
                }
                this.deleteBatch(updater);
                updater.Commit();
            }
        }

        #region IVoipProvider Members

        /// <summary>
        /// Forwards to the gateway, because parameter bindings belong to the gateway, not to the
        /// provider row.
        /// </summary>
        public GatewayParameterBinding CreateGatewayParameterBinding()
        {
            return fkidgateway.CreateGatewayParameterBinding();
        }

        public GatewayParameterBinding CreateGatewayParameterBinding(GatewayParameter param, GatewayParameterValue value, string customvalue = null)
        {
            return fkidgateway.CreateGatewayParameterBinding(param, value, customvalue);
        }
        
        /// <summary>
        /// Lines and outbound rules are read from the linked gateway.
        /// </summary>
        public ExternalLine[] GetExternalLines()
        {
            return fkidgateway.GetExternalLines();
        }

        public OutboundRule[] GetOutboundRules()
        {
            return fkidgateway.GetOutboundRules();
        }

        /// <summary>
        /// Kept on the gateway's specregip column, not on the provider.
        /// </summary>
        public string SpecifiedIPForRegistrationContact
        {
            get { return fkidgateway.specregip; }
            set { fkidgateway.specregip = value; }
        }

        /// <summary>
        /// Stored as an int on the gateway and cast to and from the enum, so an int that no enum
        /// member defines reads back as an unnamed enum value.
        /// </summary>
        public IPInRegistrationContactType IPInRegistrationContact
        {
            get { return (IPInRegistrationContactType)fkidgateway.ipincontactreg; }
            set { fkidgateway.ipincontactreg = (int)value; }
        }

        /// <summary>
        /// The getter resolves the link by ID through CoreRoot, using 0 when there is no link. The
        /// setter casts the argument to Wgwpar, which throws InvalidCastException for any other
        /// GatewayParameter implementation and stores null for null.
        /// </summary>
        public GatewayParameter SIPFieldWithDID
        {
            get { return PhoneSystem.CoreRoot.GetGatewayParameterById(fkidgwpar?.ID ?? 0); }
            set { fkidgwpar = (Wgwpar)value; }
        }

        /// <summary>
        /// Plain pass-throughs to the provider's own native columns, with no validation.
        /// </summary>
        public int TimeBetweenReg
        {
            get { return this.timebetweenreg; }
            set { this.timebetweenreg = value; }
        }

        public string AuthPassword
        {
            get { return this.authpswd; }
            set { this.authpswd = value; }
        }

        public string AuthID
        {
            get { return this.authid; }
            set { this.authid = value; }
        }

        /// <summary>
        /// The read narrows the stored int to ushort and drops the high bits. For example, a stored
        /// 70000 reads as 4464 (70000 − 65536), while values set through this property always fit.
        /// </summary>
        public ushort StunServerPort
        {
            get { return (ushort)this.stunport; }
            set { this.stunport = value; }
        }

        public string StunServerHost
        {
            get { return this.stunhost; }
            set { this.stunhost = value; }
        }

        /// <summary>
        /// ProxyPort and ProxyHost map to the registrar columns. The gateway-level Port and Host
        /// are different fields.
        /// </summary>
        public ushort ProxyPort
        {
            get { return (ushort)this.registrarport; }
            set { this.registrarport = value; }
        }

        public string ProxyHost
        {
            get { return this.registrarhost; }
            set { this.registrarhost = value; }
        }

        #endregion
        #region IGateway Members

        /// <summary>
        /// Reads the gateway's Codecs, not the provider's own comma-separated codec column.
        /// </summary>
        public Codec[] Codecs
        {
            get
            {
                return fkidgateway.Codecs;
            }

            set
            {
                fkidgateway.Codecs = value;
            }
        }


        /// <summary>
        /// This property and every one below it in this region forward to fkidgateway. The first
        /// access loads the gateway, and changes are written only when the gateway is saved.
        /// </summary>
        public bool DeliverAudio
        {
            get
            {
                return fkidgateway.DeliverAudio;
            }
            set
            {
                fkidgateway.DeliverAudio = value;
            }
        }


        public bool DestNumberInRemotePartyIDCalled
        {
            get
            {
                return fkidgateway.DestNumberInRemotePartyIDCalled;
            }
            set
            {
                fkidgateway.DestNumberInRemotePartyIDCalled = value;
            }
        }


        public bool DestNumberInRequestLineURI
        {
            get
            {
                return fkidgateway.DestNumberInRequestLineURI;
            }
            set
            {
                fkidgateway.DestNumberInRequestLineURI = value;
            }
        }


        public bool DestNumberInTo
        {
            get
            {
                return fkidgateway.DestNumberInTo;
            }
            set
            {
                fkidgateway.DestNumberInTo = value;
            }
        }


        public bool EnableSRTP
        {
            get
            {
                return fkidgateway.EnableSRTP;
            }
            set
            {
                fkidgateway.EnableSRTP = value;
            }
        }


        public SRTPModeType SRTPMode
        {
            get
            {
                return fkidgateway.SRTPMode;
            }
            set
            {
                fkidgateway.SRTPMode = value;
            }
        }


        /// <summary>
        /// The gateway's host, shown in ToString. It is a different value from ProxyHost.
        /// </summary>
        public string Host
        {
            get
            {
                return fkidgateway.Host;
            }
            set
            {
                fkidgateway.Host = value;
            }
        }


        public GatewayParameterBinding[] InboundParams
        {
            get
            {
                return fkidgateway.InboundParams;
            }
            set
            {
                fkidgateway.InboundParams = value;
            }
        }


        public bool Internal
        {
            get
            {
                return fkidgateway.Internal;
            }
            set
            {
                fkidgateway.Internal = value;
            }
        }


        /// <summary>
        /// Also forwarded to the gateway, and not tied to the external lines that Delete walks.
        /// </summary>
        public int Lines
        {
            get
            {
                return fkidgateway.Lines;
            }
            set
            {
                fkidgateway.Lines = value;
            }
        }


        public MatchingStrategyType MatchingStrategy
        {
            get
            {
                return fkidgateway.MatchingStrategy;
            }
            set
            {
                fkidgateway.MatchingStrategy = value;
            }
        }


        public string Name
        {
            get
            {
                return fkidgateway.Name;
            }
            set
            {
                fkidgateway.Name = value;
            }
        }


        public string OutboundCallerID
        {
            get
            {
                return fkidgateway.OutboundCallerID;
            }
            set
            {
                fkidgateway.OutboundCallerID = value;
            }
        }


        public GatewayParameterBinding[] OutboundParams
        {
            get
            {
                return fkidgateway.OutboundParams;
            }
            set
            {
                fkidgateway.OutboundParams = value;
            }
        }


        /// <summary>
        /// The gateway's port, which ToString also uses.
        /// </summary>
        public int Port
        {
            get
            {
                return fkidgateway.Port;
            }
            set
            {
                fkidgateway.Port = value;
            }
        }


        public RequireRegistrationForType RequireRegistrationFor
        {
            get
            {
                return fkidgateway.RequireRegistrationFor;
            }
            set
            {
                fkidgateway.RequireRegistrationFor = value;
            }
        }


        public GatewayParameterBinding[] SourceIdentification
        {
            get
            {
                return fkidgateway.SourceIdentification;
            }
            set
            {
                fkidgateway.SourceIdentification = value;
            }
        }


        public bool SupportReinvite
        {
            get
            {
                return fkidgateway.SupportReinvite;
            }
            set
            {
                fkidgateway.SupportReinvite = value;
            }
        }


        public bool SupportReplaces
        {
            get
            {
                return fkidgateway.SupportReplaces;
            }
            set
            {
                fkidgateway.SupportReplaces = value;
            }
        }


        public string TemplateFilename
        {
            get
            {
                return fkidgateway.TemplateFilename;
            }
            set
            {
                fkidgateway.TemplateFilename = value;
            }
        }


        public GatewayType Type
        {
            get
            {
                return fkidgateway.Type;
            }
            set
            {
                fkidgateway.Type = value;
            }
        }


        public bool UseIPInContact
        {
            get
            {
                return fkidgateway.UseIPInContact;
            }
            set
            {
                fkidgateway.UseIPInContact = value;
            }
        }


        public Dictionary<string, string> VariableChoices
        {
            get
            {
                return fkidgateway.VariableChoices;
            }
            set
            {
                fkidgateway.VariableChoices = value;
            }
        }
        #endregion

        /// <summary>
        /// Explicit interface implementation so callers holding an INativeGateway can reach the
        /// gateway without the internal property.
        /// </summary>
        Wgateway INativeGateway.fkidgateway { get { return this.fkidgateway; } }

        /// <summary>
        /// Places the supplied gateway straight into the lazy cache, so no native lookup runs for
        /// it, and returns this same object as the VoipProvider.
        /// </summary>
        public VoipProvider CatchData(Wgateway gw)
        {
            this._fkidgateway.Value = gw;
            return this;
        }

        /// <summary>
        /// Reloads the provider's own data first and then the gateway's data, both from the same
        /// batch result.
        /// </summary>
        void INativeGateway.ReloadFromBatch(PhoneSystem.WBatchUpdater.WBatchResult updater)
        {
            updater.ReloadFromBatch(this);
            updater.ReloadFromBatch(this.fkidgateway);
        }
    }
}
