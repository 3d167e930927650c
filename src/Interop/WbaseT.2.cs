/*
 * Generic base for managed wrappers of native objects, where each concrete type T supplies its
 * native entry points through the static delegate fields and verify forces T's initialisation
 * before static use. Native pointers are wrapped in safe handles that count active objects and
 * call the destruct delegate on release. Objects are built from an ID, from a native pointer
 * array, or by cloning, and the ID is read from the native side once and cached. Saving goes
 * through a batch updater that upserts the object, then applies pending deletions and attached
 * objects, with virtual hooks around batch upserts and deletes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration.Interop;
using SOLLAVEX.Profile.Interop;

namespace SOLLAVEX.Configuration.Interop
{
    internal class WbaseT<T> : Wbase, IOMSnapshot
        where T : WbaseT<T>, new()
    {
        /// <summary>
        /// The protected constructor always counts the handle as active, and the pointer
        /// constructor does so only for a non-zero pointer; ReleaseHandle uncounts it and frees the
        /// native object through _destruct.
        /// </summary>
        internal class TWbaseSafeHandle : WbaseSafeHandle
        {
            protected TWbaseSafeHandle()
            {
                WbaseSafeHandle.add_active();
            }
            public TWbaseSafeHandle(IntPtr ptr)
            {
                if (ptr != IntPtr.Zero)
                    add_active();
                SetHandle(ptr);
            }

            protected override bool ReleaseHandle()
            {
                WbaseSafeHandle.remove_active();
                _destruct(handle);
                return true;
            }            
        }
        /// <summary>
        /// Null until assigned; static members call verify, which creates a T when _construct is
        /// still null.
        /// </summary>
        internal static __construct _construct = null;
        internal static __construct_by_ID _construct_by_ID = null;
        internal static __get_array _get_all = null;
        internal static __release_ptr_array _release_ptr_array = null;
        internal static __destruct _destruct = null;
        internal static __save_batch _save_batch = null;
        internal static __delete_batch _delete_batch = null;
        internal static __refresh _refresh = null;

        internal static __reload _reload = null;
        internal static __reload_batch _reload_batch = null;
        internal static __get_id_from_batch _get_id_from_batch = null;
        internal static __reload_from_batch _reload_from_batch = null;
        internal static __get_ID _get_ID = null;

        /// <summary>
        /// Turns each raw pointer from a native array into a handle; it defaults to
        /// TWbaseSafeHandle and can be reassigned.
        /// </summary>
        internal static __concrete_safe_handle _concrete_safe_handle = default_safe_handle;

        /// <summary>
        /// Set only by clone, when the copy was loaded from an existing ID.
        /// </summary>
        protected bool cloned;
        internal bool reset_recursion_protect;
        internal bool update_recursion_protect;

        private static void verify()
        {
            if (_construct == null)
                // has not been formally initialised (static initialisation not executed) - compiler didn't notice that _construct is assigned normally
                new T();
        }

        internal virtual System.Collections.Generic.Dictionary<String,string> GetAllStringValues()
        {
            return ParamListHolder.GetAllStringValuesUpdateWrapper(Ptr);
        }

        internal static bool reload_batch(ParamListHolder.TParamListSafeHandle batchResult)
        {
            verify();
            return true;
        }

        internal static int get_id_from_batch(ParamListHolder.TParamListSafeHandle batchResult)
        {
            verify();
            return _get_id_from_batch(batchResult);
        }

        /// <summary>
        /// Resets state, takes the ID from the batch result only when none is known yet, then
        /// replaces Ptr with a fresh handle for that ID; an invalid handle clears the cached ID and
        /// returns false.
        /// </summary>
        internal bool reload_from_batch(ParamListHolder.TParamListSafeHandle res)
        {
            reset();
            if (ID == 0)
            {
                myID = get_id_from_batch(res);
            }
            Ptr = _construct_by_ID(myID);
            if (Ptr.IsInvalid)
            {
                myID = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// An object without an ID gets a new native object built with no parameter list. Otherwise
        /// a second handle is loaded by ID and the copy is marked cloned, and if the ID no longer
        /// loads, the active count is decremented and null is returned.
        /// </summary>
        internal T clone()
        {
            if(ID == 0)
            {
                T t = new T();
                t.Ptr = _construct(null);
                return t;
            }

            var ptr = _construct_by_ID(ID);
            if(ptr.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
                return null;
            }
            T ret = new T();
            ret.Ptr = ptr;
            ret.cloned = true;
            return ret;
        }

        #region IOMSnapshot Members

        public IOMSnapshot Clone()
        {
            return clone();
        }

        #endregion

        #region IEquatable Members

        /// <summary>
        /// The hash is the ID, which may query the native side on first use.
        /// </summary>
        public override int GetHashCode()
        {
            return ID;
        }

        public override bool Equals(object a)
        {
            return Utility.HashEquals(this, a as WbaseT<T>);
        }

        public override string ToString()
        {
            return $"{GetType().Name}.{ID}";
        }

        #endregion
        internal WbaseT() { }
        internal WbaseT(WbaseSafeHandle nativeObj)
            : this()
        {
            Ptr = nativeObj;
        }
        internal static T[] All
        {
            get
            {
                verify();
                return CreateFromIntPtrArray(_get_all);
            }
        }
        private static WbaseSafeHandle default_safe_handle(IntPtr native) { return new TWbaseSafeHandle(native); }
        internal delegate WbaseSafeHandle __concrete_safe_handle(IntPtr native);

        /// <summary>
        /// getArr returns a native array of pointers and its length, and a zero pointer yields an
        /// empty array. Each slot is pointer-sized, so with size 3 in a 64-bit process the reads
        /// are at offsets 0, 8 and 16. The element pointers become handles held by the new objects,
        /// while the array block itself is handed back through _release_ptr_array.
        /// </summary>
        internal static T[] CreateFromIntPtrArray(__get_array getArr)
        {
            verify();
            int size;
            IntPtr ptr = getArr(out size);
            if (ptr == IntPtr.Zero)
            {
                return Array.Empty<T>();
            }
            T[] arr = new T[size];
            int offset = 0;
            int step = Marshal.SizeOf(ptr);
            for (int i = 0; i < size; ++i)
            {
                IntPtr native = System.Runtime.InteropServices.Marshal.ReadIntPtr(ptr, offset);
                arr[i] = new T { Ptr = _concrete_safe_handle(native) };
                offset += step;
            }
            _release_ptr_array(ptr);
            return arr;
        }
        internal static T[] CreateFromIntPtrArray(__get_array getArr,Action<T> init)
        {
            var ret = CreateFromIntPtrArray(getArr);
            if (init != null)
            {
                foreach (var v in ret)
                {
                    init(v);
                }
            }
            return ret;
        }
        private int myID = 0;
        /// <summary>
        /// Zero means not yet fetched, so the native ID is read on first access and cached; a
        /// native result of zero is queried again on every access.
        /// </summary>
        public int ID {
            get {
                if (myID != 0)
                    return myID;
                return myID = _get_ID(Ptr);
            }
        }
        /// <summary>
        /// Returns null when no object with that ID can be loaded, decrementing the active count
        /// first.
        /// </summary>
        internal static T create_by_ID(int data)
        {
            verify();
            WbaseSafeHandle ptr = _construct_by_ID(data);
            if (ptr.IsInvalid == false)
            {
                return new T { Ptr = ptr };
            }
            else
            {
                WbaseSafeHandle.remove_active();
                return null;
            }
        }
        /// <summary>
        /// Calls reset(true) before the handle is disposed; finalisation is suppressed even when
        /// there was no valid handle.
        /// </summary>
        public virtual void Dispose()
        {
            if (Ptr != null && !Ptr.IsInvalid)
            {
                reset(true);
                Ptr.Dispose();
            }
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Clears the current value, calls delete on every element of the original list loaded
        /// through initor, then saves the emptied property.
        /// </summary>
        internal void deletelist<U>(LazyEx<U[]> arr, LazyEx<U[]>.Saver saver, LazyEx<U[]>.Initializer initor) where U : WbaseT<U>, new()
        {
            arr.Value = null;
            foreach (U u in arr.getOriginal(initor))
            {
                u.delete();
            }
            arr.Save(saver);
        }

        #region Save related
        /// <summary>
        /// Empty hooks that derived types override to act around their batch upsert or delete.
        /// </summary>
        internal virtual void before_batch_upsert(PhoneSystem.WBatchUpdater update)
        {            
        }
        internal virtual void after_batch_upsert(PhoneSystem.WBatchUpdater wBatchUpdater)
        {            
        }
        internal virtual void before_batch_delete(PhoneSystem.WBatchUpdater wBatchUpdater)
        {            
        }
        internal virtual void after_batch_delete(PhoneSystem.WBatchUpdater update)
        {
        }
        // virtual functions list

        internal override void save()
        {
        }

        internal override void delete()
        {
        }

        internal override void reset(bool disposeAll = false)
        {
        }

        // virtual basic functions
        internal override void apply_changes(PhoneSystem.WBatchUpdater update)
        {
            // This object is queued for upsert first, then its pending deletions, then its
            // attached objects.
            update.Upsert<T>(this);
            apply_todelete(update);
            apply_attached(update);
        }

        internal override void apply_delete(PhoneSystem.WBatchUpdater update)
        {
            update.Delete<T>(this);
        }
        internal override bool save_batch(WbaseSafeHandle list)
        {
            return _save_batch(Ptr, list);
        }
        internal override bool delete_batch(WbaseSafeHandle list)
        {
            return _delete_batch(Ptr, list);
        }
        /// <summary>
        /// Clears the cached ID and resets state, so ID is read again from the native object after
        /// it refreshes.
        /// </summary>
        internal bool refresh()
        {
            myID = 0;
            reset();
            return _refresh(Ptr);
        }
        /// <summary>
        /// Same as refresh, but the native object is reloaded with the given id.
        /// </summary>
        internal bool reload(int id)
        {
            myID = 0;
            reset();
            return _reload(Ptr, id);
        }
        #endregion

        #region declarations
        internal delegate WbaseSafeHandle __construct(ParamListHolder plh);
        internal delegate WbaseSafeHandle __construct_by_ID(int ID);
        internal delegate IntPtr __get_array(out int sz);
        internal delegate void __release_ptr_array(IntPtr arr);



        internal delegate bool __delete_batch(WbaseSafeHandle obj, WbaseSafeHandle list);
        internal delegate void __destruct(IntPtr obj);
        internal delegate int __get_ID(WbaseSafeHandle obj);
        internal delegate bool __reload(WbaseSafeHandle obj, int id);
        internal delegate bool __refresh(WbaseSafeHandle obj);
        internal delegate bool __save_batch(WbaseSafeHandle obj, WbaseSafeHandle list);
        internal delegate bool __reload_batch(ParamListHolder.TParamListSafeHandle updateResult);
        internal delegate int __get_id_from_batch(ParamListHolder.TParamListSafeHandle updateResult);
        internal delegate bool __reload_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        #endregion

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the branch runs when the value changed, or
        /// when it was created and is non-empty. It then restores the original list, saves it
        /// without resetting the property, and returns the first element of the current value, or
        /// null if that value is empty; outside the branch it returns null.
        /// </summary>
        public Wbase PrepareEntityForSave<U>(LazyEx<U[]> prop, LazyEx<U[]>.Initializer prop__initor, LazyEx<U[]>.Saver prop__saver)
            where U : Wbase
        {
            if (prop.IsValueChanged || prop.IsValueCreated && prop.getValue(prop__initor).Length != 0)
            {
                U obj = prop.getValue(prop__initor).Length != 0 ? prop.getValue(prop__initor)[0] : null;
                prop.Value = prop.getOriginal(prop__initor);
                prop.SaveNoReset(prop__saver);
                return obj;
            }
            return null;
        }
    }
}
