/*
 * Wraps one native voicemail settings record, binding each field's getter, setter and lookup
 * functions from the native library through P/Invoke. The static constructor passes the native
 * lifecycle, batch and reload functions to the generic base through inherited static delegate
 * fields. Integer and string fields read and write the native object directly on every access. The
 * linked user is held in a lazy slot and is written back only when save runs. Each field also has
 * a single-record lookup, which returns null when the native handle is invalid, and a multi-record
 * lookup built from a native pointer array.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wvoicemail : WbaseT<Wvoicemail>
    {
        /// <summary>
        /// Builds a native record from a parameter list; the ParamListHolder constructor below
        /// wraps the returned handle.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_ID(int ID);

        /// <summary>
        /// Returns a native array of record pointers and reports its length through sz.
        /// ReleaseArray_Wvoicemail is registered beside it in the static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wvoicemail(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wvoicemail(IntPtr obj);

        /// <summary>
        /// Takes the base handle type, so it can be called with the Ptr of any wrapper, as all the
        /// field accessors below do.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wvoicemail_ID(Wbase.WbaseSafeHandle obj);

        /// <summary>
        /// Both batch calls take the object and an update list as base record handles and report
        /// the outcome as a bool.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wvoicemail(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wvoicemail(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wvoicemail(Wbase.WbaseSafeHandle obj);

        /// <summary>
        /// Unlike refresh, this takes an explicit id as well as the handle.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wvoicemail(Wbase.WbaseSafeHandle obj, int id);

        /// <summary>
        /// These three take the parameter-list handle type rather than a record handle, except the
        /// last, which takes both.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wvoicemail(ParamListHolder.TParamListSafeHandle updateResult);


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wvoicemail(ParamListHolder.TParamListSafeHandle updateResult);
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wvoicemail_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);



        /// <summary>
        /// Runs once, before the first instance or static member of Wvoicemail is used. It stores
        /// each native entry point in the static delegate field the base declares for it, so the
        /// base can reach these functions only after this has run.
        /// </summary>
        static Wvoicemail()
        {
            _construct = construct_Wvoicemail;
            _construct_by_ID = construct_Wvoicemail_by_ID;
            _get_all = get_Wvoicemail_all;
            _release_ptr_array = ReleaseArray_Wvoicemail;
            _destruct = destruct_Wvoicemail;
            _get_ID = get_Wvoicemail_ID;
            _save_batch = save_batch_Wvoicemail;
            _delete_batch = delete_batch_Wvoicemail;
            _refresh = refresh_Wvoicemail;
            _reload = reload_Wvoicemail;
            _get_id_from_batch = get_id_from_batch_Wvoicemail;
            _reload_from_batch = reload_Wvoicemail_from_batch;
            _reload_batch = reload_batch_Wvoicemail;
        }


        /// <summary>
        /// P/Invoke creates instances of a SafeHandle return type through its parameterless
        /// constructor, which may be private; the IntPtr constructor wraps a pointer that already
        /// exists.
        /// </summary>
        internal class WvoicemailSafeHandle : WbaseT<Wvoicemail>.TWbaseSafeHandle
        {
            private WvoicemailSafeHandle() : base() { }
            private WvoicemailSafeHandle(IntPtr ptr) : base(ptr) { }

        }

        public Wvoicemail() : base() 
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Wraps a handle already returned by a native call. Every create_by_ lookup and the
        /// ParamListHolder constructor come through here, so InitLazyReaders runs for each of them.
        /// </summary>
        internal Wvoicemail(WvoicemailSafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Creates the native record first and then chains to the handle constructor, so the
        /// wrapper is never built without a native object.
        /// </summary>
        internal Wvoicemail(ParamListHolder original_data) : this(construct_Wvoicemail(original_data))
        {
        }

        /// <summary>
        /// Returns the linked user as its own handle type; only _fkiduser__initor calls it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wusers.WusersSafeHandle get_Wvoicemail_fkiduser(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_fkiduser(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        /// <summary>
        /// Holds the linked user. It is filled on first read by _fkiduser__initor and sent to
        /// native only when save passes _fkiduser__saver to it.
        /// </summary>
        internal LazyEx<Wusers> _fkiduser;

        /// <summary>
        /// Reading hands the initializer to the lazy slot instead of calling native directly.
        /// Assigning only stores the value in the slot, so the native link keeps its old value
        /// until save runs.
        /// </summary>
        internal Wusers fkiduser
        {
            get
            {
                return _fkiduser.getValue(_fkiduser__initor);
            }
            set
            {
                _fkiduser.Value = value;
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_fkiduser(int ID, out int sz);
        
        /// <summary>
        /// Searches by the user's ID, and a null user is sent as ID 0 instead of being
        /// dereferenced. The lambda lets CreateFromIntPtrArray make the native call itself and
        /// receive the element count through sz.
        /// </summary>
        internal static Wvoicemail[] get_by_fkiduser(Wusers data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_fkiduser(data != null ? data.ID : 0, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wvoicemail_answafter(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_answafter(Wbase.WbaseSafeHandle obj, int data);

        /// <summary>
        /// Each get and each set calls native at once through Ptr, with no caching, unlike
        /// fkiduser. Every other integer and string field in this class works the same way.
        /// </summary>
        internal int answafter
        {
            get
            {
                return get_Wvoicemail_answafter(Ptr);
            }
            set
            {
                set_Wvoicemail_answafter(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_answafter(int search_for);

        /// <summary>
        /// Asks native for a record matching the value. If the handle is invalid, it first calls
        /// remove_active and then returns null, so callers must check for null. Every other
        /// create_by_ method follows the same two steps.
        /// </summary>
        internal static Wvoicemail create_by_answafter(int data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_answafter(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_answafter(int search_for, out int sz);
        
        /// <summary>
        /// Collects every matching record through CreateFromIntPtrArray, which receives the native
        /// array and its length from the delegate. The other get_by_ methods differ only in the
        /// native function and the key type.
        /// </summary>
        internal static Wvoicemail[] get_by_answafter(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_answafter(data, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_email(Wbase.WbaseSafeHandle obj, out int sz);

        /// <summary>
        /// The string is marshalled as UTF-8, which matches the fromUTF8 conversion used by the
        /// getter.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_email(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);

        internal String email
        {
            get
            {
                int outputLength;
                // The native call returns a pointer and reports the text length through
                // outputLength, and fromUTF8 receives both.
                return (get_Wvoicemail_email(Ptr, out outputLength)).fromUTF8(outputLength);
            }
            set
            {
                set_Wvoicemail_email(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_email([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);

        /// <summary>
        /// Handles an invalid handle the same way as create_by_answafter. The search text is
        /// marshalled as UTF-8, like the setter's value.
        /// </summary>
        internal static Wvoicemail create_by_email(String data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_email(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_email([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz);
        
        internal static Wvoicemail[] get_by_email(String data)
        {
            // A null search string is passed to the native call as a null UTF-8 pointer.
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_email(data, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wvoicemail_emailopts(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_emailopts(Wbase.WbaseSafeHandle obj, int data);

        internal int emailopts
        {
            get
            {
                return get_Wvoicemail_emailopts(Ptr);
            }
            set
            {
                set_Wvoicemail_emailopts(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_emailopts(int search_for);

        /// <summary>
        /// If no record matches, this returns null after remove_active, so check the result before
        /// using it.
        /// </summary>
        internal static Wvoicemail create_by_emailopts(int data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_emailopts(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_emailopts(int search_for, out int sz);
        
        internal static Wvoicemail[] get_by_emailopts(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_emailopts(data, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wvoicemail_enablevm(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_enablevm(Wbase.WbaseSafeHandle obj, int data);

        internal int enablevm
        {
            get
            {
                return get_Wvoicemail_enablevm(Ptr);
            }
            set
            {
                set_Wvoicemail_enablevm(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_enablevm(int search_for);

        /// <summary>
        /// The same lookup-and-null pattern applies here, with the integer passed to native
        /// unchanged.
        /// </summary>
        internal static Wvoicemail create_by_enablevm(int data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_enablevm(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_enablevm(int search_for, out int sz);
        
        internal static Wvoicemail[] get_by_enablevm(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_enablevm(data, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_pinnumber(Wbase.WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_pinnumber(Wbase.WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] String data);

        /// <summary>
        /// Reads and writes text the same way as email: UTF-8 in both directions, with the length
        /// reported by native on reads.
        /// </summary>
        internal String pinnumber
        {
            get
            {
                int outputLength;
                return (get_Wvoicemail_pinnumber(Ptr, out outputLength)).fromUTF8(outputLength);
            }
            set
            {
                set_Wvoicemail_pinnumber(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_pinnumber([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for);

        /// <summary>
        /// The PIN text is passed to native as UTF-8, and the result is null when the returned
        /// handle is invalid.
        /// </summary>
        internal static Wvoicemail create_by_pinnumber(String data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_pinnumber(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_pinnumber([MarshalAs(UnmanagedType.LPUTF8Str)] String search_for, out int sz);
        
        internal static Wvoicemail[] get_by_pinnumber(String data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_pinnumber(data, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wvoicemail_playcid(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_playcid(Wbase.WbaseSafeHandle obj, int data);

        internal int playcid
        {
            get
            {
                return get_Wvoicemail_playcid(Ptr);
            }
            set
            {
                set_Wvoicemail_playcid(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_playcid(int search_for);

        /// <summary>
        /// Follows the create_by_answafter steps, with the handle check done twice around
        /// remove_active.
        /// </summary>
        internal static Wvoicemail create_by_playcid(int data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_playcid(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_playcid(int search_for, out int sz);
        
        internal static Wvoicemail[] get_by_playcid(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_playcid(data, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wvoicemail_readmsgdt(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_readmsgdt(Wbase.WbaseSafeHandle obj, int data);

        internal int readmsgdt
        {
            get
            {
                return get_Wvoicemail_readmsgdt(Ptr);
            }
            set
            {
                set_Wvoicemail_readmsgdt(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_readmsgdt(int search_for);

        /// <summary>
        /// Returns a new wrapper for each successful call, so two calls with the same value give
        /// two distinct objects.
        /// </summary>
        internal static Wvoicemail create_by_readmsgdt(int data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_readmsgdt(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_readmsgdt(int search_for, out int sz);
        
        internal static Wvoicemail[] get_by_readmsgdt(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_readmsgdt(data, out sz));
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wvoicemail_use24hours(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wvoicemail_use24hours(Wbase.WbaseSafeHandle obj, int data);

        internal int use24hours
        {
            get
            {
                return get_Wvoicemail_use24hours(Ptr);
            }
            set
            {
                set_Wvoicemail_use24hours(Ptr, value);
            }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern WvoicemailSafeHandle construct_Wvoicemail_by_use24hours(int search_for);

        /// <summary>
        /// The last single-record lookup, with the same invalid-handle handling as the others.
        /// </summary>
        internal static Wvoicemail create_by_use24hours(int data)
        {
            WvoicemailSafeHandle obj = construct_Wvoicemail_by_use24hours(data);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wvoicemail(obj);
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wvoicemail_by_use24hours(int search_for, out int sz);
        
        internal static Wvoicemail[] get_by_use24hours(int data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wvoicemail_by_use24hours(data, out sz));
        }


        

        /// <summary>
        /// Builds the Wusers wrapper for the lazy slot. If native returns an invalid handle, it
        /// calls remove_active and returns null, so fkiduser then reads as null.
        /// </summary>
        private Wusers _fkiduser__initor()
        {
            Wusers.WusersSafeHandle obj = get_Wvoicemail_fkiduser(Ptr);
            if (obj.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();

            if (obj.IsInvalid)
                return null;

            return new Wusers(obj);
        }

        /// <summary>
        /// A null user is written as Wbase.InvalidHandleValue, so clearing fkiduser and then saving
        /// sends an invalid handle instead of dereferencing null.
        /// </summary>
        private void _fkiduser__saver(Wusers value)
        {
            set_Wvoicemail_fkiduser(Ptr, value == null ? Wbase.InvalidHandleValue : value.Ptr);
        }

        #region LazyLoaders

        //#################
        //# LazyLoading methods
        //#################
        private void InitLazyReaders()
        {
        }

        #endregion

        /// <summary>
        /// Writes the pending fkiduser value back to native. The guard flag is captured and
        /// restored in finally, so a save re-entered during SaveNoReset returns without doing any
        /// work. The outer flag value is also restored if the saver throws.
        /// </summary>
        internal override void save()
        {
            var upr = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkiduser.SaveNoReset(_fkiduser__saver);
                }
            }
            finally { update_recursion_protect = upr; }
        }

        /// <summary>
        /// Resets the lazy fkiduser slot under the same capture-and-restore guard, so a nested
        /// reset during _fkiduser.Reset does nothing. disposeAll is passed to the slot unchanged.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            var rrp = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkiduser.Reset(disposeAll);
                }
            }
            finally { reset_recursion_protect = rrp; }
        }
    }
}
