/*
 * Wraps a native field-list record of class "REGISTRATION" and exposes it through the
 * RegistrarRecord interface. Each field is read by name through a LazyExStandalone holder created
 * in InitLazyReaders, which both constructors call, so a field is parsed only when it is
 * requested.
 */
using System;

namespace SOLLAVEX.Configuration.Interop
{
	internal class Wregistration : WParamListHolder<Wregistration>, RegistrarRecord
	{
		static Wregistration()
		{
			ClassName = "REGISTRATION";
			IdField = "ID";
		}
		public Wregistration() : base() { InitLazyReaders(); }
		internal Wregistration(ParamListHolder.TParamListSafeHandle nativeObj) : base(nativeObj) { InitLazyReaders(); }
		internal Wregistration(ParamListHolder original_data) : this(ParamListHolder.construct_WParamListHolder(original_data)) { }

		private LazyExStandalone<string> _contact = null;
		private LazyExStandalone<string> _userAgent = null;
		private LazyExStandalone<string> _sourceAddress = null;
		private LazyExStandalone<DN> _dnid = null;
		private LazyExStandalone<DateTime> _expires = null;
		private LazyExStandalone<DNRef> _dnref = null;
		internal string contact { get => _contact.Value; }
		internal string userAgent { get => _userAgent.Value; }
		internal string sourceAddress { get => _sourceAddress.Value; }
		internal DN dnid { get => _dnid.Value; }
		internal DateTime expires { get => _expires.Value; }
		private DNRef dnref { get => _dnref.Value; }

		private void InitLazyReaders()
		{
			_contact = new LazyExStandalone<string>(() => { return GetString("contact"); });
			_userAgent = new LazyExStandalone<string>(() => { return GetString("userAgent"); });
			_sourceAddress = new LazyExStandalone<string>(() => { return GetString("sourceAddress"); });
			// The lambda reads the _dnref field only when it runs, so assigning _dnref on the next
			// line is fine; a DNRef that is not a Wdn becomes null before BuildEntity.
			_dnid = new LazyExStandalone<DN>(() => { return Wdn.BuildEntity(_dnref.Value as Wdn); });
			// The integer "dnid" field is looked up as a Wdn by its ID.
			_dnref = new LazyExStandalone<DNRef>(() => { return Wdn.create_by_ID(GetInt32("dnid")); });
			_expires = new LazyExStandalone<DateTime>(() =>
			{
				long ts = 0;
				try
				{
					// "expires" is read as whole seconds and multiplied by 10,000,000 ticks per
					// second; for example, "60" gives 600,000,000 ticks, one minute after the 1601
					// base.
					ts = long.Parse(GetString("expires"));
					ts *= 10000000L;
				}
				catch { }
				return new DateTime(new DateTime(1601, 1, 1).Ticks + ts, DateTimeKind.Utc);
			});
		}
		#region RegistrarRecord implementation
		public DateTime Expires => expires;

		public DN DN => dnid;

		public string SourceAddress => sourceAddress;

		public string UserAgent => userAgent;

		public string Contact => contact;

		public DNRef DNRef => dnref;
		/// <summary>
		/// Reads any field by name directly on each call, without the lazy holders.
		/// </summary>
		public string this[string key] => GetString(key);

		#endregion
		public override string ToString()
		{
			return $"{base.ToString()}: - {(this as RegistrarRecord).DN} - {(this as RegistrarRecord).SourceAddress} - {(this as RegistrarRecord).Expires} - {(this as RegistrarRecord).UserAgent}";
		}
	}
}
