/*
 * Wraps one native assignment record in a managed object, and every read and write goes through
 * tcxpscom_native entry points. The static constructor puts those entry points into the delegate
 * slots of the generic base class, so the shared code for loading, batch saving, deleting and
 * reloading runs against this record type. The two links are held in LazyEx fields that are filled
 * from native lookups, while priority is read and written on the native object on each access.
 * save writes the pending links back, gateway first and then codec, and reset drops them; both are
 * guarded against re-entry.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
#pragma warning disable IDE1006 // Suppress naming warnings for internal Interop class

    /// <summary>
    /// Deriving from WbaseT closed over this type gives the class its own copy of the base's static
    /// delegate slots, because static fields of a generic class are separate for each closed type.
    /// </summary>
    internal class Wcodec2gateway: WbaseT<Wcodec2gateway>
    {
        /// <summary>
        /// Holds the fkidcodec link; the getter hands _fkidcodec__initor to it as the native
        /// lookup, and save hands it _fkidcodec__saver to write a pending value back.
        /// </summary>
        internal LazyEx<Wcodec> _fkidcodec;
        /// <summary>
        /// Same pattern as _fkidcodec, for the fkidgateway link, paired with _fkidgateway__initor
        /// and _fkidgateway__saver.
        /// </summary>
        internal LazyEx<Wgateway> _fkidgateway;

        // DLL imports from tcxpscom_native for native methods:
        internal class Wcodec2gatewaySafeHandle : WbaseT<Wcodec2gateway>.TWbaseSafeHandle
        {
            /// <summary>
            /// The interop marshaller builds a returned SafeHandle through its parameterless
            /// constructor, so this constructor must exist even though it is private.
            /// </summary>
            private Wcodec2gatewaySafeHandle() : base() { }  // only called from Interop libary
            private Wcodec2gatewaySafeHandle(IntPtr ptr) : base(ptr) { } // only called from Interop libary
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wcodec2gatewaySafeHandle construct_Wcodec2gateway(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wcodec2gatewaySafeHandle construct_Wcodec2gateway_by_ID(int ID);

        /// <summary>
        /// Returns a native array pointer and reports its element count through sz; that pointer is
        /// the kind of value ReleaseArray_Wcodec2gateway accepts.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec2gateway_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseArray_Wcodec2gateway(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void destruct_Wcodec2gateway(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Wcodec2gateway_ID(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool save_batch_Wcodec2gateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool delete_batch_Wcodec2gateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool refresh_Wcodec2gateway(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wcodec2gateway(Wbase.WbaseSafeHandle obj, int id);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_batch_Wcodec2gateway(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_id_from_batch_Wcodec2gateway(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool reload_Wcodec2gateway_from_batch(Wbase.WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wcodec.WcodecSafeHandle get_Wcodec2gateway_fkidcodec(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec2gateway_fkidcodec(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        /// <summary>
        /// Takes a plain ID rather than a handle; get_by_fkidcodec turns a null Wcodec into ID 0
        /// before calling it.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec2gateway_by_fkidcodec(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wgateway.WgatewaySafeHandle get_Wcodec2gateway_fkidgateway(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec2gateway_fkidgateway(Wbase.WbaseSafeHandle obj, Wbase.WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec2gateway_by_fkidgateway(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 get_Wcodec2gateway_priority(Wbase.WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern void set_Wcodec2gateway_priority(Wbase.WbaseSafeHandle obj, Int32 data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern Wcodec2gatewaySafeHandle construct_Wcodec2gateway_by_priority(Int32 search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr get_Wcodec2gateway_by_priority(Int32 search_for, out int sz);

        /// <summary>
        /// Runs once, before any use of the type, so the base class finds each native function in
        /// place before it constructs, fetches, saves or reloads.
        /// </summary>
        static Wcodec2gateway()
        {
            _construct = construct_Wcodec2gateway;
            _construct_by_ID= construct_Wcodec2gateway_by_ID;
            _get_all = get_Wcodec2gateway_all;
            _release_ptr_array = ReleaseArray_Wcodec2gateway;
            _destruct = destruct_Wcodec2gateway;
            _get_ID = get_Wcodec2gateway_ID;
            _save_batch = save_batch_Wcodec2gateway;
            _delete_batch= delete_batch_Wcodec2gateway;
            _refresh= refresh_Wcodec2gateway;
            _reload = reload_Wcodec2gateway;
            _get_id_from_batch = get_id_from_batch_Wcodec2gateway;
            _reload_from_batch = reload_Wcodec2gateway_from_batch;
            _reload_batch= reload_batch_Wcodec2gateway;
        }

        public Wcodec2gateway()
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Adopts a handle that the native side has already produced, for example from
        /// create_by_priority or the fkidcodec lookup.
        /// </summary>
        internal Wcodec2gateway(SOLLAVEX.Configuration.Interop.Wcodec2gateway.Wcodec2gatewaySafeHandle nativeObjPtr) : base(nativeObjPtr)
        {
            InitLazyReaders();
        }

        /// <summary>
        /// Builds the native object from the parameter list and then chains to the handle
        /// constructor, so InitLazyReaders runs once on this path as well.
        /// </summary>
        internal Wcodec2gateway(ParamListHolder original_data)
        : this(construct_Wcodec2gateway(original_data))
        {
        }



        // definition of reference field fkidcodec
        internal Wcodec fkidcodec
        {
            get
            { 
                // Passes the initor rather than its result, so the native lookup is given to
                // LazyEx instead of being run here.
                return _fkidcodec.getValue(_fkidcodec__initor);
            }
            set
            {
                // Stores the new link in the LazyEx holder only; nothing is sent to native code
                // until save calls SaveNoReset.
                _fkidcodec.Value = value;
            }
        }

        internal static Wcodec2gateway[] get_by_fkidcodec(Wcodec data)
        {
            // The lambda captures data, so the null check and the ID read happen when
            // CreateFromIntPtrArray invokes it, not at this line.
            var native_call = new __get_array(
                (out int sz)=> get_Wcodec2gateway_by_fkidcodec (data?.ID ?? 0 ,out sz));

            return CreateFromIntPtrArray(native_call);
        }


        // definition of reference field fkidgateway
        internal Wgateway fkidgateway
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

        internal static Wcodec2gateway[] get_by_fkidgateway(Wgateway data)
        {
            var native_call = new __get_array(
                (out int sz)=> get_Wcodec2gateway_by_fkidgateway (data?.ID ?? 0 ,out sz));

            return CreateFromIntPtrArray(native_call);
        }

        /// <summary>
        /// Not cached: each get and each set makes a native call on Ptr. save does not touch this
        /// property.
        /// </summary>
        internal Int32 priority
        {
            get
            { 
                return get_Wcodec2gateway_priority(Ptr);
            }
            set
            {
                set_Wcodec2gateway_priority(Ptr, value);
            }
        }

        // definition of search by priority
        internal static Wcodec2gateway create_by_priority(Int32 data)
        {
            // Searches natively for a single record with this priority, while get_by_priority
            // returns every match as an array.
            var wh = construct_Wcodec2gateway_by_priority(data);
            // An invalid handle means no match; remove_active is called and null is returned
            // instead of a wrapper around a dead handle.
            if (wh.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return wh.IsInvalid ? null : new Wcodec2gateway(wh);
        }

        internal static Wcodec2gateway[] get_by_priority(Int32 data)
        {
            var native_call = new __get_array(
                (out int sz) => get_Wcodec2gateway_by_priority(data, out sz));

            return CreateFromIntPtrArray(native_call);
        }

        Wcodec _fkidcodec__initor()
        {
            // Reads the linked object from the native record each time the initor is invoked.
            var wh = get_Wcodec2gateway_fkidcodec(Ptr);                    
            if (wh.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            // Returns null when the native record has no usable link, so fkidcodec can be null.
            return wh.IsInvalid ? null : new Wcodec(wh);
        }

        void _fkidcodec__saver(Wcodec value)
        {
            // A null value is sent as InvalidHandleValue, so assigning null to fkidcodec and
            // saving clears the link on the native side.
            set_Wcodec2gateway_fkidcodec(Ptr, value == null? InvalidHandleValue: value.Ptr);
        }

        Wgateway _fkidgateway__initor()
        {
            var wh = get_Wcodec2gateway_fkidgateway(Ptr);                    
            if (wh.IsInvalid)
                Wbase.WbaseSafeHandle.remove_active();
            return wh.IsInvalid ? null : new Wgateway(wh);
        }

        void _fkidgateway__saver(Wgateway value)
        {
            set_Wcodec2gateway_fkidgateway(Ptr, value == null? InvalidHandleValue: value.Ptr);
        }

        private void InitLazyReaders()
        {
        }

        internal override void save()
        {
            // Keeps the incoming flag value so the finally block restores it, even when a saver
            // throws.
            var srp = update_recursion_protect;
            try
            {
                // If a linked object's save leads back here while the flag is set, the nested call
                // does nothing, which stops an endless cycle between linked records.
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    
                    // Gateway is written before codec; SaveNoReset keeps the loaded values in the
                    // holders after writing.
                    _fkidgateway.SaveNoReset(_fkidgateway__saver);
                    _fkidcodec.SaveNoReset(_fkidcodec__saver);
                }
            }
            finally
            {
                update_recursion_protect = srp;
            }   
        }

        internal override void reset(bool disposeAll = false)
        {
            // Uses the same guard pattern as save, but with its own flag, so a reset that starts
            // during a save is not blocked.
            var srp = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    
                    // disposeAll is passed to both holders unchanged, gateway first, matching the
                    // order used in save.
                    _fkidgateway.Reset(disposeAll);
                    _fkidcodec.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = srp;
            }   
        }

    }

#pragma warning restore IDE1006 // restore naming warnings
}
