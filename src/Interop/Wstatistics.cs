/*
 * Wraps a native key-value list as a statistics record in a table named by the lower-case class
 * name, keyed by "id" and with a reserved "__name" field. Bulk queries stamp each result with its
 * table and class name. The first write to a record that is not detached rewrites its whole
 * content through clearall. Native save and delete calls receive the table name and the id field.
 */
using System.Collections.Generic;
using static SOLLAVEX.Configuration.Interop.ParamListHolder;
using SOLLAVEX.Configuration.Exceptions;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration.Interop
{
	class Wstatistics : WParamListHolder<Wstatistics>, Statistics
	{
		string _statistics_table;

		LazyExStandalone<string> ___name;

		/// <summary>
		/// Stays false until the record is built without source data, updated or cleared; while it
		/// is false, the first write rewrites the content in place.
		/// </summary>
		bool detached = false;

		string className_;

		static Wstatistics()
		{
			ClassName = "STATISTICS";
			IdField = "id";
		}


		#region Get from native DLL
		internal static Wstatistics[] GetAllStatistics(string statClassName)
		{
			var lower_case_class_name = statClassName.ToLowerInvariant();
			var res = CreateFromIntPtrArray((out int sz) => get_WParamListHolder_all(statClassName, out sz));
			foreach (var v in res)
			{
				v._statistics_table = lower_case_class_name;
				v.className_ = statClassName;
			}
			return res;
		}

		internal static Wstatistics[] GetStatisticsByName(string statClassName, string name= null)
		{
			var lower_case_class_name = statClassName.ToLowerInvariant();
			var all = name == null;
			// A null name passes a null field and value; a given name filters on __name, so
			// ("Calls", "q1") searches table "calls" for __name equal to "q1".
			var res = CreateFromIntPtrArray((out int sz) => 
				direct_search_object(statClassName, statClassName.ToLowerInvariant(), all ? null : "__name", all ? null : name, out sz));
			foreach (var v in res)
			{
				v._statistics_table = lower_case_class_name;
				v.className_ = statClassName;
			}
			return res;
		}
		#endregion

		public Wstatistics() { InitLazyReaders(); }

		internal Wstatistics(string className, TParamListSafeHandle nativeObj) : base(nativeObj)
		{
			_statistics_table = className.ToLowerInvariant();
			className_ = className;
			InitLazyReaders();
		}

		internal Wstatistics(string className, ParamListHolder original_data)
			: this(className, construct_WParamListHolder(original_data))
		{
			if (original_data == null)
				detached = true;
		}


		public string this[string key]
		{
			get { return GetString(key); }
			set
			{
				if (key == IdField || key == "__name")
					throw new ObjectSavingException("'id' and '__name' are reserved values");
				// Assigning content to itself calls clearall, which sets detached, so the content
				// setter's own writes through this indexer skip this step and do not recurse.
				if (!detached) { content = content; }
				SetString(key, value);
			}
		}

		public bool update(bool refresh_after_update)
		{
			___name.Save();
			// Passes the upper-case table name only when a refresh is requested, otherwise null. A
			// failed write throws, and the name cache is reset so the next read fetches the stored
			// value.
			if (!update_object(Ptr, refresh_after_update ? _statistics_table.ToUpperInvariant() : null,
				_statistics_table, IdField))
				throw new ObjectSavingException("Statistic update failed");
			___name.Reset();
			detached = true;
			return true;
		}

		/// <summary>
		/// Keeps the name, and the id when it is nonzero, across discard_all_data, so a cleared
		/// record keeps its identity fields.
		/// </summary>
		public void clearall()
		{
			var id = GetInt32(IdField);
			var name = ___name.Value;
			___name.Reset();
			discard_all_data(Ptr);
			detached = true;
			SetString("__name", name);
			if (id != 0)
				SetInt32(IdField, id);
		}

		internal override bool save_batch(WbaseSafeHandle list)
		{
			// Only an unsaved record (ID 0) writes its pending name before the batch save.
			if (ID == 0)
				___name.Save();
			return save_batch_WParamListHolder(Ptr, _statistics_table, IdField, list);
		}

		internal override bool delete_batch(WbaseSafeHandle list)
		{
			return delete_batch_WParamListHolder(Ptr, _statistics_table, IdField, list);
		}
		#region Content property
		internal Dictionary<string, string> content
		{
			get
			{
				var res = GetAllStringValues();
				res.Remove(IdField);
				res.Remove("__name");
				return res;
			}
			set
			{
				clearall();
				foreach (var kvp in value)
					this[kvp.Key] = kvp.Value;
			}
		}


		internal string __name
		{
			get { return ___name.Value; }
			set
			{
				if (!detached) { content = content; }
				___name.Value = value;
			}
		}

		void InitLazyReaders()
		{
			___name = new
				LazyExStandalone<string>(() => GetString("__name"), x => SetString("__name", x));
		}

		internal override void save()
		{
			___name.Save();
		}

		internal override void delete() { }
		
		#endregion

		#region OM implementation

		#region Constructors
		internal Wstatistics(string objTypeName) : this(objTypeName, (ParamListHolder) null) {}
		#endregion

		public string GetName() { return __name; }
		public bool update() { return update(false); }
		public string GetType() { return className_.ToUpperInvariant(); }
		public string[] GetArray(string a) { return GetStringArray(a); }

		public void Delete()
		{
			if (ID!= 0)
				delete_object(Ptr, _statistics_table, IdField);
		}
		#endregion

		public override string ToString()
		{
			return $"{base.ToString()}: {className_}.{ID}:{__name}";
		}

		#region IOMSnapshot implementation

		public Dictionary<string, string> Content { get { return content; } set { content = value; } }

		/// <summary>
		/// Returns null when the native lookup by class name and ID yields an invalid handle.
		/// </summary>
		public IOMSnapshot Clone()
		{
			var obj = construct_WParamListHolder_by_ID(className_, ID);
			return obj.IsInvalid ? null : new Wstatistics(className_, obj);
		}

		#endregion
	}
}
