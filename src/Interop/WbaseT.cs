/*
 * Implements the shared machinery for each wrapper type T over the native library. Static delegate
 * fields, one set per closed generic type, are filled by T's static constructor, and verify forces
 * that constructor to run before static loaders use them. Loaders build wrappers from a single
 * handle or from a native pointer array. Instance methods cache the record's ID, reload or clone
 * the native object, and feed the object, its pending deletes and its attachments into a batch
 * updater. Native handles count themselves in the shared active counter and call T's destruct
 * entry point when released.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal class WbaseT<T> : Wbase, IOMSnapshot, IDisposable where T : WbaseT<T>, new()
    {
        internal delegate void __release_ptr_array(IntPtr arr);
        internal delegate WbaseSafeHandle __construct(ParamListHolder plh);
        internal delegate WbaseSafeHandle __construct_by_ID(int ID);
        internal delegate bool __save_batch(WbaseSafeHandle obj, WbaseSafeHandle list);
        internal delegate bool __delete_batch(WbaseSafeHandle obj, WbaseSafeHandle list);
        internal delegate nint __get_array(out int sz);
        internal delegate bool __refresh(WbaseSafeHandle obj);
        internal delegate bool __reload(WbaseSafeHandle obj, int id);
        internal delegate bool __reload_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);
        internal delegate bool __reload_batch(ParamListHolder.TParamListSafeHandle updateResult);
        internal delegate int __get_id_from_batch(ParamListHolder.TParamListSafeHandle updateResult);
        internal delegate void __destruct(IntPtr obj);
        internal delegate int __get_ID(WbaseSafeHandle obj);

        private static void verify()
        {
            // Constructing a T runs T's static constructor, which assigns _construct and the other
            // slots; the instance itself is discarded.
            if (_construct == null) { new T(); }
        }

        static WbaseT()
        {
            // Array entries get a plain TWbaseSafeHandle unless a subclass replaces this factory.
            _concrete_safe_handle = default_safe_handle;
        }

        internal WbaseT() : base() { }
        internal WbaseT(WbaseSafeHandle nativeObj) : this() { this.Ptr = nativeObj; }

        internal static T[] All
        {
            get
            {
                verify();
                return CreateFromIntPtrArray(_get_all);
            }
        }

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

        internal delegate WbaseSafeHandle __concrete_safe_handle(IntPtr native);

        private static WbaseSafeHandle default_safe_handle(IntPtr native)
        {
            return new TWbaseSafeHandle(native);
        }

        internal static __concrete_safe_handle _concrete_safe_handle = null;
        internal class TWbaseSafeHandle : WbaseSafeHandle
        {
            /// <summary>
            /// The marshaller uses this constructor for handles returned from native calls. It
            /// counts the handle before the pointer is known, so a caller that receives a zero
            /// pointer has to take the count back with remove_active.
            /// </summary>
            protected TWbaseSafeHandle() : base()
            {
                add_active();
            }

            /// <summary>
            /// Counts only non-zero pointers, so wrapping a null entry leaves the counter
            /// unchanged.
            /// </summary>
            public TWbaseSafeHandle(IntPtr ptr) : base()
            {
                if (ptr != IntPtr.Zero)
                {
                    add_active();
                }
                SetHandle(ptr);
            }

            /// <summary>
            /// SafeHandle calls this only for a valid handle. It lowers the counter and passes the
            /// pointer to T's destruct delegate.
            /// </summary>
            override protected bool ReleaseHandle()
            {
                remove_active();
                _destruct(handle);
                return true;
            }
        }
        //This one should be internally used only
        internal static T[] CreateFromIntPtrArray(__get_array getArr)
        {
            verify();
            int size;
            IntPtr pntr = getArr(out size);
            // A null array means there is nothing to return, and then nothing to release.
            if (pntr == IntPtr.Zero) { return Array.Empty<T>(); }
            var results = new T[size];
            int offset = 0;
            // Entries are pointer-sized. For example, with three entries in a 64-bit process they
            // are read at offsets 0, 8 and 16.
            var offsetSize = Marshal.SizeOf<IntPtr>();
            for (var loop = 0; loop < size; ++loop)
            {
                var ptr = Marshal.ReadIntPtr(pntr, offset);
                // The handle comes from _concrete_safe_handle, not from the marshaller, so only
                // non-zero entries are counted.
                results[loop] = new T() { Ptr = _concrete_safe_handle(ptr) };
                offset += offsetSize;
            }

            // Frees only the array. Each element's native object is destroyed later, when its
            // wrapper's handle is released.
            _release_ptr_array(pntr);
            return results;
        }

        //This one should be internally used only
        internal static T[] CreateFromIntPtrArray(__get_array getArr, Action<T> init)
        {
            // init runs on every wrapper after the native array has been released; a null init
            // skips this step.
            var results = CreateFromIntPtrArray(getArr);
            if (init != null)
            {
                foreach (var item in results)
                {
                    init(item);
                }
            }
            return results;
        }

        /// <summary>
        /// Cached ID where zero means not fetched yet, so a record whose native ID is 0 is queried
        /// again on every read.
        /// </summary>
        private int myID = 0;

        protected bool cloned;

        public int ID
        {
            get
            {
                if (myID != 0) { return myID; }
                return myID = _get_ID(Ptr);
            }
        }

        internal static T create_by_ID(int data)
        {
            verify();
            var ptr = _construct_by_ID(data);
            if (ptr.IsInvalid)
            {
                // Balances the count added by the marshalled handle's constructor, since an
                // invalid handle is never released.
                WbaseSafeHandle.remove_active();
                return null;
            }
            return new T() { Ptr = ptr };
        }

        public virtual void Dispose()
        {
            if (Ptr != null && !Ptr.IsInvalid)
            {
                // reset(true) lets subclasses clear cached related objects before the native
                // handle is disposed. A null or already invalid handle skips both steps.
                reset(true);
                Ptr.Dispose();
            }
            GC.SuppressFinalize(this);
        }

        internal void deletelist<U>(LazyEx<U[]> arr, LazyEx<U[]>.Saver saver, LazyEx<U[]>.Initializer initor) where U : WbaseT<U>, new()
        {
            // The value is cleared before the original elements are deleted, and Save then writes
            // that cleared value through the saver.
            arr.Value = null;
            foreach (var item in arr.getOriginal(initor))
            {
                item.delete();
            }
            arr.Save(saver);
        }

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

        internal override void save()
        {

        }
        internal override void delete()
        {

        }

        internal override void reset(bool disposeAll = false)
        {

        }

        internal override void apply_changes(PhoneSystem.WBatchUpdater update)
        {
            if (!update.Enter(this))
                return;
            before_batch_upsert(update);
            // Queues the owner first, then its pending deletes, then its attachments.
            update.Upsert(this);
            apply_todelete(update);
            apply_attached(update);
            after_batch_upsert(update);
        }

        internal override void apply_delete(PhoneSystem.WBatchUpdater update)
        {
            if (!update.Enter(this))
                return;
            before_batch_delete(update);
            update.Delete(this);
            after_batch_delete(update);
        }
        internal override bool save_batch(WbaseSafeHandle list)
        {
            return _save_batch(Ptr, list);
        }

        internal override bool delete_batch(WbaseSafeHandle list)
        {
            return _delete_batch(Ptr, list);
        }

        internal bool refresh()
        {
            // Both refresh and reload clear the cached ID and reset cached related objects first,
            // so later reads see the reloaded native state.
            myID = 0;
            reset();
            return _refresh(Ptr);
        }

        internal bool reload(int id)
        {
            myID = 0;
            reset();
            return _reload(Ptr, id);
        }

        internal virtual Dictionary<String, String> GetAllStringValues()
        {
            return ParamListHolder.GetAllStringValuesUpdateWrapper(Ptr);
        }

        internal static bool reload_batch(ParamListHolder.TParamListSafeHandle batchResult)
        {
            verify();
            // Only makes sure the type is wired up and then reports success; no native call is
            // made here.
            return true;
        }

        internal static int get_id_from_batch(ParamListHolder.TParamListSafeHandle batchResult)
        {
            verify();
            return _get_id_from_batch(batchResult);
        }

        internal bool reload_from_batch(ParamListHolder.TParamListSafeHandle res)
        {
            reset();
            // Reading ID queries native code when nothing is cached; only a zero result falls back
            // to the ID the batch assigned.
            if (ID == 0)
            {
                myID = get_id_from_batch(res);
            }
            // Rebinds the object to a newly loaded native record. When none exists for that ID,
            // the cached ID is cleared and false is returned.
            Ptr = _construct_by_ID(myID);
            if (Ptr.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
                myID = 0;
                return false;
            }
            return true;
        }

        internal T clone()
        {
            // An object with ID 0 has no stored record, so its clone is a new empty native object
            // and is not marked cloned. Otherwise the record is loaded again by ID into a separate
            // handle, and null is returned if the record no longer exists.
            if (ID == 0)//not in sollavex
            {
                var newclone = new T();
                newclone.Ptr = _construct(null);
                return newclone;
            }
            var handler = _construct_by_ID(ID);
            if (handler.IsInvalid)
            {
                WbaseSafeHandle.remove_active();
                return null;
            }
            var res = new T();
            res.Ptr = handler;
            res.cloned = true;
            return res;
        }
        public IOMSnapshot Clone()
        {
            return (IOMSnapshot)clone();
        }

        public override int GetHashCode()
        {
            // Objects with the same ID hash alike, and every object with ID 0 shares one hash.
            return ID;
        }

        public override bool Equals(Object a)
        {
            return Utility.HashEquals(this, a as WbaseT<T>);
        }

        public override string ToString()
        {
            // For example, a Waudiofeedcontent with ID 42 prints as Waudiofeedcontent.42.
            return $"{GetType().Name}.{ID}";
        }

        public Wbase PrepareEntityForSave<U>(LazyEx<U[]> prop, LazyEx<U[]>.Initializer prop__initor, LazyEx<U[]>.Saver prop__saver) where U : Wbase
        {
            // Acts when the list was changed, or when it was loaded and holds at least one
            // element. The first current element is kept, the list is set back to its original
            // contents and written through the saver, and the kept element is returned; otherwise
            // the method returns null.
            if (prop.IsValueChanged || (prop.IsValueCreated && prop.getValue(prop__initor).Any()))
            {
                var first = prop.getValue(prop__initor).FirstOrDefault();
                prop.Value = prop.getOriginal(prop__initor);
                prop.SaveNoReset(prop__saver);
                return first;
            }

            return null;
        }

        /// <summary>
        /// Set while a subclass's reset or save runs, so a cycle between linked objects returns
        /// instead of recursing.
        /// </summary>
        internal bool reset_recursion_protect;

        internal bool update_recursion_protect;
    }
}
