/*
 * The start of the library: PhoneSystem.Root is the configuration object model over the native
 * core, and CoreRoot the same object seen by the library's own classes. WBatchUpdater gathers
 * saves and deletes into one native batch that reaches the store on Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public partial class PhoneSystem
    {
        private static readonly Lazy<PhoneSystem> root_ = new Lazy<PhoneSystem>(() => new PhoneSystem());

        public static PhoneSystem Root => root_.Value;

        internal static PhoneSystem CoreRoot => root_.Value;

        /// <summary>
        /// Names this process in call-control transaction IDs.
        /// </summary>
        public static string ApplicationName { get; set; } = AppDomain.CurrentDomain.FriendlyName;

        internal static readonly PSLogger Logger = new PSLogger();

        public event NotificationEventHandler Inserted;
        public event NotificationEventHandler Updated;
        public event NotificationEventHandler Deleted;

        /// <summary>
        /// The wrapper class that a native notification names, e.g. "Wextension"; null when no
        /// wrapper has that name.
        /// </summary>
        internal static Type WrapperType(string entityName) =>
            entityName == null ? null : typeof(Wbase).Assembly.GetType(typeof(Wbase).Namespace + "." + entityName);

        public enum DropRingingAction : uint
        {
            Terminate = 0,
            Divert = 1,
            Reject = 2
        }

        public enum LogEventEntryType
        {
            Error = 1,
            Warning = 2,
            Information = 4
        }

        internal class PSLogger
        {
            internal void Trace(string format, params object[] args) => Write("Trace", format, args);
            internal void Info(string format, params object[] args) => Write("Info", format, args);
            internal void Error(string format, params object[] args) => Write("Error", format, args);
            internal void Exception(Exception ex) => Write("Error", "{0}", new object[] { ex });

            private static void Write(string level, string format, object[] args)
            {
                System.Diagnostics.Trace.WriteLine(args.Length == 0 ? format : string.Format(format, args), level);
            }
        }

        /// <summary>
        /// One native batch: objects queued by Upsert and Delete reach the store together on
        /// Commit.
        /// </summary>
        internal class WBatchUpdater : IOMTransaction, IOMTransactionInternal
        {
            [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
            private static extern ParamListHolder.TParamListSafeHandle commit_batch(Wbase.WbaseSafeHandle list, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

            [DllImport("tcxpscom_native", CallingConvention = CallingConvention.Cdecl)]
            private static extern bool append_batch_update(Wbase.WbaseSafeHandle list, Wbase.WbaseSafeHandle events, [MarshalAs(UnmanagedType.LPUTF8Str)] string table, [MarshalAs(UnmanagedType.LPUTF8Str)] string idfield);

            private readonly ParamListHolderPtr list_ = new ParamListHolderPtr();
            private readonly List<Wbase> queued_ = new List<Wbase>();
            private readonly HashSet<Wbase> entered_ = new HashSet<Wbase>(ReferenceEqualityComparer.Instance);

            internal WBatchUpdater(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public bool IsEmpty => queued_.Count == 0;

            /// <summary>
            /// False when the object is already part of this batch, so that objects which queue
            /// each other (a DN and its extension) are queued once.
            /// </summary>
            internal bool Enter(Wbase obj) => entered_.Add(obj);

            internal void Upsert(Wbase obj)
            {
                obj.save();
                if (!obj.save_batch(list_.NativePtr))
                    throw new InvalidOperationException($"{Name}: {obj} cannot be saved");
                queued_.Add(obj);
            }

            internal void Delete(params Wbase[] objs)
            {
                foreach (var obj in objs.Where(x => x != null))
                {
                    obj.delete();
                    if (!obj.delete_batch(list_.NativePtr))
                        throw new InvalidOperationException($"{Name}: {obj} cannot be deleted");
                    queued_.Add(obj);
                }
            }

            internal void apply_changes(params Wbase[] objs)
            {
                foreach (var obj in objs.Where(x => x != null))
                    obj.apply_changes(this);
            }

            internal void apply_delete(params Wbase[] objs)
            {
                foreach (var obj in objs.Where(x => x != null))
                    obj.apply_delete(this);
            }

            public IOMTransaction AppendUpdate(params IOMSnapshot[] objs)
            {
                apply_changes(objs.Cast<Wbase>().ToArray());
                return this;
            }

            public IOMTransaction AppendDelete(params IOMSnapshot[] objs)
            {
                apply_delete(objs.Cast<Wbase>().ToArray());
                return this;
            }

            public bool AppendUpdate(ParamListHolderPtr theevents, string table, string idfield)
            {
                return append_batch_update(list_.NativePtr, theevents.NativePtr, table, idfield);
            }

            internal WBatchResult Commit()
            {
                var result = new WBatchResult(Name, commit_batch(list_.NativePtr, Name));
                queued_.Clear();
                entered_.Clear();
                return result;
            }

            IOMTransactionResult IOMTransaction.Commit() => Commit();

            internal static WBatchResult SaveBatch<T>(T owner, params Wbase[] objs) where T : Wbase
            {
                using var batch = new WBatchUpdater($"Save {owner}");
                batch.apply_changes(objs);
                var result = batch.Commit();
                foreach (var obj in objs)
                    obj.ResetAttached();
                return result;
            }

            internal static WBatchResult DeleteBatch<T>(T owner, params Wbase[] objs) where T : Wbase
            {
                using var batch = new WBatchUpdater($"Delete {owner}");
                batch.apply_delete(objs);
                return batch.Commit();
            }

            public void Dispose()
            {
                list_.Dispose();
            }

            /// <summary>
            /// What the store did with a committed batch: the inserted, updated and deleted records
            /// with the IDs the store gave them.
            /// </summary>
            internal class WBatchResult : IOMTransactionResult
            {
                private readonly ParamListHolder.TParamListSafeHandle result_;

                internal WBatchResult(string name, ParamListHolder.TParamListSafeHandle result)
                {
                    Name = name;
                    result_ = result;
                }

                public string Name { get; }

                public string Explanation => ParamListHolder.get_paramlist_string(result_, "explanation").fromUTF8();

                internal bool ReloadFromBatch<T>(WbaseT<T> obj) where T : WbaseT<T>, new()
                {
                    return obj.reload_from_batch(result_);
                }

                /// <summary>
                /// Reloads every live wrapper of type T that the batch touched.
                /// </summary>
                internal bool ReloadAllInBatch<T>() where T : WbaseT<T>, new()
                {
                    return WbaseT<T>.reload_batch(result_);
                }

                public void Dispose()
                {
                    result_.Dispose();
                }
            }
        }
    }
}
