/*
 * Wraps one native record that holds from and to strings and a link to a Woutboundrule, on top of
 * the generic WbaseT base. The static constructor hands the base this type's native functions for
 * construction, lookup by ID, listing, batch save and delete, refresh and reload, so shared base
 * code can reach them. Each read or write of fromdn and todn is a direct native call. The
 * Woutboundrule link instead sits in a LazyEx holder: an initor fills it on read, and a saver
 * writes it back when save() runs. reset() forwards to that holder, and CreateNew builds a record
 * tied to an owner rule.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    // internal : this is core class, external devs can't use it
    //
    internal class Wdnrange2rule : WbaseT<Wdnrange2rule>, DNRange
    {
        /// <summary>
        /// Typed handle returned by the native constructors and lookups. P/Invoke creates it
        /// through the private parameterless constructor when it marshals a return value, so that
        /// constructor is needed even though no managed code here calls it.
        /// </summary>
        internal class Wdnrange2ruleSafeHandle : TWbaseSafeHandle
        {
            private Wdnrange2ruleSafeHandle() : base() {}
            private Wdnrange2ruleSafeHandle(IntPtr ptr) : base(ptr) {}
        }

        /// <summary>
        /// Native constructor that builds a record from a ParamListHolder. The ParamListHolder
        /// constructor reaches it, and CreateNew sends a null holder through it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdnrange2ruleSafeHandle construct_Wdnrange2rule(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wdnrange2ruleSafeHandle construct_Wdnrange2rule_by_ID(int ID);

        /// <summary>
        /// Returns a native pointer array and writes its element count to sz. The get_by_ lookups
        /// below return the same pointer-plus-count shape and are read through
        /// CreateFromIntPtrArray.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdnrange2rule_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wdnrange2rule(IntPtr add);


        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wdnrange2rule(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_Wdnrange2rule_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wdnrange2rule(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wdnrange2rule(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wdnrange2rule(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdnrange2rule(WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wdnrange2rule(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_id_from_batch_Wdnrange2rule(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wdnrange2rule_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);


        /// <summary>
        /// Returns the linked Woutboundrule as its own handle type. _fkidoutboundrule__initor turns
        /// an invalid handle into null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Woutboundrule.WoutboundruleSafeHandle get_Wdnrange2rule_fkidoutboundrule(WbaseSafeHandle obj);

        /// <summary>
        /// Takes the link as a base WbaseSafeHandle, so the saver can pass either the rule's Ptr or
        /// InvalidHandleValue.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdnrange2rule_fkidoutboundrule(WbaseSafeHandle obj, WbaseSafeHandle data);


        /// <summary>
        /// Reverse lookup by the rule's integer ID rather than its handle. get_by_fkidoutboundrule
        /// supplies 0 when it is given null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdnrange2rule_by_fkidoutboundrule(int ID, out int sz);


        /// <summary>
        /// Gives a pointer to the string's bytes and writes their length to sz. The fromdn getter
        /// hands both to fromUTF8.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdnrange2rule_fromdn(WbaseSafeHandle  obj, out int sz);

        /// <summary>
        /// LPUTF8Str makes the marshaller pass the managed string to native as a null-terminated
        /// UTF-8 copy.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdnrange2rule_fromdn(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        /// <summary>
        /// Single-record lookup by from value. The handle it returns can be invalid, and
        /// create_by_fromdn handles that case.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern  Wdnrange2ruleSafeHandle construct_Wdnrange2rule_by_fromdn([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdnrange2rule_by_fromdn( [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for,out int sz);


        /// <summary>
        /// The todn functions mirror the fromdn set one for one: a pointer plus length for reads, a
        /// UTF-8 string for writes, and single and multi-record lookups.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdnrange2rule_todn(WbaseSafeHandle  obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wdnrange2rule_todn(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern  Wdnrange2ruleSafeHandle construct_Wdnrange2rule_by_todn([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wdnrange2rule_by_todn( [MarshalAs(UnmanagedType.LPUTF8Str)] string search_for,out int sz);


        /// <summary>
        /// Runs once, before the first use of the type, and fills the base's static function fields
        /// with these entry points. Nothing in this class reads those fields directly; they exist
        /// for the base code.
        /// </summary>
        static Wdnrange2rule()
        {
            _construct = construct_Wdnrange2rule;
            _construct_by_ID = construct_Wdnrange2rule_by_ID;
            _get_all = get_Wdnrange2rule_all;
            _release_ptr_array = ReleaseArray_Wdnrange2rule;
            _destruct = destruct_Wdnrange2rule;
            _get_ID = get_Wdnrange2rule_ID;
            _save_batch = save_batch_Wdnrange2rule;
            _delete_batch = delete_batch_Wdnrange2rule;
            _refresh = refresh_Wdnrange2rule;
            _reload = reload_Wdnrange2rule;
            _get_id_from_batch = get_id_from_batch_Wdnrange2rule;
            _reload_from_batch = reload_Wdnrange2rule_from_batch;
            _reload_batch = reload_batch_Wdnrange2rule;
        }

        /// <summary>
        /// Each constructor ends in InitLazyReaders. This one and the handle constructor call it
        /// directly. The ParamListHolder constructor chains to the handle one, so a record it
        /// builds natively is wrapped the same way.
        /// </summary>
        public Wdnrange2rule() : base() { InitLazyReaders(); }
        /// <summary>
        /// internal: don't user it, if you don't know what you're doing.
        /// Listen, I warned you... ;)))
        /// </summary>
        /// <param name="nativeObjPtr"></param>
        internal Wdnrange2rule(Wdnrange2ruleSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }

        /// <summary>
        /// internal: don't user it, if you don't know what you're doing.
        /// Listen, I warned you... ;)))
        /// </summary>
        /// <param name="original_data"></param>
        internal Wdnrange2rule(ParamListHolder original_data) : this(construct_Wdnrange2rule(original_data)) { }

        /// <summary>
        /// Holds the linked rule. The property below reads through it, and save() and reset() act
        /// on it, so the link can be changed in managed code before anything is written to native.
        /// </summary>
        internal LazyEx<Woutboundrule> _fkidoutboundrule;
        /// <summary>
        /// The getter passes _fkidoutboundrule__initor so the holder can fetch the link from
        /// native. The setter only stores into the holder; the native set call comes later, through
        /// _fkidoutboundrule__saver in save().
        /// </summary>
        internal Woutboundrule fkidoutboundrule
        {
            get { return _fkidoutboundrule.getValue(_fkidoutboundrule__initor); }
            set { _fkidoutboundrule.Value = value; }
        }
        /// <summary>
        /// Finds the records linked to a rule through the rule's ID. A null rule becomes ID 0
        /// through ?. and ??, so callers need no null check of their own.
        /// </summary>
        internal static Wdnrange2rule[] get_by_fkidoutboundrule(Woutboundrule data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wdnrange2rule_by_fkidoutboundrule(data?.ID ?? 0, out sz));
        }

        /// <summary>
        /// Not cached. Each get asks native for the current bytes and decodes them, and each set
        /// writes straight to the native record, outside save().
        /// </summary>
        internal string fromdn
        {
            get { int sz; return get_Wdnrange2rule_fromdn(Ptr, out sz).fromUTF8(sz); }
            set { set_Wdnrange2rule_fromdn(Ptr, value); }
        }

        /// <summary>
        /// Returns null instead of a wrapper when the native lookup gives an invalid handle, and
        /// calls WbaseSafeHandle.remove_active before returning.
        /// </summary>
        internal static Wdnrange2rule create_by_fromdn(string data)
        {
            var ptr = construct_Wdnrange2rule_by_fromdn(data);
            if (ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid) return null;
            return new Wdnrange2rule(ptr);
        }

        /// <summary>
        /// The lambda adapts the native call to the out-int delegate shape that
        /// CreateFromIntPtrArray takes.
        /// </summary>
        internal static Wdnrange2rule[] get_by_fromdn(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wdnrange2rule_by_fromdn(data, out sz));
        }
        /// <summary>
        /// Same direct native read and write as fromdn, for the to side of the range.
        /// </summary>
        internal string todn
        {
            get { int sz; return get_Wdnrange2rule_todn(Ptr, out sz).fromUTF8(sz); }
            set { set_Wdnrange2rule_todn(Ptr, value); }
        }

        /// <summary>
        /// Same invalid-handle path as create_by_fromdn: remove_active is called, then null is
        /// returned.
        /// </summary>
        internal static Wdnrange2rule create_by_todn(string data)
        {
            var ptr = construct_Wdnrange2rule_by_todn(data);
            if (ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid) return null;
            return new Wdnrange2rule(ptr);
        }

        internal static Wdnrange2rule[] get_by_todn(string data)
        {
            return CreateFromIntPtrArray((out int sz) => get_Wdnrange2rule_by_todn(data, out sz));
        }
        /// <summary>
        /// Called through the LazyEx getter. It wraps the native link in a new Woutboundrule, or
        /// returns null after calling remove_active when the handle is invalid.
        /// </summary>
        private Woutboundrule _fkidoutboundrule__initor()
        {
            var ptr = get_Wdnrange2rule_fkidoutboundrule(Ptr);
            if (ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            if (ptr.IsInvalid) return null;
            return new Woutboundrule(ptr);
        }
        /// <summary>
        /// Used only by save(). A null link reaches native as InvalidHandleValue rather than a null
        /// reference, because the native side takes a handle.
        /// </summary>
        private void _fkidoutboundrule__saver(Woutboundrule value)
        {
            set_Wdnrange2rule_fkidoutboundrule(Ptr, value == null ? InvalidHandleValue : value.Ptr);
        }

        /// <summary>
        /// Has no steps, but every constructor path reaches it.
        /// </summary>
        void InitLazyReaders()
        {
        }

        /// <summary>
        /// Writes only the held link, since fromdn and todn were already written when they were
        /// set. Guard trace: an outer call finds the flag false, sets it true and saves. A nested
        /// call during that save finds it true and does nothing, and its finally puts back true.
        /// The outer finally then puts back false. Restoring the value that was read, instead of
        /// writing false, keeps the flag set until the outermost call ends.
        /// </summary>
        internal override void save()
        {
            bool in_recusion = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    _fkidoutboundrule.SaveNoReset(_fkidoutboundrule__saver);
                }
            }
            finally
            {
                update_recursion_protect = in_recusion;
            }
        }
        /// <summary>
        /// Uses the same guard pattern as save() but with its own flag, so a save in progress does
        /// not block a reset. disposeAll defaults to false and is passed unchanged to the holder's
        /// Reset.
        /// </summary>
        internal override void reset(bool disposeAll = false)
        {
            bool in_recusion = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    _fkidoutboundrule.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = in_recusion;
            }
      }

      /// <summary>
      /// The cast on null selects the ParamListHolder constructor, because a bare null would be
      /// ambiguous with the handle constructor. The native constructor gets a null holder. The
      /// object initializer then sets the owner only in the LazyEx holder, to be written by a later
      /// save().
      /// </summary>
      internal static Wdnrange2rule CreateNew(Woutboundrule owner)
      {
            return new Wdnrange2rule((ParamListHolder)null) { fkidoutboundrule = owner };
      }

      /// <summary>
      /// To and From are the public face of todn and fromdn, so every access is a native call with
      /// no caching.
      /// </summary>
      public string To { get { return todn; } set { todn = value; } }


      public string From { get { return fromdn; } set { fromdn = value; } }
    }


}
