/*
 * Wraps a record held by the tcxpscom_native library as a managed object. Its text and number
 * properties read and write fields of the native record through its handle on each access. Its
 * group link goes through a LazyEx that fills itself from native code on first read and is written
 * back by save. The static constructor gives the native entry points to the WbaseT base, which
 * uses them for construction by ID, listing all records, release, batch save and delete, refresh
 * and reload. Lookups that return one record are wrapped only if their handle is valid. Lookups
 * that return many come back as a pointer and a count, which CreateFromIntPtrArray turns into
 * objects.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    /// <summary>
    /// The base is given this type as its parameter, so its shared helpers such as
    /// CreateFromIntPtrArray build Wgrpprop instances.
    /// </summary>
    internal class Wgrpprop : WbaseT<Wgrpprop>
    {
        /// <summary>
        /// Cached group link. The fkidgrp getter passes _fkidgrp__initor so a read can load it from
        /// native code, and save passes _fkidgrp__saver to push it back.
        /// </summary>
        internal LazyEx<Wgrp> _fkidgrp;

        /// <summary>
        /// Handle type that native constructors and single-record lookups return, so a result can
        /// be passed straight to the Wgrpprop(WgrppropSafeHandle) constructor.
        /// </summary>
        internal class WgrppropSafeHandle : TWbaseSafeHandle
        {
            /// <summary>
            /// The interop marshaller needs a parameterless constructor to build this handle when a
            /// native call returns one, and a private one is enough.
            /// </summary>
            private WgrppropSafeHandle()
            {
            }

            private WgrppropSafeHandle(IntPtr ptr) : base(ptr)
            {
            }
        }

        /// <summary>
        /// Builds a native record from a parameter list. Only the internal ParamListHolder
        /// constructor calls it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgrppropSafeHandle construct_Wgrpprop(
            ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]

        private static extern WgrppropSafeHandle construct_Wgrpprop_by_ID(Int32 ID);

        /// <summary>
        /// Returns a pointer to the native results and puts their count in sz. The static
        /// constructor gives it and ReleaseArray_Wgrpprop to the base together.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_all(out Int32 sz);


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wgrpprop(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wgrpprop(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Wgrpprop_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wgrpprop(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wgrpprop(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wgrpprop(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgrpprop(WbaseSafeHandle obj, Int32 id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wgrpprop(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_id_from_batch_Wgrpprop(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wgrpprop_from_batch(WbaseSafeHandle obj,
            ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Returns the linked group as a handle of the Wgrp type, which may be invalid when there
        /// is no link.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgrp.WgrpSafeHandle get_Wgrpprop_fkidgrp(
            WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgrpprop_fkidgrp(
            WbaseSafeHandle obj,
            WbaseSafeHandle data);

        /// <summary>
        /// Every array lookup has this shape: a pointer to the matches plus their count in sz. The
        /// matching get_by_ method turns them into objects through CreateFromIntPtrArray.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_by_fkidgrp(Int32 ID, out Int32 sz);

        /// <summary>
        /// String getters return a pointer to UTF-8 bytes and their length instead of a terminated
        /// string, so the managed side decodes exactly sz bytes.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_grppropdesc(
            WbaseSafeHandle obj, out Int32 sz);

        /// <summary>
        /// With LPUTF8Str, the marshaller passes the managed string to native code as a
        /// null-terminated UTF-8 copy.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgrpprop_grppropdesc(
            WbaseSafeHandle obj,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string data);

        /// <summary>
        /// Constructs a single record matched by a value. An invalid returned handle means no
        /// match, which the create_by_ wrappers turn into null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgrppropSafeHandle construct_Wgrpprop_by_grppropdesc(
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_by_grppropdesc(
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string search_for,
            out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_grppropname(
            WbaseSafeHandle obj, out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgrpprop_grppropname(
            WbaseSafeHandle obj,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgrppropSafeHandle construct_Wgrpprop_by_grppropname(
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_by_grppropname(
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string search_for,
            out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Wgrpprop_grpproptype(
            WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgrpprop_grpproptype(
            WbaseSafeHandle obj,
            Int32 data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgrppropSafeHandle construct_Wgrpprop_by_grpproptype(
            Int32 search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_by_grpproptype(
            Int32 search_for,
            out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_grppropvalue(
            WbaseSafeHandle obj, out Int32 sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wgrpprop_grppropvalue(
            WbaseSafeHandle obj,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WgrppropSafeHandle construct_Wgrpprop_by_grppropvalue(
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wgrpprop_by_grppropvalue(
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            string search_for,
            out Int32 sz);

        /// <summary>
        /// Runs once, before first use of the type, so the base's generic operations reach this
        /// type's native functions. Each assignment converts a method group into the delegate type
        /// of the matching base field.
        /// </summary>
        static Wgrpprop()
        {
            _construct = construct_Wgrpprop;
            _construct_by_ID = construct_Wgrpprop_by_ID;
            _get_all = get_Wgrpprop_all;
            _release_ptr_array = ReleaseArray_Wgrpprop;
            _destruct = destruct_Wgrpprop;
            _get_ID = get_Wgrpprop_ID;

            _save_batch = save_batch_Wgrpprop;

            _delete_batch = delete_batch_Wgrpprop;

            _refresh = refresh_Wgrpprop;
            _reload = reload_Wgrpprop;

            _get_id_from_batch = get_id_from_batch_Wgrpprop;
            _reload_from_batch = reload_Wgrpprop_from_batch;
            _reload_batch = reload_batch_Wgrpprop;
        }

        /// <summary>
        /// Creates the object through the base without a native handle of its own.
        /// </summary>
        public Wgrpprop() : base()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle that native code has already produced. The create_by_ methods, the
        /// ParamListHolder constructor and the base helpers come through here.
        /// </summary>
        internal Wgrpprop(WgrppropSafeHandle nativeObjPtr) : base(nativeObjPtr)

        {
            InitLazyReaders();
        }


        /// <summary>
        /// Creates the native record first, then chains to the handle constructor with the result.
        /// </summary>
        internal Wgrpprop(ParamListHolder original_data)
            : this(construct_Wgrpprop(original_data))
        {
        }


        internal Wgrp fkidgrp
        {
            // A read passes the initializer so the LazyEx can load the group from native code. A
            // write only stores the value in the LazyEx, and it reaches native code later through
            // save.
            get { return _fkidgrp.getValue(_fkidgrp__initor); }
            set { _fkidgrp.Value = value; }
        }

        /// <summary>
        /// data must not be null, because the lambda reads data.ID when CreateFromIntPtrArray runs
        /// it.
        /// </summary>
        internal static Wgrpprop[] get_by_fkidgrp(
            Wgrp data)
        {
            return CreateFromIntPtrArray(
                (out Int32 sz) => get_Wgrpprop_by_fkidgrp(data.ID, out sz)
                );
        }

        internal string grppropdesc
        {
            get
            {
                // Decodes exactly the sz bytes the native getter reports, so the result does not
                // depend on a terminating zero.
                return StringTOUTFExtention.fromUTF8(get_Wgrpprop_grppropdesc(Ptr, out var sz), sz);
            }
            set { set_Wgrpprop_grppropdesc(Ptr, value); }
        }


        /// <summary>
        /// Searches native records by description and returns null when the handle comes back
        /// invalid.
        /// </summary>
        internal static Wgrpprop create_by_grppropdesc(string data)
        {
            WgrppropSafeHandle nativeObjPtr = construct_Wgrpprop_by_grppropdesc(data);

            // remove_active is called only for an invalid handle. A valid one is instead handed on
            // to the constructor.
            if (nativeObjPtr.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
            }

            return nativeObjPtr.IsInvalid ? null : new Wgrpprop(nativeObjPtr);
        }

        internal static Wgrpprop[] get_by_grppropdesc(
            string data)
        {
            return CreateFromIntPtrArray(
                (out Int32 sz) => get_Wgrpprop_by_grppropdesc(data, out sz)
            );
        }

        internal string grppropname
        {
            get
            {
                return StringTOUTFExtention.fromUTF8(get_Wgrpprop_grppropname(Ptr, out var sz), sz);
            }
            set { set_Wgrpprop_grppropname(Ptr, value); }
        }


        internal static Wgrpprop create_by_grppropname(string data)
        {
            WgrppropSafeHandle nativeObjPtr = construct_Wgrpprop_by_grppropname(data);

            if (nativeObjPtr.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
            }

            return nativeObjPtr.IsInvalid ? null : new Wgrpprop(nativeObjPtr);
        }

        internal static Wgrpprop[] get_by_grppropname(
            string data)
        {
            return CreateFromIntPtrArray(
                (out Int32 sz) => get_Wgrpprop_by_grppropname(data, out sz)
            );
        }

        internal Int32 grpproptype
        {
            // The integer goes straight through both ways with no conversion or caching.
            get { return get_Wgrpprop_grpproptype(Ptr); }
            set { set_Wgrpprop_grpproptype(Ptr, value); }
        }


        /// <summary>
        /// Same pattern as the string lookups, with the integer passed directly as the search key.
        /// </summary>
        internal static Wgrpprop create_by_grpproptype(Int32 data)
        {
            WgrppropSafeHandle nativeObjPtr = construct_Wgrpprop_by_grpproptype(data);

            if (nativeObjPtr.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
            }

            return nativeObjPtr.IsInvalid ? null : new Wgrpprop(nativeObjPtr);
        }

        internal static Wgrpprop[] get_by_grpproptype(
            Int32 data)
        {
            return CreateFromIntPtrArray(
                (out Int32 sz) => get_Wgrpprop_by_grpproptype(data, out sz)
            );
        }

        internal string grppropvalue
        {
            get
            {
                return StringTOUTFExtention.fromUTF8(get_Wgrpprop_grppropvalue(Ptr, out var sz), sz);
            }
            set { set_Wgrpprop_grppropvalue(Ptr, value); }
        }


        internal static Wgrpprop create_by_grppropvalue(string data)
        {
            WgrppropSafeHandle nativeObjPtr = construct_Wgrpprop_by_grppropvalue(data);

            if (nativeObjPtr.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
            }

            return nativeObjPtr.IsInvalid ? null : new Wgrpprop(nativeObjPtr);
        }

        internal static Wgrpprop[] get_by_grppropvalue(
            string data)
        {
            return CreateFromIntPtrArray(
                (out Int32 sz) => get_Wgrpprop_by_grppropvalue(data, out sz)
            );
        }

        /// <summary>
        /// Loads the group link on demand. It returns null for an invalid handle, so a missing
        /// group reads as null instead of as a wrapper around nothing.
        /// </summary>
        private Wgrp _fkidgrp__initor()
        {
            Wgrp.WgrpSafeHandle nativeObjPtr = get_Wgrpprop_fkidgrp(Ptr);

            if (nativeObjPtr.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
            }

            return nativeObjPtr.IsInvalid ? null : new Wgrp(nativeObjPtr);
        }

        private void _fkidgrp__saver(Wgrp value)
        {
            // A null group is sent as InvalidHandleValue in place of a handle, so a cleared link
            // can still be written.
            set_Wgrpprop_fkidgrp(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// Set while save or reset is running, so a call that comes back into the same object
        /// returns at once instead of recursing.
        /// </summary>
        private bool recursion_protect;

        internal override void save()
        {
            try
            {
                // Returning here still runs the finally block.
                if (recursion_protect) return;
                recursion_protect = true;
                // SaveNoReset receives _fkidgrp__saver, which writes the cached group to the
                // native record.
                _fkidgrp.SaveNoReset(_fkidgrp__saver);
            }
            finally
            {
                // In the finally block, so the flag is cleared even if saving throws and later
                // calls are not blocked.
                recursion_protect = false;
            }
        }

        /// <summary>
        /// The disposeAll argument is not read here. Only the cached group link is reset, under the
        /// same re-entry guard as save.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            try
            {
                if (recursion_protect) return;
                recursion_protect = true;
                _fkidgrp.Reset();
            }
            finally
            {
                recursion_protect = false;
            }
        }
    }
}
