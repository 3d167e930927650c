/*
 * Wraps one native parameter-list record of a statistics class; the lowercase class name is used
 * as its table name. Static finders load every record of a class, or only those whose "__name"
 * matches, and stamp each wrapper with its table and class. Key/value edits go through string
 * setters that refuse "id" and "__name". The first edit on an attached record rewrites its whole
 * content via clearall, which detaches it. The name sits in a lazy wrapper that is written through
 * before update, save and new-record batch saves.
 */
namespace SOLLAVEX.Configuration.Interop {
    using System;
    using System.Collections.Generic;
    using SOLLAVEX.Configuration.Exceptions;

    internal class Wstatistics : WParamListHolder<Wstatistics>, SOLLAVEX.Configuration.Statistics, IOMRemovable, IOMSnapshot {
        #region static

        static Wstatistics() {
            Wstatistics.ClassName = "STATISTICS";
            Wstatistics.IdField = "id";
        }

        internal static Wstatistics[] GetAllStatistics(string statClassName) {
            var actualStatisticsTableName = statClassName.ToLowerInvariant();
            // The delegate runs the native call, which reports the number of returned handles
            // through sz.
            var statistics = CreateFromIntPtrArray((out int sz) => ParamListHolder.get_WParamListHolder_all(statClassName, out sz));
            foreach (var stat in statistics) {
                stat._statistics_table = actualStatisticsTableName;
                stat.className_ = statClassName;
            }

            return statistics;
        }

        internal static Wstatistics[] GetStatisticsByName(string statClassName, string name = null) {
            var actualStatisticsTableName = statClassName.ToLowerInvariant();
            bool all = name == null;
            // A null name passes null field and value, so the search is unfiltered; otherwise it
            // matches "__name" exactly.
            var statistics = CreateFromIntPtrArray((out int sz) => ParamListHolder.direct_search_object(statClassName, statClassName.ToLowerInvariant(), all ? null : "__name", all ? null : name, out sz));
            foreach (var stat in statistics) {
                stat._statistics_table = actualStatisticsTableName;
                stat.className_ = statClassName;
            }

            return statistics;
        }

        #endregion
        #region constructors

        public Wstatistics() {
            InitLazyReaders();
        }

        internal Wstatistics(string className, ParamListHolder.TParamListSafeHandle nativeObj) : base(nativeObj) {
            _statistics_table = className.ToLowerInvariant();
            className_ = className;
            InitLazyReaders();
        }

        #endregion
        #region internal constructors

        /// <summary>
        /// A null source marks the record detached from the start, so edits skip the content
        /// rewrite.
        /// </summary>
        internal Wstatistics(string className, ParamListHolder original_data) : this(className, ParamListHolder.construct_WParamListHolder(original_data)) {
            if (original_data == null) {
                detached = true;
            }
        }

        internal Wstatistics(string objTypeName) : this(objTypeName, (ParamListHolder)null) { }

        #endregion

        #region public members

        public string this[string key] {
            get => GetString(key);
            set {
                // These keys are held apart: id identifies the row, and __name is managed by the
                // lazy name wrapper.
                if (key == "id" || key == "__name") {
                    throw new ObjectSavingException("'id' and '__name' are reserved values", null);
                }
                if (!detached) {
                    // Reading content and assigning it back runs clearall and replays every other
                    // key; clearall sets detached, so this rewrite happens once and the replayed
                    // setter calls do not recurse.
                    content = content;
                }
                SetString(key, value);
            }
        }

        public bool update(bool refresh_after_update) {
            ___name.Save();
            // When a refresh is requested, the uppercase table name is passed; otherwise null is
            // passed.
            bool res = ParamListHolder.update_object(Ptr, refresh_after_update ? _statistics_table.ToUpperInvariant() : null, _statistics_table, IdField);
            if (!res) {
                throw new ObjectSavingException("Statistic update failed", null);
            }

            // Reached only on success, since a failed update throws first.
            ___name.Reset();
            detached = true;
            return true;
        }

        public void clearall() {
            // Id and name are captured first because discard_all_data wipes them. The id is
            // restored only when it is non-zero. The name is always written back, even when null.
            int id = GetInt32(IdField);
            string name = ___name.Value;
            ___name.Reset();
            ParamListHolder.discard_all_data(Ptr);
            detached = true;
            SetString("__name", name);
            if (id != 0) {
                SetInt32(IdField, id);
            }
        }

        #endregion
        #region internals
        internal override bool save_batch(Wbase.WbaseSafeHandle list) {
            // Only a record without an id (ID 0) flushes its pending name here.
            if (ID == 0) {
                ___name.Save();
            }
            return ParamListHolder.save_batch_WParamListHolder(Ptr, _statistics_table, IdField, list);
        }

        internal Dictionary<string, string> content {
            get {
                // The reserved keys are dropped, so {id:5, __name:a, x:1} yields {x:1}; this is
                // also what the setter replays.
                var result = GetAllStringValues();
                result.Remove(IdField);
                result.Remove("__name");
                return result;
            }
            set {
                clearall();
                foreach (var v in value) {
                    this[v.Key] = v.Value;
                }
            }
        }

        internal override bool delete_batch(Wbase.WbaseSafeHandle list) {
            return ParamListHolder.delete_batch_WParamListHolder(Ptr, _statistics_table, IdField, list);
        }

        internal string __name {
            get => ___name.Value;
            set {
                // Same one-time content rewrite as the indexer, so the name change lands on a
                // detached record.
                if (!detached) {
                    content = content;
                }
                ___name.Value = value;
            }
        }

        LazyExStandalone<string> ___name;

        private void InitLazyReaders() {
            // Reads and writes of the name go through these delegates to the "__name" field.
            ___name = new LazyExStandalone<string>(() => GetString("__name"), (x) => SetString("__name", x));
        }

        internal override void save() {
            ___name.Save();
        }

        internal override void delete() {
        }

        #endregion
        #region workaround internals
        private string _statistics_table;
        private bool detached;
        private string className_;
        #endregion
        #region ObjectModel v5
        public string GetName() {
            return __name;
        }

        public bool update() {
            return update(false);
        }

        /// <summary>
        /// Hides object.GetType and returns the class name in upper case.
        /// </summary>
        public new string GetType() {
            return className_.ToUpperInvariant();
        }

        public string[] GetArray(string a) {
            return GetStringArray(a);
        }

        public void Delete() {
            // A record with ID 0 has no row to delete, so no native call is made.
            if (ID != 0) {
                ParamListHolder.delete_object(Ptr, _statistics_table, IdField);
            }
        }

        public override string ToString() {
            return base.ToString() + $": {className_}.{ID}:{__name}";
        }
        #endregion
        #region IOMSnapshot
        public Dictionary<string, string> Content { get => content; set => content = value; }
        public IOMSnapshot Clone() {
            var ptr = ParamListHolder.construct_WParamListHolder_by_ID(className_, ID);
            // An invalid handle means the native side produced no record for this ID, and null is
            // returned.
            if (ptr.IsInvalid) {
                return null;
            }
            return new Wstatistics(className_, ptr);
        }

        #endregion
    }
}
