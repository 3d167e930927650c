/*
 * Wraps one voice-menu option record held by a native configuration library, moving each field
 * through P/Invoke calls on the record's handle. The input code, custom destination text and
 * destination type are read and written directly on the native record. The two linked records, the
 * owning menu and the destination number, sit in lazy holders: they are fetched through an initor
 * on first read and written back only when save() runs their savers. Static finders return one
 * record or an array, matched by field value or by linked record ID. The static constructor hands
 * the native entry points to the shared base code.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wivrmenuitem : WbaseT<Wivrmenuitem>, IVRForward, IOMSnapshot, IEquatable<object>
    {
        /// <summary>
        /// Linked destination number, loaded on first read by _fkdestinationdn__initor and pushed
        /// to the native record by _fkdestinationdn__saver when save() runs.
        /// </summary>
        internal LazyEx<Wdn> _fkdestinationdn;
        /// <summary>
        /// Owning menu link, loaded on first read by _fkidivr__initor and pushed by _fkidivr__saver
        /// during save().
        /// </summary>
        internal LazyEx<Wivr> _fkidivr;

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_ID(int ID);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wivrmenuitem(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wivrmenuitem(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wivrmenuitem_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wivrmenuitem(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wivrmenuitem(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wivrmenuitem(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wivrmenuitem(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wivrmenuitem(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wivrmenuitem(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wivrmenuitem_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wivrmenuitem_fkdestinationdn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_fkdestinationdn(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_by_fkdestinationdn(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wivr.WivrSafeHandle get_Wivrmenuitem_fkidivr(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_fkidivr(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_by_fkidivr(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_code(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_code(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_code([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_by_code([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_destinationout(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_destinationout(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wivrmenuitem_destinationtype(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_destinationtype(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_destinationtype(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wivrmenuitem_by_destinationtype(int search_for, out int sz);

        /// <summary>
        /// Binds each native entry point to the matching delegate field, so the generic construct,
        /// load-all, save, delete and reload operations run against this record type's native
        /// functions.
        /// </summary>
        static Wivrmenuitem()
        {
            _construct = construct_Wivrmenuitem;
            _construct_by_ID = construct_Wivrmenuitem_by_ID;
            _get_all = get_Wivrmenuitem_all;
            _release_ptr_array = ReleaseArray_Wivrmenuitem;
            _destruct = destruct_Wivrmenuitem;
            _get_ID = get_Wivrmenuitem_ID;
            _save_batch = save_batch_Wivrmenuitem;
            _delete_batch = delete_batch_Wivrmenuitem;
            _refresh = refresh_Wivrmenuitem;
            _reload = reload_Wivrmenuitem;
            _get_id_from_batch = get_id_from_batch_Wivrmenuitem;
            _reload_from_batch = reload_Wivrmenuitem_from_batch;
            _reload_batch = reload_batch_Wivrmenuitem;
        }

        #region Construct & destruct

        /// <summary>
        /// Typed handle returned by the native constructors and finders; the parameterless
        /// constructor lets P/Invoke marshalling create it when a native call returns this type.
        /// </summary>
        internal class WivrmenuitemSafeHandle : TWbaseSafeHandle
        {
            private WivrmenuitemSafeHandle() : base() { }
            private WivrmenuitemSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        #endregion

        #region CustomCode

        public Wivrmenuitem() { InitLazyReaders(); }
        internal Wivrmenuitem(WivrmenuitemSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }

        /// <summary>
        /// CreateNew reaches this with a default (null) holder and then fills the fields through
        /// its object initializer.
        /// </summary>
        internal Wivrmenuitem(ParamListHolder original_data) : this(construct_Wivrmenuitem(original_data)) { }

        internal Wdn fkdestinationdn
        {
            // The initor is passed on every read so the holder can fetch the linked number from
            // the native record when it has no value yet.
            get { return _fkdestinationdn.getValue(_fkdestinationdn__initor);}
            set { _fkdestinationdn.Value = value; }
        }

        /// <summary>
        /// Looks up every option whose destination number has the given record's ID; a null
        /// argument searches with ID 0.
        /// </summary>
        internal static Wivrmenuitem[] get_by_fkdestinationdn(Wdn data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wivrmenuitem_by_fkdestinationdn(data?.ID ?? 0,out sz); });
        }

        internal Wivr fkidivr
        {
            get { return _fkidivr.getValue(_fkidivr__initor);}
            set { _fkidivr.Value = value; }
        }

        /// <summary>
        /// Same lookup by owning menu; a null menu is sent as ID 0.
        /// </summary>
        internal static Wivrmenuitem[] get_by_fkidivr(Wivr data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wivrmenuitem_by_fkidivr(data?.ID ?? 0,out sz); });
        }

        #region code
        internal string code
        {
            get
            {
                int bufferSize = 0;
                // The native call returns a pointer to UTF-8 bytes and reports their length, which
                // fromUTF8 needs to decode exactly that many bytes.
                IntPtr buffer = get_Wivrmenuitem_code(Ptr, out bufferSize);
                return buffer.fromUTF8(bufferSize);
            }
            // The string is marshalled to the native side as UTF-8, matching the encoding the
            // getter decodes.
            set { set_Wivrmenuitem_code(Ptr, value); }
        }

        /// <summary>
        /// Returns the option whose code matches, or null when the native side hands back an
        /// invalid handle.
        /// </summary>
        internal static Wivrmenuitem create_by_code(string data)
        {
            Wivrmenuitem.WivrmenuitemSafeHandle tmp = construct_Wivrmenuitem_by_code( data);
            // On no match, remove_active is called before returning null instead of wrapping the
            // invalid handle.
            if (tmp.IsInvalid)
                WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wivrmenuitem(tmp);
        }

        internal static Wivrmenuitem[] get_by_code(string data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wivrmenuitem_by_code(data, out sz); });
        }
        #endregion

        #region destinationout
        internal string destinationout
        {
            get
            {
                int bufferSize = 0;
                IntPtr buffer = get_Wivrmenuitem_destinationout(Ptr, out bufferSize);
                return buffer.fromUTF8(bufferSize);
            }
            set { set_Wivrmenuitem_destinationout(Ptr, value); }
        }

        internal static Wivrmenuitem create_by_destinationout(string data)
        {
            Wivrmenuitem.WivrmenuitemSafeHandle tmp = construct_Wivrmenuitem_by_destinationout( data);
            if (tmp.IsInvalid)
                WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wivrmenuitem(tmp);
        }

        /// <summary>
        /// Unlike create_by_destinationout, this returns all matches as an array built from the
        /// native pointer list and its count.
        /// </summary>
        internal static Wivrmenuitem[] get_by_destinationout(string data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wivrmenuitem_by_destinationout(data, out sz); });
        }
        #endregion

        #region destinationtype
        internal int destinationtype
        {
            // The raw stored number; ForwardType casts it to and from the enum.
            get { return  get_Wivrmenuitem_destinationtype(Ptr);}
            set { set_Wivrmenuitem_destinationtype(Ptr, value); }
        }

        internal static Wivrmenuitem create_by_destinationtype(int data)
        {
            Wivrmenuitem.WivrmenuitemSafeHandle tmp = construct_Wivrmenuitem_by_destinationtype( data);
            if (tmp.IsInvalid)
                WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wivrmenuitem(tmp);
        }

        internal static Wivrmenuitem[] get_by_destinationtype(int data)
        {
            return CreateFromIntPtrArray(delegate(out int sz) { return get_Wivrmenuitem_by_destinationtype(data, out sz); });
        }
        #endregion


        private Wdn _fkdestinationdn__initor()
        {
            // Asks the native record for its destination number; an invalid handle means no link,
            // so null is returned after remove_active.
            Wdn.WdnSafeHandle tmp = get_Wivrmenuitem_fkdestinationdn(Ptr);
            if (tmp.IsInvalid)
                WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wdn(tmp);
        }

        private void _fkdestinationdn__saver(Wdn value)
        {
            // A null value is written as Wbase.InvalidHandleValue, which clears the link on the
            // native record.
            set_Wivrmenuitem_fkdestinationdn(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        private Wivr _fkidivr__initor()
        {
            Wivr.WivrSafeHandle tmp = get_Wivrmenuitem_fkidivr(Ptr);
            if (tmp.IsInvalid)
                WbaseSafeHandle.remove_active();
            return tmp.IsInvalid ? null : new Wivr(tmp);
        }

        private void _fkidivr__saver(Wivr value)
        {
            // Same as the destination saver: a null menu is sent as the invalid handle value.
            set_Wivrmenuitem_fkidivr(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }


        private void InitLazyReaders()
        {
        }


        internal override void save()
        {
            // The flag makes a nested save() on this object, made while one is already running,
            // return at once; the finally block clears it even if a saver throws, so later saves
            // still run.
            if (!update_recursion_protect)
            {
                update_recursion_protect = true;
                try
                {
                    // The owning menu link is written before the destination number; SaveNoReset
                    // keeps the cached values in the holders after writing.
                    _fkidivr.SaveNoReset(_fkidivr__saver);
                    _fkdestinationdn.SaveNoReset(_fkdestinationdn__saver);
                }
                finally
                {
                    update_recursion_protect = false;
                }
            }
        }

        internal override void reset(bool disposeAll = false)
        {
            // Same guard pattern as save(); disposeAll is passed through so each holder can decide
            // whether to dispose what it holds.
            if (!reset_recursion_protect)
            {
                reset_recursion_protect = true;
                try
                {
                    _fkidivr.Reset(disposeAll);
                    _fkdestinationdn.Reset(disposeAll);
                }
                finally
                {
                    reset_recursion_protect = false;
                }
            }
        }

        #endregion

        #region Interface IVRForward
        public DN ForwardDN
        {
            // Wraps the linked native number in the public DN entity built by Wdn.BuildEntity.
            get { return Wdn.BuildEntity(fkdestinationdn); }
            // The incoming DN must implement INativeDN or the cast throws InvalidCastException;
            // null clears the link.
            set { fkdestinationdn = ((INativeDN)value)?.fkiddn; }
        }

        public IVRForwardType ForwardType 
        { 
            // Plain cast between the stored int and the enum, so any stored number passes through,
            // including one with no named member.
            get => (IVRForwardType)destinationtype; 
            set => destinationtype = (int)value; 
        }
        #endregion
        /// <summary>
        /// Builds a menu option in memory with the given owner, key, forward type, target and
        /// custom data; null strings become empty.
        /// </summary>
        internal static Wivrmenuitem CreateNew(Wivr owner, string input = "", IVRForwardType forwardType = IVRForwardType.RepeatPrompt, DN dn = default, string customData = "")
        {
            // The initializer runs in order: owner link, code, forward type, target, custom data.
            // The two links only reach the native record when save() runs.
            Wivrmenuitem result = new((ParamListHolder)default)
            {
                fkidivr = owner,
                code = input ?? "",
                ForwardType = forwardType,
                ForwardDN = dn,
                destinationout = customData ?? "",
            };
            return result;
        }

        public byte Number
        {
            get
            {
                string input = code;
                // Returns the digit for a one-character code and 255 for an empty, null or longer
                // code; code "7" gives '7' minus '0' = 7, and code "12" gives 255.
                return string.IsNullOrEmpty(input) || input.Length != 1 ? (byte)255 : (byte)(input[0] - '0');
            }
            set
            {
                // Writes one character offset from '0'; value 3 gives '0'+3 = '3', so code becomes
                // "3".
                code = $"{(char)('0'+value)}";
            }
        }
        public string Input
        {
            get => code;
            // Null is stored as an empty string, the same default CreateNew uses.
            set => code = value ?? "";
        }

        public string CustomData
        {
            get => destinationout;
            // Null becomes an empty string before reaching the native destinationout field.
            set => destinationout = value ?? "";
        }
    }
}
