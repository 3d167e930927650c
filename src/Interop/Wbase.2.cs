/*
 * Base class for managed wrappers around native records: each instance holds a SafeHandle, and a
 * process-wide counter tracks live handles. Wrappers can collect other wrappers to save or delete
 * along with them; apply_attached and apply_todelete pass these to a batch updater, and
 * ResetAttached drops both lists.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace SOLLAVEX.Configuration.Interop
{
internal abstract class Wbase
{
    internal abstract class WbaseSafeHandle : SafeHandle
    {
        /// <summary>
        /// Shared by every handle type and changed only through Interlocked, so counts stay
        /// consistent across threads.
        /// </summary>
        internal static long activeHandles_ = 0;
        internal static long ActiveHandles { get => Interlocked.Read(ref activeHandles_); }
        internal static void add_active() { Interlocked.Increment(ref activeHandles_); }
        internal static void remove_active() { Interlocked.Decrement(ref activeHandles_); }
        protected WbaseSafeHandle() : base(IntPtr.Zero, true) { }
        /// <summary>
        /// A zero pointer means no native object; every handle starts at zero.
        /// </summary>
        public override bool IsInvalid => handle == IntPtr.Zero;
    }
    /// <summary>
    /// Zero handle used to pass "no object" to native setters; ReleaseHandle returns false because
    /// there is nothing to free.
    /// </summary>
    private class WbaseInvalidHandle : WbaseSafeHandle
    {
        public WbaseInvalidHandle() : base() { }
        protected override bool ReleaseHandle() => false;
    }
    internal static WbaseSafeHandle InvalidHandleValue = new WbaseInvalidHandle();
    private WbaseSafeHandle nativeObj;

    internal abstract void save();
    internal abstract void delete();
    internal abstract void reset(bool disposeAll = false);

    protected IEnumerable<Wbase> attached;
    protected IEnumerable<Wbase> todelete;

    internal abstract void apply_changes(PhoneSystem.WBatchUpdater update);
    internal abstract void apply_delete(PhoneSystem.WBatchUpdater update);
    internal abstract bool save_batch(WbaseSafeHandle list);
    internal abstract bool delete_batch(WbaseSafeHandle list);

    /// <summary>
    /// Looks each ID up with create_by_ID and drops nulls, so unknown IDs are skipped, while
    /// Take(1, 1, 2) can yield two wrappers for ID 1.
    /// </summary>
    internal static IEnumerable<U> Take<T, U>(params int[] ids) where T : WbaseT<T>, new()
        => ids.Select(x => WbaseT<T>.create_by_ID(x)).Cast<U>().Where(x => x != null);

    internal static IEnumerable<U> TakeAll<T, U>() where T : WbaseT<T>, new()
        => WbaseT<T>.All.Cast<U>().Where(x => x != null);

    internal WbaseSafeHandle Ptr { get => nativeObj; set => nativeObj = value; }

    protected void apply_attached(PhoneSystem.WBatchUpdater updater)
    {
        if (attached != null) updater.apply_changes(attached.ToArray());
    }
    private void AttachOnSave(Wbase[] objects)
        => attached = attached?.Union(objects) ?? objects;

    public void AttachOnSave(IEnumerable<IOMSnapshot> objects)
        => AttachOnSave(objects.Cast<Wbase>().ToArray());

    public void AttachOnSave(params IOMSnapshot[] objects)
        => AttachOnSave(objects.Cast<Wbase>().ToArray());

    protected void apply_todelete(PhoneSystem.WBatchUpdater updater)
    {
        if (todelete != null) updater.apply_delete(todelete.ToArray());
    }
    private void DeleteOnSave(Wbase[] objects)
        => todelete = todelete?.Union(objects.ToArray()) ?? objects.ToArray();

    public void DeleteOnSave(IEnumerable<IOMSnapshot> objects)
        => DeleteOnSave(objects.Cast<Wbase>().ToArray());

    public void DeleteOnSave(params IOMSnapshot[] objects)
        => DeleteOnSave(objects.Cast<Wbase>().ToArray());

    public void ResetAttached()
    {
        attached = null;
        todelete = null;
    }

    /// <summary>
    /// Null lists count as empty.
    /// </summary>
    public bool HasAttached => (attached?.Any() ?? false) || (todelete?.Any() ?? false);

    protected Wbase() { }
}
}
#pragma warning restore 1591
