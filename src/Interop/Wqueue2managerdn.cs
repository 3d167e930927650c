/*
 * Wraps one native record that links a call queue to the extension that manages it, and exposes it
 * as a QueueManager. The static constructor gives this type's native entry points to the generic
 * WbaseT base, which supplies the shared construct, load, save, delete and list logic. The two
 * linked objects are read lazily: initor methods call the native getters on first read. They are
 * written back through saver methods that save() passes to the lazy wrappers. Static lookups
 * return every link that points at a given extension or queue.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    using _Wqueue2managerdnSafeHandle = Wqueue2managerdn.Wqueue2managerdnSafeHandle;
    using _WdnSafeHandle = Wdn.WdnSafeHandle;
    using _WqueueSafeHandle = Wqueue.WqueueSafeHandle;
    
    
    internal class Wqueue2managerdn : WbaseT<Wqueue2managerdn>, QueueManager
    {
        /// <summary>
        /// Typed handle for the native link object, so that native functions declared to return it
        /// give back an instance of this class. The constructors are private, which leaves creation
        /// to the marshaller.
        /// </summary>
        internal class Wqueue2managerdnSafeHandle : WbaseT<Wqueue2managerdn>.TWbaseSafeHandle
        {
            private Wqueue2managerdnSafeHandle() : base() { }

            private Wqueue2managerdnSafeHandle(IntPtr ptr) : base(ptr) { }
        }

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern
        Wqueue2managerdnSafeHandle construct_Wqueue2managerdn(ParamListHolder original_data); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern
        Wqueue2managerdnSafeHandle construct_Wqueue2managerdn_by_ID(int ID);

        /// <summary>
        /// Returns the address of a native array of object pointers and reports its length in sz;
        /// ReleaseArray_Wqueue2managerdn takes such an address back.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        IntPtr get_Wqueue2managerdn_all(out int sz); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        void ReleaseArray_Wqueue2managerdn(IntPtr add); 

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        void destruct_Wqueue2managerdn(IntPtr obj); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        int get_Wqueue2managerdn_ID(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        bool save_batch_Wqueue2managerdn(WbaseSafeHandle obj, WbaseSafeHandle updateList); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        bool delete_batch_Wqueue2managerdn(WbaseSafeHandle obj, WbaseSafeHandle updateList); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        bool refresh_Wqueue2managerdn(WbaseSafeHandle obj); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        bool reload_Wqueue2managerdn(WbaseSafeHandle obj, int id); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        bool reload_batch_Wqueue2managerdn(ParamListHolder.TParamListSafeHandle updateResult); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        int get_id_from_batch_Wqueue2managerdn(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        bool reload_Wqueue2managerdn_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult); 
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        _WdnSafeHandle get_Wqueue2managerdn_fkiddn(WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        void set_Wqueue2managerdn_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);
        
        /// <summary>
        /// Looks up links by the numeric ID of an extension; the array and its length come back the
        /// same way as in get_Wqueue2managerdn_all.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        IntPtr get_Wqueue2managerdn_by_fkiddn(int ID, out int sz);
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        _WqueueSafeHandle get_Wqueue2managerdn_fkidqueue(WbaseSafeHandle obj);
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        void set_Wqueue2managerdn_fkidqueue(WbaseSafeHandle obj, WbaseSafeHandle data);
        
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
        private static extern 
        IntPtr get_Wqueue2managerdn_by_fkidqueue(int ID, out int sz);
        
        
        /// <summary>
        /// Linked extension, loaded by _fkiddn__initor on first read and written back by
        /// _fkiddn__saver during save().
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;
        
        internal LazyEx<Wqueue> _fkidqueue;
        
        /// <summary>
        /// Runs before the first instance of this class is created or any of its static members is
        /// used, so the base delegate slots point at this type's native functions before any shared
        /// logic calls them.
        /// </summary>
        static Wqueue2managerdn()
        {
            _construct = construct_Wqueue2managerdn;
            _construct_by_ID = construct_Wqueue2managerdn_by_ID;
            _get_all = get_Wqueue2managerdn_all;
            _release_ptr_array = ReleaseArray_Wqueue2managerdn;
            _destruct = destruct_Wqueue2managerdn;
            _get_ID = get_Wqueue2managerdn_ID;
            _save_batch = save_batch_Wqueue2managerdn;
            _delete_batch = delete_batch_Wqueue2managerdn;
            _refresh = refresh_Wqueue2managerdn;
            _reload = reload_Wqueue2managerdn;
            _get_id_from_batch = get_id_from_batch_Wqueue2managerdn;
            _reload_from_batch = reload_Wqueue2managerdn_from_batch;
            _reload_batch = reload_batch_Wqueue2managerdn;
        }
        
        public Wqueue2managerdn() : base()
        {
            this.InitLazyReaders();
        }
        
        internal Wqueue2managerdn(Wqueue2managerdnSafeHandle nativeObjPtr) : 
                base(nativeObjPtr)
        {
            this.InitLazyReaders();
        }
        
        /// <summary>
        /// Builds a native object from the given parameter list and then wraps it through the
        /// safe-handle constructor. CreateNew passes null here.
        /// </summary>
        internal Wqueue2managerdn(ParamListHolder original_data)
                : this(construct_Wqueue2managerdn(original_data))
        {
        }
        
        internal Wdn fkiddn
        {
            get
            {
                // The initor is handed over on each read, and getValue uses it to load the value
                // when none is held yet.
                return this._fkiddn.getValue(this._fkiddn__initor);
            }
            set
            {
                this._fkiddn.Value = value;
            }
        }
        
        internal static Wqueue2managerdn[] get_by_fkiddn(Wdn data)
        {
            return WbaseT<Wqueue2managerdn>.CreateFromIntPtrArray(delegate(out int sz)
                        {
                            // A null extension is sent as ID 0 instead of causing an exception.
                            return get_Wqueue2managerdn_by_fkiddn(data?.ID ?? 0, out sz);
                        });
        }
        
        internal Wqueue fkidqueue
        {
            get
            {
                return this._fkidqueue.getValue(this._fkidqueue__initor);
            }
            set
            {
                this._fkidqueue.Value = value;
            }
        }
        
        internal static Wqueue2managerdn[] get_by_fkidqueue(Wqueue data)
        {
            return WbaseT<Wqueue2managerdn>.CreateFromIntPtrArray(delegate(out int sz)
                        {
                            return get_Wqueue2managerdn_by_fkidqueue(data?.ID ?? 0, out sz);
                        });
        }
        
        /// <summary>
        /// When the native getter returns an invalid handle, remove_active is called and the method
        /// returns null instead of a wrapper over that handle.
        /// </summary>
        private Wdn _fkiddn__initor()
        {
            _WdnSafeHandle result = get_Wqueue2managerdn_fkiddn(this.Ptr);
            if (result.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
            }
            if (result.IsInvalid)
            {
                return null;
            }
            else
            {
                return new Wdn(result);
            }
        }
        
        private void _fkiddn__saver(Wdn value)
        {
            // A null extension is sent as Wbase.InvalidHandleValue, because the native setter
            // always expects a handle.
            set_Wqueue2managerdn_fkiddn(this.Ptr, ((value == null) ? Wbase.InvalidHandleValue : value.Ptr));
        }
        
        private Wqueue _fkidqueue__initor()
        {
            _WqueueSafeHandle result = get_Wqueue2managerdn_fkidqueue(this.Ptr);
            if (result.IsInvalid)
            {
                Wbase.WbaseSafeHandle.remove_active();
            }
            if (result.IsInvalid)
            {
                return null;
            }
            else
            {
                return new Wqueue(result);
            }
        }
        
        private void _fkidqueue__saver(Wqueue value)
        {
            set_Wqueue2managerdn_fkidqueue(this.Ptr, ((value == null) ? Wbase.InvalidHandleValue : value.Ptr));
        }
        
        private void InitLazyReaders()
        {
        }
        
        /// <summary>
        /// The flag makes a re-entrant save() that arrives while the links are being written do
        /// nothing. The finally block restores the earlier flag value even when a saver throws.
        /// </summary>
        internal override void save()
        {
            bool saved_urp = this.update_recursion_protect;
            try
            {
                if (!this.update_recursion_protect)
                {
                    this.update_recursion_protect = true;
                    // The queue link is written before the extension link.
                    this._fkidqueue.SaveNoReset(this._fkidqueue__saver);
                    this._fkiddn.SaveNoReset(this._fkiddn__saver);
                }
            }
            finally
            {
                this.update_recursion_protect = saved_urp;
            }
        }
        
        /// <summary>
        /// Same guard as save(); disposeAll is passed unchanged to both lazy wrappers.
        /// </summary>
        internal override void reset(bool disposeAll=false)
        {
            bool saved_urp = this.reset_recursion_protect;
            try
            {
                if (!this.reset_recursion_protect)
                {
                    this.reset_recursion_protect = true;
                    this._fkidqueue.Reset(disposeAll);
                    this._fkiddn.Reset(disposeAll);
                }
            }
            finally
            {
                this.reset_recursion_protect = saved_urp;
            }
        }
        
        /// <summary>
        /// The setters only assign the lazy wrappers' values. The native set functions are called
        /// only from the saver methods, so both links reach the native object when save() runs.
        /// </summary>
        internal static Wqueue2managerdn CreateNew(Wdn dn, Wqueue q)
        {
            // The cast picks the ParamListHolder constructor over the safe-handle one, so a fresh
            // native object is built from no data.
            Wqueue2managerdn obj = new Wqueue2managerdn((ParamListHolder)null);
            obj.fkiddn = dn;
            obj.fkidqueue = q;
            return obj;
        }
        
        public Queue Queue => fkidqueue;

        /// <summary>
        /// Turns the linked Wdn into a DN entity on each read; DNRef returns the raw wrapper.
        /// </summary>
        public DN DN => Wdn.BuildEntity(fkiddn);

        public DNRef DNRef => fkiddn;
        
        public override string ToString() => $"{base.ToString()}: {Queue} - {DN}";
    }
}
