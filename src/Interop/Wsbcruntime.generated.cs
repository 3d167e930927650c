/*
 * Wraps a native parameter list that holds an SBCRUNTIMEDATA record and reads its values only as
 * strings, either by key or as a whole dictionary. The static constructor fixes the class name and
 * the ID column.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration.Interop
{
	#region Wsbcruntime

	internal class Wsbcruntime : WParamListHolder<Wsbcruntime>, SbcRuntimeData
	{
		public override string ToString()
		{
			// When the base returns null, an empty string is returned instead.
			return base.ToString() ?? "";
		}
		
		static Wsbcruntime()
		{
			ClassName = "SBCRUNTIMEDATA";
			IdField = "ID";
		}
		
		public Wsbcruntime() : base()
		{}

		internal Wsbcruntime(ParamListHolder.TParamListSafeHandle nativeObj) : base(nativeObj)
		{}

		internal Wsbcruntime(ParamListHolder original_data) : this(ParamListHolder.construct_WParamListHolder(original_data))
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
