/*
 * Wraps one native user record behind a managed object and pairs each field with native getter,
 * setter and lookup entry points. The static constructor hands the shared generic base the
 * user-specific native functions for construction, listing, ID access, batch save and delete, and
 * reload. Text fields go straight to the native object on every get and set. The linked extension
 * and the owned voicemail list are cached lazily, written back by save in a fixed order, and
 * cleared by reset. Separate recursion flags stop save, delete and reset from looping when related
 * records point back at this user.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    using static SOLLAVEX.Configuration.Interop.Wvoicemail;
    using static SOLLAVEX.Configuration.Interop.Wextension;

    /// <summary>
    /// Managed view of one user row; the native handle behind it is exposed through Ptr from the
    /// base class.
    /// </summary>
    internal class Wusers : WbaseT<Wusers>
    {
        /// <summary>
        /// The marshaller builds this handle type for native calls that return a user, which is why
        /// a private parameterless constructor exists; the pointer constructor serves the base
        /// type.
        /// </summary>
        internal class WusersSafeHandle : TWbaseSafeHandle { private WusersSafeHandle() { } private WusersSafeHandle(IntPtr ptr) : base(ptr) { } }

        /// <summary>
        /// Fills the base class's static delegate slots with this type's native functions, so the
        /// generic base code reaches the user-specific exports.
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

        /// <summary>
        /// Creates a wrapper without an existing native handle; object creation is left to the base
        /// class.
        /// </summary>
        public Wusers() { InitLazyReaders(); }

        /// <summary>
        /// Adopts a handle that a native lookup or constructor has already returned.
        /// </summary>
        internal Wusers(WusersSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }

        /// <summary>
        /// Builds a new native record from a parameter list, then wraps the returned handle.
        /// </summary>
        internal Wusers(ParamListHolder original_data) : this(construct_Wusers(original_data)) { }

#region fields
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers_by_ID(int ID);

        /// <summary>
        /// Returns a native array of user pointers and reports the element count through sz.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wusers(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wusers(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wusers_ID(WbaseSafeHandle obj);

        /// <summary>
        /// Returns bool without a MarshalAs attribute, so the default 4-byte Win32 BOOL marshalling
        /// applies to this result and to the other bool results here.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wusers(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wusers(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wusers(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wusers(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wusers(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wusers(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wusers_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Returns the voicemails owned by this user as a pointer array plus count; the setter
        /// takes raw handles and a count in the same shape.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_list_voicemail_fkiduser(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_list_voicemail_fkiduser(WbaseSafeHandle obj, IntPtr[] data, int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WextensionSafeHandle get_Wusers_fkidextension(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_fkidextension(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_by_fkidextension(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_firstname(WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// Strings sent to native code are marshalled as UTF-8, while the matching getters return a
        /// raw pointer plus byte length that the properties decode themselves.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_firstname(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers_by_firstname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_by_firstname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_fwduser(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_fwduser(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers_by_fwduser([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_by_fwduser([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_lastname(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_lastname(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers_by_lastname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_by_lastname([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_selfidprompt(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_selfidprompt(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers_by_selfidprompt([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_by_selfidprompt([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_sipid(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wusers_sipid(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WusersSafeHandle construct_Wusers_by_sipid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wusers_by_sipid([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);
#endregion

        /// <summary>
        /// Cached voicemail list; it is filled on first read, and a value set here reaches native
        /// code only when save runs the saver.
        /// </summary>
        private LazyEx<Wvoicemail[]> _list_voicemail_fkiduser;

        internal Wvoicemail[] list_voicemail_fkiduser
        {
            // The initor runs only when the cache has no value, so the first read loads from
            // native code and later reads reuse the array.
            get => _list_voicemail_fkiduser.getValue(_list_voicemail_fkiduser__initor);
            set => _list_voicemail_fkiduser.Value = value;
        }

        /// <summary>
        /// Wraps each pointer in the native array as a Wvoicemail and sets that voicemail's user
        /// back-reference to this instance, so the children share this wrapper as their parent.
        /// </summary>
        private Wvoicemail[] _list_voicemail_fkiduser__initor() => WbaseT<Wvoicemail>.CreateFromIntPtrArray((out int sz) => get_Wusers_list_voicemail_fkiduser(Ptr, out sz), x =>
        {
            x._fkiduser.InitWith(this);
        });

        /// <summary>
        /// Writes the cached voicemail list back as the user's owned set.
        /// </summary>
        private void _list_voicemail_fkiduser__saver(Wvoicemail[] value)
        {
            // Saves each voicemail before its handle is collected, so each child's own pending
            // changes are written before the list is stored.
            if (value != null)
                foreach (var p in value)
                {
                    p.save();
                }
            // Passes raw handles and the element count; for example, three voicemails send three
            // pointers and sz 3, and a null list sends null and 0.
            set_Wusers_list_voicemail_fkiduser(Ptr, value != null ? value.Select(x => x.Ptr.DangerousGetHandle()).ToArray() : null, value != null ? value.Length : 0);
            // DangerousGetHandle gives bare pointers that do not keep the safe handles alive, so
            // the array is kept reachable until the native call has returned and the handles
            // cannot be released during it.
            GC.KeepAlive(value);
        }

        /// <summary>
        /// Cached link to the user's extension; it is internal, unlike the voicemail cache, so code
        /// outside this class can reach it.
        /// </summary>
        internal LazyEx<Wextension> _fkidextension;

        internal Wextension fkidextension
        {
            get => _fkidextension.getValue(_fkidextension__initor);
            set => _fkidextension.Value = value;
        }

#pragma warning disable CS0612
        /// <summary>
        /// Lists users linked to an extension by the extension's ID; a null extension sends ID 0.
        /// </summary>
        internal static Wusers[] get_by_fkidextension(Wextension data)
            => Wusers.CreateFromIntPtrArray((out int sz) => Wusers.get_Wusers_by_fkidextension(data?.ID ?? 0, out sz));

        /// <summary>
        /// Loads the linked extension on first access.
        /// </summary>
        private Wextension _fkidextension__initor()
        {
            var nativeData = get_Wusers_fkidextension(Ptr);
            // An invalid handle means the user has no linked extension; remove_active is called
            // before the getter returns null instead of a wrapper around a dead handle.
            if (nativeData.IsInvalid)
                WbaseSafeHandle.remove_active();
            return nativeData.IsInvalid ? null : new Wextension(nativeData);
        }

        private void _fkidextension__saver(Wextension value)
        {
            // Clears the link with the invalid handle value when the cached extension is null;
            // otherwise sends the extension's own handle.
            set_Wusers_fkidextension(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }
#pragma warning restore CS0612

        /// <summary>
        /// Left empty because the text fields are read from native code on every access and need no
        /// lazy readers.
        /// </summary>
        private void InitLazyReaders()
        {
        }
#region set/get
#pragma warning disable CS0612

        /// <summary>
        /// Not cached: each get decodes a fresh UTF-8 copy from native memory using the reported
        /// byte length, and each set writes through at once rather than waiting for save.
        /// </summary>
        internal string firstname { get { return StringTOUTFExtention.fromUTF8(get_Wusers_firstname(Ptr, out int sz), sz); } set { set_Wusers_firstname(Ptr, value); } }
        /// <summary>
        /// Returns one user whose first name matches, or null when the native lookup yields an
        /// invalid handle; get_by_firstname returns every match as an array instead.
        /// </summary>
        internal static Wusers create_by_firstname(string data)
        {
            var native = construct_Wusers_by_firstname(data);
            if (native.IsInvalid)
                WbaseSafeHandle.remove_active();
            return native.IsInvalid ? null : new Wusers(native);
        }
        internal static Wusers[] get_by_firstname(string data)
            => Wusers.CreateFromIntPtrArray((out int sz) => Wusers.get_Wusers_by_firstname(data, out sz));

        /// <summary>
        /// The same read-through string pattern and single or array lookups apply to the forwarding
        /// user, last name, self-identification prompt and SIP id fields below.
        /// </summary>
        internal string fwduser { get { return StringTOUTFExtention.fromUTF8(get_Wusers_fwduser(Ptr, out int sz), sz); } set { set_Wusers_fwduser(Ptr, value); } }
        internal static Wusers create_by_fwduser(string data)
        {
            var native = construct_Wusers_by_fwduser(data);
            if (native.IsInvalid)
                WbaseSafeHandle.remove_active();
            return native.IsInvalid ? null : new Wusers(native);
        }
        internal static Wusers[] get_by_fwduser(string data)
            => Wusers.CreateFromIntPtrArray((out int sz) => Wusers.get_Wusers_by_fwduser(data, out sz));

        internal string lastname { get { return StringTOUTFExtention.fromUTF8(get_Wusers_lastname(Ptr, out int sz), sz); } set { set_Wusers_lastname(Ptr, value); } }
        internal static Wusers create_by_lastname(string data)
        {
            var native = construct_Wusers_by_lastname(data);
            if (native.IsInvalid)
                WbaseSafeHandle.remove_active();
            return native.IsInvalid ? null : new Wusers(native);
        }
        internal static Wusers[] get_by_lastname(string data)
            => Wusers.CreateFromIntPtrArray((out int sz) => Wusers.get_Wusers_by_lastname(data, out sz));

        internal string selfidprompt { get { return StringTOUTFExtention.fromUTF8(get_Wusers_selfidprompt(Ptr, out int sz), sz); } set { set_Wusers_selfidprompt(Ptr, value); } }
        internal static Wusers create_by_selfidprompt(string data)
        {
            var native = construct_Wusers_by_selfidprompt(data);
            if (native.IsInvalid)
                WbaseSafeHandle.remove_active();
            return native.IsInvalid ? null : new Wusers(native);
        }
        internal static Wusers[] get_by_selfidprompt(string data)
            => Wusers.CreateFromIntPtrArray((out int sz) => Wusers.get_Wusers_by_selfidprompt(data, out sz));

        internal string sipid { get { return StringTOUTFExtention.fromUTF8(get_Wusers_sipid(Ptr, out int sz), sz); } set { set_Wusers_sipid(Ptr, value); } }
        internal static Wusers create_by_sipid(string data)
        {
            var native = construct_Wusers_by_sipid(data);
            if (native.IsInvalid)
                WbaseSafeHandle.remove_active();
            return native.IsInvalid ? null : new Wusers(native);
        }
        internal static Wusers[] get_by_sipid(string data)
            => Wusers.CreateFromIntPtrArray((out int sz) => Wusers.get_Wusers_by_sipid(data, out sz));
#pragma warning restore CS0612
#endregion

        /// <summary>
        /// Writes the cached relations back: the extension link first, then the voicemail list.
        /// </summary>
        internal override void save()
        {
            // The flag is restored to its earlier value rather than cleared, so a save nested
            // inside another save leaves the outer guard in place.
            var oldrecursion = update_recursion_protect;
            try
            {
                // Saving a voicemail can lead back to its parent user through the back-reference;
                // while the flag is set, that nested call does nothing, which stops the cycle.
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidextension.SaveNoReset(_fkidextension__saver);
                    _list_voicemail_fkiduser.SaveNoReset(_list_voicemail_fkiduser__saver);
                }
            }
            finally
            {
                // Runs even if a native call throws, so a failed save does not leave the flag set
                // and silently block later saves.
                update_recursion_protect = oldrecursion;
            }
        }
        /// <summary>
        /// Removes the voicemails owned by this user through deletelist, protected by the same flag
        /// as save so related records cannot delete each other in a loop.
        /// </summary>
        internal override void delete()
        {
            var oldrecursion = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    this.deletelist(_list_voicemail_fkiduser, _list_voicemail_fkiduser__saver, _list_voicemail_fkiduser__initor);
                }
            }
            finally
            {
                update_recursion_protect = oldrecursion;
            }
        }
        /// <summary>
        /// Drops the cached extension and voicemail list so the next read reloads them; disposeAll
        /// is passed on to each cache.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            // Uses its own flag, separate from the save and delete flag, so a reset started during
            // a save is not blocked by it.
            var oldrecursion = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidextension.Reset(disposeAll);
                    _list_voicemail_fkiduser.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = oldrecursion;
            }
        }
    }
}
