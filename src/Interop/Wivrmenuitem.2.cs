/*
 * Wraps one record held by the tcxpscom_native library and presents its fields both as properties
 * and through the IVRForward interface. The static constructor places the native entry points for
 * construction, lookup, listing, batch save/delete and reload into static delegate slots reached
 * through the T alias, so that code in WbaseT<T> can call them for this type. The scalar fields
 * code, destinationout and destinationtype go straight to native getters and setters on Ptr on
 * every access. The two references fkidivr and fkdestinationdn are held in LazyEx fields instead:
 * they are read through an initor that wraps a native handle, and they are written back to native
 * only when save() runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml.Schema;
using T = SOLLAVEX.Configuration.Interop.Wivrmenuitem;

namespace SOLLAVEX.Configuration.Interop
{
    internal class
    Wivrmenuitem : WbaseT<T>, IVRForward
    {
        /// <summary>
        /// The native functions below return this handle type. The interop marshaller creates an
        /// instance with the private parameterless constructor and then stores the returned pointer
        /// in it.
        /// </summary>
        internal class WivrmenuitemSafeHandle : WbaseT<T>.TWbaseSafeHandle
        {
            private WivrmenuitemSafeHandle() : base() { }
            private WivrmenuitemSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        /// <summary>
        /// Builds a native object from a parameter list. CreateNew passes a null holder, and the
        /// constructor at 140 wraps whatever handle comes back.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem(ParamListHolder original_data);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_ID(Int32 ID);


        /// <summary>
        /// Returns a pointer to an array of objects and writes the element count to sz. The static
        /// constructor registers this function together with ReleaseArray_Wivrmenuitem.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* T[] */ get_Wivrmenuitem_all(out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wivrmenuitem(IntPtr add/* T[] */);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wivrmenuitem(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Wivrmenuitem_ID(Wbase.WbaseSafeHandle obj);


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wivrmenuitem(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wivrmenuitem(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wivrmenuitem(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wivrmenuitem(Wbase.WbaseSafeHandle obj, Int32 id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wivrmenuitem(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_id_from_batch_Wivrmenuitem(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wivrmenuitem_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        /// <summary>
        /// The getters for the two references return handles of the referenced wrapper types. The
        /// setters take any Wbase.WbaseSafeHandle, so the savers can pass Wbase.InvalidHandleValue
        /// to send "no reference".
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdn.WdnSafeHandle get_Wivrmenuitem_fkdestinationdn(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_fkdestinationdn(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        /// <summary>
        /// Looks records up by the referenced object's ID and returns an array pointer with its
        /// count in sz. Callers pass 0 when the referenced object is null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* Wivrmenuitem[] */ get_Wivrmenuitem_by_fkdestinationdn(Int32 ID, out Int32 sz);

        /// <summary>
        /// Caches the referenced object after the first read. Assigning to it does not reach native
        /// code until save() passes _fkdestinationdn__saver.
        /// </summary>
        internal LazyEx<Wdn> _fkdestinationdn;

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wivr.WivrSafeHandle get_Wivrmenuitem_fkidivr(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_fkidivr(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr /* Wivrmenuitem[] */ get_Wivrmenuitem_by_fkidivr(Int32 ID, out Int32 sz);

        internal LazyEx<Wivr> _fkidivr;

        /// <summary>
        /// Returns a pointer to raw UTF-8 bytes and writes their length to sz. The property at 178
        /// decodes them with StringTOUTFExtention.fromUTF8. The setter marshals the managed string
        /// as a UTF-8 C string.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr /* uint8t[] */ get_Wivrmenuitem_code(Wbase.WbaseSafeHandle obj, out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_code(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        /// <summary>
        /// Returns a single matching object, which may be an invalid handle.
        /// get_Wivrmenuitem_by_code returns every match as an array instead.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_code([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr /* Wivrmenuitem[] */ get_Wivrmenuitem_by_code([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr /* uint8t[] */ get_Wivrmenuitem_destinationout(Wbase.WbaseSafeHandle obj, out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_destinationout(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr /* Wivrmenuitem[] */ get_Wivrmenuitem_by_destinationout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.Int32 get_Wivrmenuitem_destinationtype(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wivrmenuitem_destinationtype(Wbase.WbaseSafeHandle obj, System.Int32 data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WivrmenuitemSafeHandle construct_Wivrmenuitem_by_destinationtype(System.Int32 search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr /* Wivrmenuitem[] */ get_Wivrmenuitem_by_destinationtype(System.Int32 search_for, out Int32 sz);
        /// <summary>
        /// Runs once per type, before first use. Until then the base class has none of these
        /// delegates, so generic operations for this type rely on this wiring.
        /// </summary>
        static Wivrmenuitem()
        {
            T._construct = construct_Wivrmenuitem;
            T._construct_by_ID = construct_Wivrmenuitem_by_ID;
            T._get_all = get_Wivrmenuitem_all;
            T._release_ptr_array = ReleaseArray_Wivrmenuitem;
            T._destruct = destruct_Wivrmenuitem;
            T._get_ID = get_Wivrmenuitem_ID;
            T._save_batch = save_batch_Wivrmenuitem;
            T._delete_batch = delete_batch_Wivrmenuitem;
            T._refresh = refresh_Wivrmenuitem;
            T._reload = reload_Wivrmenuitem;
            T._get_id_from_batch = get_id_from_batch_Wivrmenuitem;
            T._reload_from_batch = reload_Wivrmenuitem_from_batch;
            T._reload_batch = reload_batch_Wivrmenuitem;
        }

        /// <summary>
        /// Both constructors call InitLazyReaders. This one passes no native handle to the base.
        /// </summary>
        public Wivrmenuitem()
        {
            InitLazyReaders();
        }
        internal Wivrmenuitem(WivrmenuitemSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        /// <summary>
        /// Creates the native object first and then wraps the returned handle through the
        /// constructor above.
        /// </summary>
        internal Wivrmenuitem(ParamListHolder original_data)
            : this(construct_Wivrmenuitem(original_data))
        {
        }
        /// <summary>
        /// The first read runs _fkdestinationdn__initor through getValue. A value set here stays
        /// only in the lazy field until save() writes it.
        /// </summary>
        internal Wdn? fkdestinationdn
        {
            get
            {
                return _fkdestinationdn.getValue(_fkdestinationdn__initor);
            }
            set
            {
                _fkdestinationdn.Value = value;
            }
        }
        internal static Wivrmenuitem[] get_by_fkdestinationdn(Wdn data)
        {
            // A null data sends ID 0 to the native lookup. CreateFromIntPtrArray receives the call
            // as a delegate so that it can run it and read the size.
            __get_array get_by = (out int sizeptr) => get_Wivrmenuitem_by_fkdestinationdn(data?.ID ?? 0, out sizeptr);
            return CreateFromIntPtrArray(get_by);
        }

        /// <summary>
        /// Declared non-nullable, but _fkidivr__initor returns null when the native handle is
        /// invalid.
        /// </summary>
        internal Wivr fkidivr
        {
            get
            {
                return _fkidivr.getValue(_fkidivr__initor);
            }
            set
            {
                _fkidivr.Value = value;
            }
        }
        internal static Wivrmenuitem[] get_by_fkidivr(Wivr data)
        {
            __get_array get_by = (out int sizeptr) => get_Wivrmenuitem_by_fkidivr(data?.ID ?? 0, out sizeptr);
            return CreateFromIntPtrArray(get_by);
        }

        internal System.String code
        {
            get
            {
                Int32 sz;
                // Each read calls native code and decodes a new string. The value is not cached on
                // the managed side.
                return StringTOUTFExtention.fromUTF8(get_Wivrmenuitem_code(Ptr, out sz), sz);
            }
            set
            {
                set_Wivrmenuitem_code(Ptr, value);
            }
        }
        /// <summary>
        /// On an invalid handle this calls Wbase.WbaseSafeHandle.remove_active and returns null.
        /// Otherwise the handle is wrapped in a new Wivrmenuitem.
        /// </summary>
        internal static Wivrmenuitem? create_by_code(string data)
        {
            var ptr = construct_Wivrmenuitem_by_code(data);
            if (ptr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid)
                return null;
            return new Wivrmenuitem(ptr);
        }
        internal static Wivrmenuitem[] get_by_code(System.String data)
        {
            __get_array get_by = (out int sizeptr) => get_Wivrmenuitem_by_code(data, out sizeptr);
            return CreateFromIntPtrArray(get_by);
        }
        /// <summary>
        /// Reads and writes go straight to native code, as with code. CustomData exposes this field
        /// with null stored as "".
        /// </summary>
        internal System.String destinationout
        {
            get
            {
                Int32 sz;
                return StringTOUTFExtention.fromUTF8(get_Wivrmenuitem_destinationout(Ptr, out sz), sz);
            }
            set
            {
                set_Wivrmenuitem_destinationout(Ptr, value);
            }
        }
        internal static Wivrmenuitem? create_by_destinationout(string data)
        {
            var ptr = construct_Wivrmenuitem_by_destinationout(data);
            if (ptr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid)
                return null;
            return new Wivrmenuitem(ptr);
        }
        internal static Wivrmenuitem[] get_by_destinationout(System.String data)
        {
            __get_array get_by = (out int sizeptr) => get_Wivrmenuitem_by_destinationout(data, out sizeptr);
            return CreateFromIntPtrArray(get_by);
        }
        /// <summary>
        /// The raw integer behind ForwardType, which only casts to and from IVRForwardType.
        /// </summary>
        internal System.Int32 destinationtype
        {
            get
            {
                return get_Wivrmenuitem_destinationtype(Ptr);
            }
            set
            {
                set_Wivrmenuitem_destinationtype(Ptr, value);
            }
        }
        /// <summary>
        /// Follows the same invalid-handle path as create_by_code.
        /// </summary>
        internal static Wivrmenuitem? create_by_destinationtype(System.Int32 data)
        {
            var ptr = construct_Wivrmenuitem_by_destinationtype(data);
            if (ptr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid)
                return null;
            return new Wivrmenuitem(ptr);
        }
        internal static Wivrmenuitem[] get_by_destinationtype(System.Int32 data)
        {
            __get_array get_by = (out int sizeptr) => get_Wivrmenuitem_by_destinationtype(data, out sizeptr);
            return CreateFromIntPtrArray(get_by);
        }

        /// <summary>
        /// Runs from getValue on the first read of fkdestinationdn. A new Wdn wraps the handle only
        /// when the handle is valid.
        /// </summary>
        private Wdn? _fkdestinationdn__initor()
        {

            var ptr = get_Wivrmenuitem_fkdestinationdn(Ptr);

            if (ptr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid)
                return null;
            return new Wdn(ptr);

        }

        /// <summary>
        /// Called from save() through SaveNoReset. A null value sends Wbase.InvalidHandleValue
        /// instead of an object pointer.
        /// </summary>
        private void _fkdestinationdn__saver(Wdn? value)
        {
            set_Wivrmenuitem_fkdestinationdn(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Runs from getValue on the first read of fkidivr and follows the same invalid-handle path
        /// as _fkdestinationdn__initor.
        /// </summary>
        private Wivr? _fkidivr__initor()
        {

            var ptr = get_Wivrmenuitem_fkidivr(Ptr);

            if (ptr.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid)
                return null;
            return new Wivr(ptr);

        }

        /// <summary>
        /// Sends Wbase.InvalidHandleValue for null, otherwise the Wivr's Ptr.
        /// </summary>
        private void _fkidivr__saver(Wivr? value)
        {
            set_Wivrmenuitem_fkidivr(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }
        /// <summary>
        /// Called by both instance constructors. It does nothing at present.
        /// </summary>
        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Only the two lazy references are written here, because the scalar setters have already
        /// reached native code. The guard value is saved first and restored in finally. A save()
        /// that re-enters on this object while the flag is set therefore does nothing, and the flag
        /// returns to its prior state even if a saver throws. fkidivr is written before
        /// fkdestinationdn.
        /// </summary>
        internal override void save()
        {
            bool r = this.update_recursion_protect;
            try
            {
                if (!this.update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidivr.SaveNoReset(_fkidivr__saver);
                    _fkdestinationdn.SaveNoReset(_fkdestinationdn__saver);
                }
            }
            finally
            {
                update_recursion_protect = r;
            }
        }
        /// <summary>
        /// Uses the same re-entry guard as save(), here with reset_recursion_protect, and resets
        /// both lazy fields, passing disposeAll through.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool r = this.reset_recursion_protect;
            try
            {
                if (!this.reset_recursion_protect)
                {
                    this.reset_recursion_protect = true;
                    _fkidivr.Reset(disposeAll);
                    _fkdestinationdn.Reset(disposeAll);
                }
            }
            finally
            {
                this.reset_recursion_protect = r;
            }
        }

        /// <summary>
        /// Builds a native object from a null parameter list, and the initializer then runs the
        /// setters in order. code, ForwardType and destinationout reach native code at once.
        /// fkidivr and ForwardDN sit in the lazy fields until save(). A null input or customData
        /// becomes "".
        /// </summary>
        internal static Wivrmenuitem CreateNew(Wivr owner, string input = "", IVRForwardType forwardType = IVRForwardType.RepeatPrompt, DN? dn = null, string customData = "")
        {
            return new Wivrmenuitem((ParamListHolder)null!)
            {
                fkidivr = owner,
                code = input ?? "",
                ForwardType = forwardType,
                ForwardDN = dn,
                destinationout = customData ?? "",
            };
        }

        #region IVRForward
        /// <summary>
        /// The getter passes fkdestinationdn to Wdn.BuildEntity. The setter casts to INativeDN and
        /// takes its fkiddn, so a null value stores null. A non-null value that does not implement
        /// INativeDN makes the cast throw InvalidCastException.
        /// </summary>
        public DN? ForwardDN
        {
            get { return Wdn.BuildEntity(this.fkdestinationdn); }
            set { this.fkdestinationdn = (((INativeDN?)value)?.fkiddn); }

        }
        public IVRForwardType ForwardType
        {
            get { return (IVRForwardType)this.destinationtype; }
            set { this.destinationtype = (int)value; }
        }

        /// <summary>
        /// Defined only for a one-character code. For example, code "7" gives '7' - '0' = 7, while
        /// "" or "12" gives 255. The setter writes a single character: 3 becomes "3".
        /// </summary>
        public byte Number
        {
            get
            {
                return string.IsNullOrEmpty(this.code) || (this.code.Length != 1) ? (byte)255 : (byte)(this.code[0] - '0');
            }
            set { this.code = ((char)('0' + value)).ToString(); }
        }
        /// <summary>
        /// Same field as Number. Any string can be stored, and null is stored as "".
        /// </summary>
        public string Input
        {
            get { return this.code; }
            set { this.code = value ?? ""; }
        }

        /// <summary>
        /// Reads and writes destinationout, and null is stored as "".
        /// </summary>
        public string CustomData
        {
            get { return this.destinationout; }
            set { this.destinationout = value ?? ""; }
        }
        #endregion
    }
}
