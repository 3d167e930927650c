/*
 * Wraps a native parameter list that holds a MEDIASTATS record and gives read-only string access
 * to it, either by key through the indexer or as a full dictionary. The static constructor sets
 * the record class name and its ID column once, before the type is first used.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration.Interop
{
	#region Wmediastats

	internal class Wmediastats : WParamListHolder<Wmediastats>, MediaStatsData
	{
		public string Name
		{
			get { return GetString("__name"); }
		}

		public override string ToString()
		{
			// Adds the value stored under the "__name" key, so the text reads as the base text,
			// then ": ", then the name.
			return base.ToString() + ": " + Name;
		}
		
		static Wmediastats()
		{
			ClassName = "MEDIASTATS";
			IdField = "ID";
		}
		
		public Wmediastats() : base()
		{}

		internal Wmediastats(ParamListHolder.TParamListSafeHandle nativeObj) : base(nativeObj)
		{}

		internal Wmediastats(ParamListHolder original_data) : this(ParamListHolder.construct_WParamListHolder(original_data))
		{}

		public IDictionary<string, string> FullContent => GetAllStringValues();

		public string this[string idx] => GetString(idx);


		internal override void save()
		{
			throw new NotImplementedException();
		}

		internal override void delete()
		{
			throw new NotImplementedException();
		}
	}
	#endregion
}
