/*
 * Each Wqueue mirrors one native queue record through the P/Invoke entry points declared below,
 * which the static constructor passes to inherited hook fields. Scalar settings such as name, ring
 * time and announcement flags are read from and written to the native object on every access, with
 * no cache. The linked Wdn records and the agent and manager lists sit in LazyEx caches. Each
 * cache is filled on first read by an initor method and written back by a saver method when save()
 * runs. Before a batch upsert, agent priorities may be renumbered. Public members of the
 * phone-system interfaces either map onto these fields or forward to the queue's own Wdn in
 * fkiddn.
 */
using static SOLLAVEX.Configuration.PhoneSystem;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLLAVEX.Configuration.Interop
{
#pragma warning disable CA1063 // Implement IDisposable Correctly
    /// <summary>
    /// The queue's own fields live on its native record, but the extension-level data behind DN
    /// (number, properties, routes, groups) lives on the Wdn in fkiddn. Most DN members therefore
    /// forward there, so they fail whenever fkiddn has not been set or loaded. ForwardNoAnswer
    /// returns this object, and Destination is implemented explicitly, so the no-answer route reads
    /// only the noanswer* fields.
    /// </summary>
    internal class Wqueue : WbaseT<Wqueue>, Queue, DN, Destination, INativeDN, ISnapshotBuilder<Queue, Wdn>
    {
        /// <summary>
        /// This is the typed handle that the native constructors return. Its constructors are
        /// private, but the P/Invoke marshaller can still create it when one of the construct_*
        /// functions returns it, and it then stores the returned pointer in the handle.
        /// </summary>
        internal class WqueueSafeHandle : WbaseT<Wqueue>.TWbaseSafeHandle
        {
            private WqueueSafeHandle()
            {
            }
            /// <summary>
            /// The pointer overload lets code inside the hierarchy wrap a raw native pointer that
            /// is already known, without another native call.
            /// </summary>
            private WqueueSafeHandle(IntPtr ptr) : base(ptr)
            {
            }
        } 
#pragma warning restore CA1063 // Implement IDisposable Correctly

        /// <summary>
        /// Builds a native queue from a parameter list. CreateNew passes a null ParamListHolder
        /// here to start an empty record that is not yet stored.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue(ParamListHolder original_data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_ID", ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_ID(int ID);

        /// <summary>
        /// Returns a native array of queue pointers and writes its length to sz. The static
        /// constructor registers ReleaseArray_Wqueue as _release_ptr_array, so the array is handed
        /// back through that entry point rather than freed by managed code.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_all", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_all(out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseArray_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern void ReleaseArray_Wqueue(IntPtr add);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "destruct_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern void destruct_Wqueue(IntPtr obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_ID", ExactSpelling = false)]
        private static extern int get_Wqueue_ID(WbaseSafeHandle obj);

        /// <summary>
        /// The batch entry points each take this object's handle plus a batch handle and report
        /// success as a bool. The managed code reaches them only through the hook fields set in the
        /// static constructor.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "save_batch_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern bool save_batch_Wqueue(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete_batch_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern bool delete_batch_Wqueue(WbaseSafeHandle obj, WbaseSafeHandle updateList);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "refresh_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern bool refresh_Wqueue(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern bool reload_Wqueue(WbaseSafeHandle obj, int id);

        /// <summary>
        /// These entry points read results out of a committed batch. They can fetch the id the
        /// batch assigned and reload one object or the whole batch from those results.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_batch_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern bool reload_batch_Wqueue(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_id_from_batch_" + nameof(Wqueue), ExactSpelling = false)]
        private static extern int get_id_from_batch_Wqueue(ParamListHolder.TParamListSafeHandle updateResult);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "reload_" + nameof(Wqueue) + "_from_batch", ExactSpelling = false)]
        private static extern bool reload_Wqueue_from_batch(WbaseSafeHandle obj, ParamListHolder.TParamListSafeHandle updateResult);

        /// <summary>
        /// Each list getter returns a native pointer array and writes its length to sz. The setter
        /// takes an array of raw child handles plus an explicit count, so a null array must be
        /// paired with a count of 0.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_list_queue2dn_fkidqueue", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_list_queue2dn_fkidqueue(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_list_queue2dn_fkidqueue", ExactSpelling = false)]
        private static extern void set_Wqueue_list_queue2dn_fkidqueue(WbaseSafeHandle obj, IntPtr[] data, int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_list_queue2managerdn_fkidqueue", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_list_queue2managerdn_fkidqueue(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_list_queue2managerdn_fkidqueue", ExactSpelling = false)]
        private static extern void set_Wqueue_list_queue2managerdn_fkidqueue(WbaseSafeHandle obj, IntPtr[] data, int sz);

        /// <summary>
        /// The linked-DN getter returns a typed Wdn handle. The initor methods treat an invalid
        /// handle as "no DN linked" and turn it into null.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_fkiddn", ExactSpelling = false)]
        private static extern Wdn.WdnSafeHandle get_Wqueue_fkiddn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_fkiddn", ExactSpelling = false)]
        private static extern void set_Wqueue_fkiddn(WbaseSafeHandle obj, WbaseSafeHandle data);

        /// <summary>
        /// The entry name is built with nameof(fkiddn), so renaming the property changes the native
        /// symbol that is looked up, and the call fails at run time if the library has no export by
        /// the new name.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(fkiddn), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_fkiddn(int ID, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_fknoanswerdn", ExactSpelling = false)]
        private static extern Wdn.WdnSafeHandle get_Wqueue_fknoanswerdn(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_fknoanswerdn", ExactSpelling = false)]
        private static extern void set_Wqueue_fknoanswerdn(WbaseSafeHandle obj, WbaseSafeHandle data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(fknoanswerdn), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_fknoanswerdn(int ID, out int sz);

        /// <summary>
        /// String getters return a pointer together with a byte count in sz, and the matching
        /// setters marshal the managed string as UTF-8. Reads and writes therefore both cross the
        /// boundary as UTF-8 text.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_cidprefix", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_cidprefix(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_cidprefix", ExactSpelling = false)]
        private static extern void set_Wqueue_cidprefix(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        /// <summary>
        /// Every searchable field has two lookups. construct_Wqueue_by_* returns a single handle,
        /// which is invalid when nothing matches. get_Wqueue_by_* returns a pointer array and its
        /// length, for all matches.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(cidprefix), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(cidprefix), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_cidprefix([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        /// <summary>
        /// Integer fields use plain int getters and setters. The public bool and enum members
        /// further down map onto them by comparing with 0 or by casting.
        /// </summary>
        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_enableintro", ExactSpelling = false)]
        private static extern int get_Wqueue_enableintro(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_enableintro", ExactSpelling = false)]
        private static extern void set_Wqueue_enableintro(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(enableintro), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_enableintro(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(enableintro), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_enableintro(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_enablesm", ExactSpelling = false)]
        private static extern int get_Wqueue_enablesm(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_enablesm", ExactSpelling = false)]
        private static extern void set_Wqueue_enablesm(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(enablesm), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_enablesm(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(enablesm), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_enablesm(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_introfile", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_introfile(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_introfile", ExactSpelling = false)]
        private static extern void set_Wqueue_introfile(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(introfile), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_introfile([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(introfile), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_introfile([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_mastertimeout", ExactSpelling = false)]
        private static extern int get_Wqueue_mastertimeout(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_mastertimeout", ExactSpelling = false)]
        private static extern void set_Wqueue_mastertimeout(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(mastertimeout), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_mastertimeout(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(mastertimeout), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_mastertimeout(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_name", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_name(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_name", ExactSpelling = false)]
        private static extern void set_Wqueue_name(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(name), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(name), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_name([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_noanswertoout", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_noanswertoout(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_noanswertoout", ExactSpelling = false)]
        private static extern void set_Wqueue_noanswertoout(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(noanswertoout), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(noanswertoout), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_noanswertoout([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_noanswertype", ExactSpelling = false)]
        private static extern int get_Wqueue_noanswertype(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_noanswertype", ExactSpelling = false)]
        private static extern void set_Wqueue_noanswertype(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(noanswertype), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_noanswertype(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(noanswertype), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_noanswertype(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_onholdfile", ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_onholdfile(WbaseSafeHandle obj, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_onholdfile", ExactSpelling = false)]
        private static extern void set_Wqueue_onholdfile(WbaseSafeHandle obj, [MarshalAs(UnmanagedType.LPUTF8Str)]string data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(onholdfile), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_onholdfile([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(onholdfile), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_onholdfile([MarshalAs(UnmanagedType.LPUTF8Str)] string search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_pollingstrategy", ExactSpelling = false)]
        private static extern int get_Wqueue_pollingstrategy(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_pollingstrategy", ExactSpelling = false)]
        private static extern void set_Wqueue_pollingstrategy(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(pollingstrategy), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_pollingstrategy(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(pollingstrategy), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_pollingstrategy(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_ringtime", ExactSpelling = false)]
        private static extern int get_Wqueue_ringtime(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_ringtime", ExactSpelling = false)]
        private static extern void set_Wqueue_ringtime(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(ringtime), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_ringtime(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(ringtime), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_ringtime(int search_for, out int sz);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_smtimeout", ExactSpelling = false)]
        private static extern int get_Wqueue_smtimeout(WbaseSafeHandle obj);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_" + nameof(Wqueue) + "_smtimeout", ExactSpelling = false)]
        private static extern void set_Wqueue_smtimeout(WbaseSafeHandle obj, int data);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "construct_" + nameof(Wqueue) + "_by_" + nameof(smtimeout), ExactSpelling = false)]
        private static extern WqueueSafeHandle construct_Wqueue_by_smtimeout(int search_for);

        [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_" + nameof(Wqueue) + "_by_" + nameof(smtimeout), ExactSpelling = false)]
        private static extern IntPtr get_Wqueue_by_smtimeout(int search_for, out int sz);

        /// <summary>
        /// The agent list is loaded lazily. It is written back to the native record only through
        /// _list_queue2dn_fkidqueue__saver, during save() or before_batch_upsert.
        /// </summary>
        private LazyEx<Wqueue2dn[]> _list_queue2dn_fkidqueue;

        private LazyEx<Wqueue2managerdn[]> _list_queue2managerdn_fkidqueue;

        /// <summary>
        /// This holds the queue's own Wdn, and nearly every DN member forwards to it. CatchData
        /// assigns it directly, and CreateNew sets it through the fkiddn property.
        /// </summary>
        internal LazyEx<Wdn> _fkiddn;

        /// <summary>
        /// This holds the internal target used when a call is not answered. Destination.Internal
        /// reads and writes it, and a null value is saved as the invalid handle value.
        /// </summary>
        internal LazyEx<Wdn> _fknoanswerdn;

        /// <summary>
        /// These limits are set once in the static constructor. No member of this class reads them,
        /// and the property setters below store values without comparing against them.
        /// </summary>
        public static readonly ushort MaxFieldLengthName;

        public static readonly ushort MinRingTimeout;

        public static readonly ushort MaxRingTimeout;

        public static readonly ushort MinAnnouncementInterval;

        public static readonly ushort MaxAnnouncementInterval;

        public static readonly ushort MinMasterTimeout;

        public static readonly ushort MaxMasterTimeout;

        public static readonly ushort MinNoAnswerTimeout;

        public static readonly ushort MaxNoAnswerTimeout;

        /// <summary>
        /// This flag is true once the agent array is known to be in priority order. Reads of
        /// Members and QueueAgents sort the array only while it is false. Refresh and Save clear it
        /// because reloaded data may come back in another order.
        /// </summary>
        private bool agents_sorted;

        static Wqueue()
        {
            MaxFieldLengthName = 255;
            MinRingTimeout = 1;
            MaxRingTimeout = 300;
            MinAnnouncementInterval = 1;
            MaxAnnouncementInterval = 300;
            MinMasterTimeout = 1;
            MaxMasterTimeout = 1800;
            MinNoAnswerTimeout = 1;
            MaxNoAnswerTimeout = 600;
            // These assignments give the inherited code in WbaseT the native functions for this
            // type. If one is missing, the matching base operation has no function to call.
            _construct = construct_Wqueue;
            _construct_by_ID = construct_Wqueue_by_ID;
            _get_all = get_Wqueue_all;
            _release_ptr_array = ReleaseArray_Wqueue;
            _destruct = destruct_Wqueue;
            _get_ID = get_Wqueue_ID;
            _save_batch = save_batch_Wqueue;
            _delete_batch = delete_batch_Wqueue;
            _refresh = refresh_Wqueue;
            _reload = reload_Wqueue;
            _get_id_from_batch = get_id_from_batch_Wqueue;
            _reload_from_batch = reload_Wqueue_from_batch;
            _reload_batch = reload_batch_Wqueue;
        }

        public Wqueue()
        {
            // The default constructor goes through the base default constructor, so no native
            // object is created here.
            InitLazyReaders();
        }

        /// <summary>
        /// This wraps a handle that a native construct or lookup has already returned. The
        /// create_by_* methods and the Wdn-returning initors use this path.
        /// </summary>
        internal Wqueue(WqueueSafeHandle nativeObjPtr) : base(nativeObjPtr) => InitLazyReaders();

        /// <summary>
        /// This delegates to the handle constructor after asking the native side to build a queue
        /// from original_data. CreateNew uses it with null to start a fresh record.
        /// </summary>
        internal Wqueue(ParamListHolder original_data) : this(construct_Wqueue(original_data))
        {
        }

        internal Wqueue2dn[] list_queue2dn_fkidqueue
        {
            // The first read runs the initor, which loads the list from native and ties each child
            // back to this queue. Assigning the property replaces the cached array, which save()
            // then writes out.
            get => _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor);
            set => _list_queue2dn_fkidqueue.Value = value;
        }

        internal Wqueue2managerdn[] list_queue2managerdn_fkidqueue
        {
            get => _list_queue2managerdn_fkidqueue.getValue(_list_queue2managerdn_fkidqueue__initor);
            set => _list_queue2managerdn_fkidqueue.Value = value;
        }

        internal Wdn fkiddn
        {
            // The first read loads the linked Wdn from native. It stays null when the native
            // handle is invalid, as is the case for a queue whose DN has not been set.
            get => _fkiddn.getValue(_fkiddn__initor);
            set => _fkiddn.Value = value;
        }

        /// <summary>
        /// A null DN is searched as ID 0. The result is the array of queues whose fkiddn matches
        /// that id.
        /// </summary>
        internal static Wqueue[] get_by_fkiddn(
          Wdn data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_fkiddn(data?.ID ?? 0, out p));

        internal Wdn fknoanswerdn
        {
            get => _fknoanswerdn.getValue(_fknoanswerdn__initor);
            set => _fknoanswerdn.Value = value;
        }

        internal static Wqueue[] get_by_fknoanswerdn(
          Wdn data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_fknoanswerdn(data?.ID ?? 0, out p));

        internal string cidprefix
        {
            // Every read calls native code and builds a new string from the returned bytes, so
            // callers that read often should keep the value in a local.
            get => get_Wqueue_cidprefix(Ptr, out Int32 sz).fromUTF8(sz);
            set => set_Wqueue_cidprefix(Ptr, value);
        }

        /// <summary>
        /// When nothing matches, the native side hands back an invalid handle. The method then
        /// calls WbaseSafeHandle.remove_active and returns null instead of wrapping the invalid
        /// handle.
        /// </summary>
        internal static Wqueue create_by_cidprefix(
          string data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_cidprefix(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        /// <summary>
        /// Returns every queue whose cidprefix equals data, built from the native pointer array by
        /// CreateFromIntPtrArray.
        /// </summary>
        internal static Wqueue[] get_by_cidprefix(
          string data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_cidprefix(data, out p));

        internal int enableintro
        {
            // Like every int property here, this reads the native value on each access, and a set
            // takes effect on the native object at once, not at save().
            get => get_Wqueue_enableintro(Ptr);
            set => set_Wqueue_enableintro(Ptr, value);
        }

        internal static Wqueue create_by_enableintro(
          int data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_enableintro(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_enableintro(
          int data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_enableintro(data, out p));

        internal int enablesm
        {
            get => get_Wqueue_enablesm(Ptr);
            set => set_Wqueue_enablesm(Ptr, value);
        }

        internal static Wqueue create_by_enablesm(
          int data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_enablesm(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_enablesm(
          int data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_enablesm(data, out p));

        internal string introfile
        {
            get => get_Wqueue_introfile(Ptr, out Int32 sz).fromUTF8(sz);
            set => set_Wqueue_introfile(Ptr, value);
        }

        internal static Wqueue create_by_introfile(
          string data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_introfile(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_introfile(
          string data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_introfile(data, out p));

        internal int mastertimeout
        {
            get => get_Wqueue_mastertimeout(Ptr);
            set => set_Wqueue_mastertimeout(Ptr, value);
        }

        internal static Wqueue create_by_mastertimeout(
          int data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_mastertimeout(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_mastertimeout(
          int data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_mastertimeout(data, out p));

        internal string name
        {
            get => get_Wqueue_name(Ptr, out Int32 sz).fromUTF8(sz);
            set => set_Wqueue_name(Ptr, value);
        }

        internal static Wqueue create_by_name(
          string data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_name(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_name(
          string data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_name(data, out p));

        internal string noanswertoout
        {
            get => get_Wqueue_noanswertoout(Ptr, out Int32 sz).fromUTF8(sz);
            set => set_Wqueue_noanswertoout(Ptr, value);
        }

        internal static Wqueue create_by_noanswertoout(
          string data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_noanswertoout(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_noanswertoout(
          string data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_noanswertoout(data, out p));

        internal int noanswertype
        {
            get => get_Wqueue_noanswertype(Ptr);
            set => set_Wqueue_noanswertype(Ptr, value);
        }

        internal static Wqueue create_by_noanswertype(
          int data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_noanswertype(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_noanswertype(
          int data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_noanswertype(data, out p));

        internal string onholdfile
        {
            get => get_Wqueue_onholdfile(Ptr, out Int32 sz).fromUTF8(sz);
            set => set_Wqueue_onholdfile(Ptr, value);
        }

        internal static Wqueue create_by_onholdfile(
          string data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_onholdfile(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_onholdfile(
          string data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_onholdfile(data, out p));

        internal int pollingstrategy
        {
            get => get_Wqueue_pollingstrategy(Ptr);
            set => set_Wqueue_pollingstrategy(Ptr, value);
        }

        internal static Wqueue create_by_pollingstrategy(
          int data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_pollingstrategy(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_pollingstrategy(
          int data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_pollingstrategy(data, out p));

        internal int ringtime
        {
            get => get_Wqueue_ringtime(Ptr);
            set => set_Wqueue_ringtime(Ptr, value);
        }

        internal static Wqueue create_by_ringtime(
          int data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_ringtime(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_ringtime(
          int data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_ringtime(data, out p));

        internal int smtimeout
        {
            get => get_Wqueue_smtimeout(Ptr);
            set => set_Wqueue_smtimeout(Ptr, value);
        }

        internal static Wqueue create_by_smtimeout(
          int data)
        {
            WqueueSafeHandle new_p = construct_Wqueue_by_smtimeout(data);
            if (new_p.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_p.IsInvalid ? null : new Wqueue(new_p);
        }

        internal static Wqueue[] get_by_smtimeout(
          int data) => CreateFromIntPtrArray((out int p) => get_Wqueue_by_smtimeout(data, out p));

        /// <summary>
        /// The second argument runs on each created child and sets its _fkidqueue cache to this
        /// instance. A child reading its queue back then gets this object rather than a fresh
        /// wrapper.
        /// </summary>
        private Wqueue2dn[] _list_queue2dn_fkidqueue__initor() => WbaseT<Wqueue2dn>.CreateFromIntPtrArray((out int p) => get_Wqueue_list_queue2dn_fkidqueue(Ptr, out p), (x => x._fkidqueue.InitWith(this)));

        private void _list_queue2dn_fkidqueue__saver(Wqueue2dn[] value)
        {
            // Each child is saved before its handle is taken, so the native list refers to
            // children whose own state has already been written.
            if (value != null)
                foreach (Wqueue2dn obj in value)
                    obj.save();
            // DangerousGetHandle gives raw pointers without adding references to the safe handles.
            // A null list is sent as a null array with length 0.
            set_Wqueue_list_queue2dn_fkidqueue(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            // This keeps the array, and through it each child and its safe handle, reachable until
            // the native call returns. Without it the raw pointers could refer to handles that
            // were already released.
            GC.KeepAlive(value);
        }

        private Wqueue2managerdn[] _list_queue2managerdn_fkidqueue__initor() => WbaseT<Wqueue2managerdn>.CreateFromIntPtrArray((out int p) => get_Wqueue_list_queue2managerdn_fkidqueue(Ptr, out p), (x => x._fkidqueue.InitWith(this)));

        /// <summary>
        /// This mirrors the agent saver for manager rows. Each manager is saved first, then the
        /// handle array and its length are passed, and the array is kept alive past the call.
        /// </summary>
        private void _list_queue2managerdn_fkidqueue__saver(Wqueue2managerdn[] value)
        {
            if (value != null)
                foreach (Wqueue2managerdn obj in value)
                    obj.save();
            set_Wqueue_list_queue2managerdn_fkidqueue(Ptr, value?.Select(x => x.Ptr.DangerousGetHandle()).ToArray(), value?.Length ?? 0);
            GC.KeepAlive(value);
        }

        private Wdn _fkiddn__initor()
        {
            // An invalid handle stands for "no linked DN" and becomes null. remove_active is
            // called in that case before returning.
            Wdn.WdnSafeHandle new_Ptr = get_Wqueue_fkiddn(Ptr);
            if (new_Ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_Ptr.IsInvalid ? null : new Wdn(new_Ptr);
        }

        /// <summary>
        /// A null DN is written as InvalidHandleValue, which clears the link on the native record.
        /// </summary>
        private void _fkiddn__saver(Wdn value) => set_Wqueue_fkiddn(Ptr, value == null ? InvalidHandleValue : value.Ptr);

        private Wdn _fknoanswerdn__initor()
        {
            // Reads the no-answer target in the same way as _fkiddn__initor. An invalid handle
            // becomes null after remove_active is called.
            Wdn.WdnSafeHandle new_Ptr = get_Wqueue_fknoanswerdn(Ptr);
            if (new_Ptr.IsInvalid)
                WbaseSafeHandle.remove_active();
            return new_Ptr.IsInvalid ? null : new Wdn(new_Ptr);
        }

        private void _fknoanswerdn__saver(Wdn value) => set_Wqueue_fknoanswerdn(Ptr, value == null ? InvalidHandleValue : value.Ptr);

        private void InitLazyReaders()
        {
        }

        /// <summary>
        /// This writes the cached references and lists through their savers. It writes nothing that
        /// has not been read or assigned into a LazyEx. Scalar properties already went to native
        /// when they were set.
        /// </summary>
        internal override void save()
        {
            // The previous flag value is kept, so the finally block can restore it. An outer
            // caller's guard then survives this call, even when a saver throws.
            bool update_recursion_protect_ = update_recursion_protect;
            try
            {
                // While this object is already saving, a nested save() on it, for example one set
                // off by a child's save, does nothing. That stops an endless loop between the
                // queue and its rows.
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    // The no-answer DN and the queue's own DN are saved before the two lists. The
                    // children are then saved while the queue's links are already written.
                    _fknoanswerdn.SaveNoReset(_fknoanswerdn__saver);
                    _fkiddn.SaveNoReset(_fkiddn__saver);
                    _list_queue2dn_fkidqueue.SaveNoReset(_list_queue2dn_fkidqueue__saver);
                    _list_queue2managerdn_fkidqueue.SaveNoReset(_list_queue2managerdn_fkidqueue__saver);
                }
            }
            finally
            {
                update_recursion_protect = update_recursion_protect_;
            }
        }

        /// <summary>
        /// Only the agent and manager rows are passed to deletelist. The queue's own Wdn is handled
        /// by after_batch_delete during a batch delete.
        /// </summary>
        internal override void delete()
        {
            bool update_recursion_protect_ = update_recursion_protect;
            try
            {
                if (!update_recursion_protect)
                {
                    update_recursion_protect = true;
                    deletelist(_list_queue2dn_fkidqueue, _list_queue2dn_fkidqueue__saver, _list_queue2dn_fkidqueue__initor);
                    deletelist(_list_queue2managerdn_fkidqueue, _list_queue2managerdn_fkidqueue__saver, _list_queue2managerdn_fkidqueue__initor);
                }
            }
            finally
            {
                update_recursion_protect = update_recursion_protect_;
            }
        }

        internal override void reset(
          bool disposeAll = false)
        {
            // This uses its own reset_recursion_protect flag, separate from the save guard, so a
            // reset that starts during a save is not skipped by mistake.
            bool reset_recursion_protect_ = reset_recursion_protect;
            try
            {
                if (!reset_recursion_protect)
                {
                    reset_recursion_protect = true;
                    // Each of the four lazy fields is reset. disposeAll is passed on to every
                    // field.
                    _fknoanswerdn.Reset(disposeAll);
                    _fkiddn.Reset(disposeAll);
                    _list_queue2dn_fkidqueue.Reset(disposeAll);
                    _list_queue2managerdn_fkidqueue.Reset(disposeAll);
                }
            }
            finally
            {
                reset_recursion_protect = reset_recursion_protect_;
            }
        }

        /// <summary>
        /// This runs before a batch insert or update. It brings the queue's DN changes into the
        /// batch and sees that agent priorities are in strictly increasing list order before the
        /// agent list is stored. Nothing is renumbered when the agent list was never read or
        /// assigned.
        /// </summary>
        internal override void before_batch_upsert(
          WBatchUpdater update)
        {
            // A DN that was loaded or replaced is added to the same batch, so the queue and its
            // extension are committed together.
            if (_fkiddn.IsValueCreated || _fkiddn.IsValueChanged)
                fkiddn.apply_changes(update);
            if (!_list_queue2dn_fkidqueue.IsValueChanged && !_list_queue2dn_fkidqueue.IsValueCreated)
                return;
            // An existing queue (nonzero ID) keeps its numbers if they are already strictly
            // increasing. A new queue gets 1..n in the else branch below.
            if (ID != 0)
            {
                bool flag = false;
                Wqueue2dn[] array = list_queue2dn_fkidqueue;
                // flag becomes true when any neighbouring pair is not strictly increasing, equal
                // values included. Priorities 2,2 or 3,1 set it. A list of 0 or 1 agents never
                // does.
                for (int index = 1; index < list_queue2dn_fkidqueue.Length; ++index)
                {
                    if (array[index - 1].priority >= array[index].priority)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    // The min and max are taken over the list as first loaded, not over the edited
                    // list. For an empty original list both values stay 0.
                    Wqueue2dn[] original = _list_queue2dn_fkidqueue.getOriginal(_list_queue2dn_fkidqueue__initor);
                    int val1 = original.Any() ? int.MaxValue : 0;
                    int val2 = original.Any() ? int.MinValue : 0;
                    foreach (Wqueue2dn wqueue2dn in _list_queue2dn_fkidqueue.getOriginal(_list_queue2dn_fkidqueue__initor))
                    {
                        if (val1 > wqueue2dn.priority)
                            val1 = wqueue2dn.priority;
                        if (val2 < wqueue2dn.priority)
                            val2 = wqueue2dn.priority;
                    }
                    // The new range never overlaps the original numbers. Example: original 1,2,3
                    // with 4 current agents gives min 1 ≤ 4, so numbering starts at 4 and runs
                    // 4,5,6,7. Original 5,6,7 with 3 agents gives min 5 > 3, so numbering runs
                    // 1,2,3.
                    int newPriority = val1 <= list_queue2dn_fkidqueue.Length ? val2 + 1 : 1;
                    foreach (Wqueue2dn wqueue2dn in _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor))
                        wqueue2dn.priority = newPriority++;
                }
                // An edited list whose order was already valid leaves here without being saved,
                // and is written by save() later. Otherwise the list is stored now, after
                // renumbering or when it was only loaded.
                if (_list_queue2dn_fkidqueue.IsValueChanged && !flag)
                    return;
                // Assigning the array back through the setter and then calling SaveNoReset writes
                // the renumbered rows to native while keeping the cache.
                list_queue2dn_fkidqueue = _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor);
                _list_queue2dn_fkidqueue.SaveNoReset(_list_queue2dn_fkidqueue__saver);
            }
            else
            {
                if (ID != 0)
                    return;
                // A new queue numbers its agents in list order starting at 1. Three agents get
                // priorities 1, 2 and 3.
                int newPriority = 1;
                foreach (Wqueue2dn wqueue2dn in _list_queue2dn_fkidqueue.getValue(_list_queue2dn_fkidqueue__initor))
                    wqueue2dn.priority = newPriority++;
            }
        }

        /// <summary>
        /// After the queue is deleted in a batch, its own DN is added to that batch's deletions.
        /// This uses the fkiddn getter, so the DN may be loaded first.
        /// </summary>
        internal override void after_batch_delete(
          WBatchUpdater update) => fkiddn.apply_delete(update);

        /// <summary>
        /// Two DNs are equal when their underlying Wdn objects are equal, so a queue can equal a
        /// different wrapper over the same extension. other must implement INativeDN or the cast
        /// throws, and a null other is compared as null.
        /// </summary>
        public bool Equals(DN other) => ((object) ((INativeDN) this).fkiddn).Equals((object) ((INativeDN) other)?.fkiddn);

        internal static Wqueue CreateNew(
          string dnName)
        {
            // This starts an empty native record and gives it a fresh Wdn with the requested name.
            Wqueue wqueue = new Wqueue((ParamListHolder) null) { fkiddn = Wdn.CreateNew(dnName) };
            // Setting the Wdn's queue list to this single queue links both sides in memory before
            // anything is saved.
            wqueue.fkiddn.list_queue_fkiddn = new Wqueue[1] { wqueue };
            return wqueue;
        }

        public bool Refresh()
        {
            // A queue that was never saved has ID 0. It has nothing to reload, so false is
            // returned.
            if (ID == 0)
                return false;
            agents_sorted = false;
            // Because of && short-circuiting, the queue record is refreshed only after the DN
            // refresh succeeds. A failing DN refresh returns false and leaves the queue fields as
            // they were.
            return fkiddn.refreshBatch() && refresh();
        }

        public void Save()
        {
            // The batch label joins the type name, this instance's hash code and the queue's
            // Number. Building the label reads fkiddn.Number, so a missing DN throws here, before
            // anything is changed.
            using (WBatchUpdater wBatchUpdater = new WBatchUpdater($"Save {GetType().Name}.{GetHashCode()} - '{Number}'"))
            {
                wBatchUpdater.apply_changes(this);
                using (WBatchUpdater.WBatchResult wbatchResult = wBatchUpdater.Commit())
                {
                    // After the commit, this object is reloaded from the batch result, so IDs
                    // assigned during the commit, such as a new queue's ID, appear on it. The sort
                    // flag is then cleared because the reload may change the order.
                    wbatchResult.ReloadFromBatch(this);
                    agents_sorted = false;
                }
            }
        }

        public void Delete()
        {
            // Deletion is done by DeleteBatch and by disposing its result. The empty using block
            // only makes sure the dispose runs.
            using (WBatchUpdater.DeleteBatch(this, new Wbase[] { this }))
            {
            }
        }

        public DN[] Members
        {
            get
            {
                if (!agents_sorted)
                {
                    // The cached array is sorted in place, so QueueAgents and QueueAgentsSet also
                    // see the new order. Array.Sort is not stable, so agents with equal priority
                    // may come out in any order.
                    Array.Sort(list_queue2dn_fkidqueue, (x, y) => x.priority.CompareTo(y.priority));
                    agents_sorted = true;
                }
                // Each agent row is mapped to a DN through its fkiddn and Wdn.BuildEntity. The
                // result is a new array, so changing it does not reorder the agents.
                return list_queue2dn_fkidqueue.Select(x => Wdn.BuildEntity(x.fkiddn)).ToArray();
            }
            set
            {
                // The assigned order is taken as the priority order, so later reads do not sort it
                // again.
                agents_sorted = true;
                int priority = 0;
                // One priority counter, starting at 0, is passed by ref to each BuildWqueue2dn
                // call, so all rows share it. Every element must implement INativeDN or Cast
                // throws, and a null value sets the list to null.
                list_queue2dn_fkidqueue = value?.Cast<INativeDN>().Select(x => x.fkiddn.BuildWqueue2dn(this, ref priority)).ToArray();
            }
        }

        public QueueAgent[] QueueAgents
        {
            get
            {
                if (!agents_sorted)
                {
                    Array.Sort(list_queue2dn_fkidqueue, (x, y) => x.priority.CompareTo(y.priority));
                    agents_sorted = true;
                }
                // The sort applies to the cached list, and that list is returned, so its order
                // matches the Members order.
                return list_queue2dn_fkidqueue;
            }
            set
            {
                agents_sorted = true;
                // Every element must be a Wqueue2dn or Cast throws InvalidCastException. The given
                // order is taken as sorted, and priorities are left as they are until
                // before_batch_upsert checks them.
                list_queue2dn_fkidqueue = value?.Cast<Wqueue2dn>().ToArray();
            }
        }

        /// <summary>
        /// Returns the agent list in its current order without sorting it or changing
        /// agents_sorted.
        /// </summary>
        public QueueAgent[] QueueAgentsSet => list_queue2dn_fkidqueue;

        /// <summary>
        /// The agent row is built with LoggedIn status for the DN's underlying Wdn. It is not added
        /// to this queue's agent list here.
        /// </summary>
        public QueueAgent CreateAgent(
          DN dn) => Wqueue2dn.CreateNew(((INativeDN) dn).fkiddn, this, QueueStatusType.LoggedIn);

        internal QueueAgent createAgent(
          DN dn,
          QueueStatusType initialStatus,
          string skillGroup)
        {
            // A null DN gives null instead of an exception. A null skillGroup leaves the new row's
            // SkillGroup as CreateNew set it.
            if (dn == null)
                return null;
            Wqueue2dn wqueue2dn = Wqueue2dn.CreateNew(((INativeDN) dn).fkiddn, this, initialStatus);
            if (skillGroup != null)
                wqueue2dn.SkillGroup = skillGroup;
            return wqueue2dn;
        }

        /// <summary>
        /// The manager row is built for the DN's underlying Wdn and tied to this queue. Like
        /// CreateAgent, it does not add the row to QueueManagers.
        /// </summary>
        public QueueManager CreateManager(
          DN dn) => Wqueue2managerdn.CreateNew(((INativeDN) dn).fkiddn, this);

        public QueueManager[] QueueManagers
        {
            get => list_queue2managerdn_fkidqueue;
            // Every element must be a Wqueue2managerdn or Cast throws. A null value clears the
            // cached manager list.
            set => list_queue2managerdn_fkidqueue = value?.Cast<Wqueue2managerdn>().ToArray();
        }

        public ushort MasterTimeout
        {
            // The native int is cast to ushort, which in the default unchecked context keeps only
            // the low 16 bits. A stored 70000 reads back as 4464, and a negative value wraps to a
            // large one.
            get => (ushort) mastertimeout;
            set => mastertimeout = (int) value;
        }

        public string OnHoldFile
        {
            get => onholdfile;
            set => onholdfile = value;
        }

        public ushort AnnouncementInterval
        {
            get => (ushort) smtimeout;
            // The announcement interval is kept in the native smtimeout field. It wraps in the
            // same way as MasterTimeout when the native value is outside the ushort range.
            set => smtimeout = (int) value;
        }

        public bool AnnounceQueuePosition
        {
            // Any nonzero native value reads as true, and writes store only 1 or 0. A stored 2
            // reads as true and becomes 1 if the value is written back.
            get => enablesm != 0;
            set => enablesm = value ? 1 : 0;
        }

        public string IntroFile
        {
            get => introfile;
            set => introfile = value;
        }

        public bool EnableIntro
        {
            get => enableintro != 0;
            set => enableintro = value ? 1 : 0;
        }

        /// <summary>
        /// The no-answer route is this object seen through its explicit Destination members, so
        /// changes to ForwardNoAnswer change this queue's noanswer* fields directly.
        /// </summary>
        public Destination ForwardNoAnswer => this;

        public PollingStrategyType PollingStrategy
        {
            // The int is cast to the enum with no range check, so a native value with no matching
            // member comes through as an unnamed PollingStrategyType value.
            get => (PollingStrategyType) pollingstrategy;
            set => pollingstrategy = (int) value;
        }

        public ushort RingTimeout
        {
            get => (ushort) ringtime;
            set => ringtime = (int) value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public bool Equals(Destination other)
        {
            Destination destination = this;
            // Internal is compared with null-aware logic: two null internal targets are equal, and
            // a null on one side only is not. External is compared with a direct Equals call, so a
            // null External on this side throws.
            return destination.External.Equals(other.External) && destination.To.Equals(other.To) && (destination.Internal?.Equals(other.Internal) ?? other.Internal == null);
        }

        public PhoneBookEntry CreatePhoneBookEntry() => fkiddn.CreatePhoneBookEntry();

        public bool DeleteProperty(string name) => fkiddn.DeleteProperty(name);

        public PhoneBookEntry[] FindContacts(
          string number,
          uint min_len = 4294967295U)
        {
            return fkiddn.FindContacts(number, min_len);
        }

        public ActiveConnection[] GetActiveConnections() => fkiddn.GetActiveConnections();

        public PhoneBookEntry[] GetPhoneBookEntries() => fkiddn.GetPhoneBookEntries();

        public DNProperty[] GetProperties() => fkiddn.GetProperties();

        public DNProperty GetPropertyByName(string name) => fkiddn.GetPropertyByName(name);

        public DNProperty GetPropertyByName(
          string name,
          bool last_modified_value)
        {
            return fkiddn.GetPropertyByName(name, last_modified_value);
        }

        public string GetPropertyValue(string name) => fkiddn.GetPropertyValue(name);

        public Queue[] GetQueues() => fkiddn.GetQueues();

        public string[] GetRegistrarContacts() => fkiddn.GetRegistrarContacts();

        public RegistrarRecord[] GetRegistrarContactsEx() => fkiddn.GetRegistrarContactsEx();

        public RingGroup[] GetRingGroups() => fkiddn.GetRingGroups();

        public Tenant GetTenant() => fkiddn.GetTenant();

        public bool SetProperty(
          string name,
          string value)
        {
            return fkiddn.SetProperty(name, value);
        }

        public bool SetProperty(
          string name,
          string value,
          PropertyType type,
          string desc)
        {
            return fkiddn.SetProperty(name, value, type, desc);
        }

        string Destination.External
        {
            // The external no-answer target is stored in noanswertoout and is read from native as
            // UTF-8 on each access.
            get => noanswertoout;
            set => noanswertoout = value;
        }

        DN Destination.Internal
        {
            // Each read builds the DN entity again from the cached no-answer Wdn. When that Wdn is
            // null, BuildEntity receives null.
            get => Wdn.BuildEntity(fknoanswerdn);
            // Assigning null clears the link, and save() then writes InvalidHandleValue. A
            // non-null value must implement INativeDN or the cast throws.
            set => fknoanswerdn = ((INativeDN) value)?.fkiddn;
        }

        DestinationType Destination.To
        {
            // The no-answer type is cast between int and DestinationType with no range check, just
            // as PollingStrategy is.
            get => (DestinationType) noanswertype;
            set => noanswertype = (int) value;
        }

        void Destination.CopyFrom(
          Destination source)
        {
            // The three fields are copied one at a time, so if a later assignment throws, the
            // earlier ones keep their new values.
            ForwardNoAnswer.To = source.To;
            ForwardNoAnswer.Internal = source.Internal;
            ForwardNoAnswer.External = source.External;
        }

        void Destination.CopyTo(
          Destination destination)
        {
            // This runs the other way from CopyFrom. The target receives To, Internal and External
            // in that order, read from this queue's no-answer fields.
            destination.To = ForwardNoAnswer.To;
            destination.Internal = ForwardNoAnswer.Internal;
            destination.External = ForwardNoAnswer.External;
        }

        public string AddressNumberOrData0
        {
            // This and the DN members below pass straight through to fkiddn. Reads and writes
            // change the queue's own Wdn, which is saved with the queue when fkiddn is in a batch.
            get => fkiddn.AddressNumberOrData0;
            set => fkiddn.AddressNumberOrData0 = value;
        }

        public string AddressNumberOrData1
        {
            get => fkiddn.AddressNumberOrData1;
            set => fkiddn.AddressNumberOrData1 = value;
        }

        public string AddressNumberOrData2
        {
            get => fkiddn.AddressNumberOrData2;
            set => fkiddn.AddressNumberOrData2 = value;
        }

        public string AddressNumberOrData3
        {
            get => fkiddn.AddressNumberOrData3;
            set => fkiddn.AddressNumberOrData3 = value;
        }

        public string AddressNumberOrData4
        {
            get => fkiddn.AddressNumberOrData4;
            set => fkiddn.AddressNumberOrData4 = value;
        }

        public string AddressNumberOrData5
        {
            get => fkiddn.AddressNumberOrData5;
            set => fkiddn.AddressNumberOrData5 = value;
        }

        public string AddressNumberOrData6
        {
            get => fkiddn.AddressNumberOrData6;
            set => fkiddn.AddressNumberOrData6 = value;
        }

        public string AddressNumberOrData7
        {
            get => fkiddn.AddressNumberOrData7;
            set => fkiddn.AddressNumberOrData7 = value;
        }

        public string AddressNumberOrData8
        {
            get => fkiddn.AddressNumberOrData8;
            set => fkiddn.AddressNumberOrData8 = value;
        }

        public string AddressNumberOrData9
        {
            get => fkiddn.AddressNumberOrData9;
            set => fkiddn.AddressNumberOrData9 = value;
        }

        public string ContactImage
        {
            get => fkiddn.ContactImage;
            set => fkiddn.ContactImage = value;
        }

        public GroupMember[] GroupMembership
        {
            get => fkiddn.GroupMembership;
            set => fkiddn.GroupMembership = value;
        }

        public Group[] Groups
        {
            get => fkiddn.Groups;
            set => fkiddn.Groups = value;
        }

        public bool IsRegistered => fkiddn.IsRegistered;

        public string Number
        {
            get => fkiddn.Number;
            set => fkiddn.Number = value;
        }

        public VMBInformation VoiceMailBox
        {
            get => fkiddn.VoiceMailBox;
            set => fkiddn.VoiceMailBox = value;
        }

        public Schedule Hours
        {
            get => fkiddn.Hours;
            set => fkiddn.Hours = value;
        }

        public RuleHoursType CalendarHoursType
        {
            get => fkiddn.CalendarHoursType;
            set => fkiddn.CalendarHoursType = value;
        }

        public RuleHours CalendarHours
        {
            get => fkiddn.CalendarHours;
            set => fkiddn.CalendarHours = value;
        }

        /// <summary>
        /// This returns the Wdn's own INativeDN.fkiddn instead of fkiddn itself, so equality and
        /// agent building use whatever Wdn reports as its native DN.
        /// </summary>
        Wdn INativeDN.fkiddn => ((INativeDN) fkiddn).fkiddn;

        public PhoneBookEntry[] PhoneBookEntries => GetPhoneBookEntries();

        public DNProperty[] Properties => GetProperties();

        public QueueAgent[] QueueMembership => fkiddn.QueueMembership;

        public ExternalLineRule[] InOfficeInboundReferences => fkiddn.InOfficeInboundReferences;

        public ExternalLineRule[] OutOfOfficeInboundReferences => fkiddn.OutOfOfficeInboundReferences;

        public ExternalLineRule[] HolidayInboundReferences => fkiddn.HolidayInboundReferences;

        public HolidaysHandling HolidaysActivity
        {
            get => fkiddn.HolidaysActivity;
            set => fkiddn.HolidaysActivity = value;
        }

        public bool DialCodePrefix
        {
            get => fkiddn.DialCodePrefix;
            set => fkiddn.DialCodePrefix = value;
        }

        public string SendTo
        {
            get => fkiddn.SendTo;
            set => fkiddn.SendTo = value;
        }

        public bool RemovePrefixOnDelivery
        {
            get => fkiddn.RemovePrefixOnDelivery;
            set => fkiddn.RemovePrefixOnDelivery = value;
        }

        public bool SystemDN => fkiddn.SystemDN;

        /// <summary>
        /// The text ends with the queue's Number, so building it reads fkiddn.
        /// </summary>
        public override string ToString() => base.ToString() + ": " + Number;

        /// <summary>
        /// The Wdn is stored straight into the lazy cache, so fkiddn reads return it without a
        /// native load. The method returns this object as the Queue.
        /// </summary>
        public Queue CatchData(Wdn dn)
        {
            _fkiddn.Value = dn;
            return this;
        }

        public bool ResetPrimaryGroup(
          Group g)
        {
            return fkiddn.ResetPrimaryGroup(g);
        }

        public DestinationStruct HolidaysRoute
        {
            // The route members from here to the end forward to fkiddn, so routing and prompt
            // settings belong to the queue's DN, not to the queue record.
            get => fkiddn.HolidaysRoute;
            set => fkiddn.HolidaysRoute = value;
        }

        public DestinationStruct OutOfOfficeHoursRoute
        {
            get => fkiddn.OutOfOfficeHoursRoute;
            set => fkiddn.OutOfOfficeHoursRoute = value;
        }

        public DestinationStruct BreakTimeRoute
        {
            get => fkiddn.BreakTimeRoute;
            set => fkiddn.BreakTimeRoute = value;
        }

        public DestinationStruct OfficeHoursRoute
        {
            get => fkiddn.OfficeHoursRoute;
            set => fkiddn.OfficeHoursRoute = value;
        }

        public string HolidaysRoutePrompt
        {
            get => fkiddn.HolidaysRoutePrompt;
            set => fkiddn.HolidaysRoutePrompt = value;
        }

        public bool HolidaysRoutePromptEnabled
        {
            get => fkiddn.HolidaysRoutePromptEnabled;
            set => fkiddn.HolidaysRoutePromptEnabled = value;
        }

        public string OutOfOfficeHoursRoutePrompt
        {
            get => fkiddn.OutOfOfficeHoursRoutePrompt;
            set => fkiddn.OutOfOfficeHoursRoutePrompt = value;
        }

        public bool OutOfOfficeHoursRoutePromptEnabled
        {
            get => fkiddn.OutOfOfficeHoursRoutePromptEnabled;
            set => fkiddn.OutOfOfficeHoursRoutePromptEnabled = value;
        }

        public string BreakTimeRoutePrompt
        {
            get => fkiddn.BreakTimeRoutePrompt;
            set => fkiddn.BreakTimeRoutePrompt = value;
        }

        public bool BreakTimeRoutePromptEnabled
        {
            get => fkiddn.BreakTimeRoutePromptEnabled;
            set => fkiddn.BreakTimeRoutePromptEnabled = value;
        }

        public string OfficeHoursRoutePrompt
        {
            get => fkiddn.OfficeHoursRoutePrompt;
            set => fkiddn.OfficeHoursRoutePrompt = value;
        }

        public bool OfficeHoursRoutePromptEnabled
        {
            get => fkiddn.OfficeHoursRoutePromptEnabled;
            set => fkiddn.OfficeHoursRoutePromptEnabled = value;
        }
    }
}
