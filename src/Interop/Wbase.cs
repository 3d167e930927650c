/*
 * Supplies the base shared by every configuration wrapper: a native handle, abstract save, delete
 * and batch hooks, and two lists of related objects that go along when the owner is applied to a
 * batch. AttachOnSave and DeleteOnSave grow those lists, and apply_attached and apply_todelete
 * hand them to the batch updater. WbaseSafeHandle keeps a process-wide count of live native
 * handles, and one shared zero-valued handle stands for no object. WArrayDisposer owns an array of
 * wrappers; it disposes the ones a caller rejects and lets others be taken out of its care.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace SOLLAVEX.Configuration.Interop
{
    //Interface to all objects
    internal abstract class Wbase
    {
        internal const string dll_name = Wbase_native.dll_name;

        internal WbaseSafeHandle Ptr
        {
            get { return nativeObj; }
            set
            {
                nativeObj = value;
            }
        }

        private WbaseSafeHandle nativeObj;

        internal abstract bool save_batch(WbaseSafeHandle list);
        internal abstract bool delete_batch(WbaseSafeHandle list);
        internal abstract void save();
        internal abstract void delete();
        internal abstract void reset(bool disposeAll = false);
        internal abstract void apply_changes(PhoneSystem.WBatchUpdater update);
        internal abstract void apply_delete(PhoneSystem.WBatchUpdater update);

        /// <summary>
        /// Objects to upsert together with this one. Because it is built by Union, it stays a
        /// deferred query until apply_attached materialises it.
        /// </summary>
        protected System.Collections.Generic.IEnumerable<Wbase> attached;

        protected void apply_attached(PhoneSystem.WBatchUpdater updater)
        {
            if (attached != null)
            {
                // ToArray runs the Union chain at this point, so duplicates are removed using the
                // elements' Equals and GetHashCode overrides.
                updater.apply_changes(attached.ToArray());
            }
        }

        private void AttachOnSave(Wbase[] objects)
        {
            // The first call stores the array itself. Later calls union it with the existing list,
            // so an object attached twice is applied once.
            attached = attached?.Union(objects) ?? objects;
        }

        public void AttachOnSave(System.Collections.Generic.IEnumerable<IOMSnapshot> objects)
        {
            // Cast throws InvalidCastException for any element that is not a Wbase, and ToArray
            // makes that happen here rather than later.
            AttachOnSave(objects.Cast<Wbase>().ToArray());
        }

        public void AttachOnSave(params IOMSnapshot[] objects)
        {
            AttachOnSave(objects.Cast<Wbase>().ToArray());
        }

        protected System.Collections.Generic.IEnumerable<Wbase> todelete;

        protected void apply_todelete(PhoneSystem.WBatchUpdater updater)
        {
            if (todelete != null)
            {
                updater.apply_delete(todelete.ToArray());
            }
        }

        private void DeleteOnSave(Wbase[] objects)
        {
            // Same merge as AttachOnSave, for objects to delete in the owner's batch.
            todelete = todelete?.Union(objects.ToArray()) ?? objects.ToArray();
        }

        public void DeleteOnSave(System.Collections.Generic.IEnumerable<IOMSnapshot> objects)
        {
            DeleteOnSave(objects.Cast<Wbase>().ToArray());
        }

        public void DeleteOnSave(params IOMSnapshot[] objects)
        {
            DeleteOnSave(objects.Cast<Wbase>().ToArray());
        }

        /// <summary>
        /// Clears both lists without disposing anything in them.
        /// </summary>
        public void ResetAttached()
        {
            attached = null;
            todelete = null;
        }

        public bool HasAttached
        {
            get
            {
                // True when either list has at least one element. Calling Any runs the pending
                // Union queries.
                return (attached?.Any() == true) || (todelete?.Any() == true);
            }
        }

        internal abstract class WbaseSafeHandle : SafeHandle
        {
            /// <summary>
            /// Process-wide count of live native handles. It changes only through Interlocked, so
            /// handles released on different threads do not lose updates.
            /// </summary>
            internal static long activeHandles_;
            internal static long ActiveHandles
            {
                get { return Interlocked.Read(ref activeHandles_); }
            }
            internal static void add_active()
            {
                Interlocked.Increment(ref activeHandles_);
            }
            internal static void remove_active()
            {
                Interlocked.Decrement(ref activeHandles_);
            }
            /// <summary>
            /// Starts with a zero handle and ownsHandle true, so ReleaseHandle runs on dispose only
            /// after a non-zero handle has been set.
            /// </summary>
            protected WbaseSafeHandle() : base(System.IntPtr.Zero, true) { }
            public override bool IsInvalid
            {
                get { return handle == IntPtr.Zero; }
            }
        }

        /// <summary>
        /// Derives from WbaseSafeHandle directly, so it never touches the active count. Its handle
        /// stays zero, so it is never released.
        /// </summary>
        private class WbaseInvalidHandle : WbaseSafeHandle
        {
            public WbaseInvalidHandle() : base() { }
            protected override bool ReleaseHandle() { return false; }
        }

        /// <summary>
        /// One shared instance passed to native setters to mean no object; native code receives a
        /// null pointer.
        /// </summary>
        internal static WbaseSafeHandle InvalidHandleValue = new WbaseInvalidHandle();

        internal static IEnumerable<U> Take<T, U>(params int[] ids) where T : WbaseT<T>, new()
        {
            // Deferred: each enumeration loads every ID again and creates new wrappers. IDs with
            // no record are dropped.
            return ids.Select(x => WbaseT<T>.create_by_ID(x)).Cast<U>().Where(x => x != null);
        }

        internal static IEnumerable<U> TakeAll<T, U>() where T : WbaseT<T>, new()
        {
            // All runs when TakeAll is called; only the cast and the null filter are deferred.
            return WbaseT<T>.All.Cast<U>().Where(x => x != null);
        }
    }

    internal class WArrayDisposer<T> : IArrayDisposer<T> where T : IDisposable
    {
        /// <summary>
        /// Compares by identity, so the Except below does not rely on the elements' overridden
        /// Equals.
        /// </summary>
        private class RefComparer<U> : IEqualityComparer<U>
        {
            public bool Equals(U x, U y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(U obj)
            {
                return (obj as object)?.GetHashCode() ?? 0;
            }
        }
        private T[] _arr;
        /// <summary>
        /// Items the filter rejects are disposed at once; kept items stay in their original order.
        /// </summary>
        public WArrayDisposer(T[] arr, Func<T, bool> filter)
        {
            List<T> l = new List<T>();
            foreach (var item in arr)
            {
                if (filter(item))
                {
                    l.Add(item);
                }
                else
                {
                    item.Dispose();
                }
            }
            _arr = l.ToArray();
        }

        public WArrayDisposer(T[] arr)
        {
            this._arr = arr;
        }

        /// <summary>
        /// Disposes every item still held. Items removed by ExcludeFromDispose or Extract are not
        /// touched.
        /// </summary>
        public void Dispose()
        {
            foreach (var item in _arr)
            {
                item.Dispose();
            }
        }

        public T[] Value
        {
            get
            {
                return _arr;
            }
        }

        public static WArrayDisposer<T> create(T[] arr)
        {
            return new WArrayDisposer<T>(arr);
        }

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<T>)_arr).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _arr.GetEnumerator();
        }

        public T this[int idx]
        {
            get
            {
                return _arr[idx];
            }
        }

        public int Length
        {
            get
            {
                return _arr.Length;
            }
        }

        public void ExcludeFromDispose(T t)
        {
            if (t != null)
            {
                IEnumerable<T> elements = new T[] { t };
                ExcludeFromDispose(elements);
            }
        }

        public void ExcludeFromDispose(IEnumerable<T> objs)
        {
            // Except also collapses repeated references, so the held array keeps one entry per
            // object.
            _arr = _arr.Except(objs, new RefComparer<T>()).ToArray();
        }

        /// <summary>
        /// Changes this instance in place and returns it. Rejected items are disposed, as in the
        /// filtering constructor.
        /// </summary>
        public IArrayDisposer<T> Extract(Func<T, bool> filter)
        {

            List<T> l = new List<T>();
            foreach (var item in _arr)
            {
                if (filter(item))
                {
                    l.Add(item);
                }
                else
                {
                    item.Dispose();
                }

            }
            _arr = l.ToArray();
            return this;
        }

    }

    internal static class ParamListHolderHelpers
    {
        internal static WArrayDisposer<T> getDisposer<T>(this T[] arr) where T : WbaseT<T>, new()
        {
            return new WArrayDisposer<T>(arr);
        }
    }

}
