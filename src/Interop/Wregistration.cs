/*
 * Wraps one read-only registration record that the native store holds as a parameter list of named
 * fields, with class name REGISTRATION and key field ID. Each property reads its field on first
 * access through a lazy reader set up in InitLazyReaders. The extension is loaded from the numeric
 * dnid field and then turned into a DN, and the expiry string becomes a UTC DateTime.
 */
using System;
using static SOLLAVEX.Configuration.Interop.ParamListHolder;
using System.Web;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wregistration : WParamListHolder<Wregistration>, RegistrarRecord
    {
        /// <summary>
        /// Sets the record class and key field that the generic base uses for this type.
        /// </summary>
        static Wregistration()
        {
            ClassName = "REGISTRATION";
            IdField = "ID";
        }

        public Wregistration() : base()
        {
            this.InitLazyReaders();
        }
        
        internal Wregistration(TParamListSafeHandle nativeObj) : 
                base(nativeObj)
        {
            this.InitLazyReaders();
        }

        internal Wregistration(ParamListHolder original_data)
                : this(construct_WParamListHolder(original_data))
        {
        }
        
        private LazyExStandalone<string> _contact;
        
        private LazyExStandalone<string> _userAgent;
        
        private LazyExStandalone<string> _sourceAddress;
        
        private LazyExStandalone<DN> _dnid;
        
        private LazyExStandalone<DateTime> _expires;
        
        private LazyExStandalone<DNRef> _dnref;
        
        internal string contact
        {
            get
            {
                return this._contact.Value;
            }
        }
        
        internal string userAgent
        {
            get
            {
                return this._userAgent.Value;
            }
        }
        
        internal string sourceAddress
        {
            get
            {
                return this._sourceAddress.Value;
            }
        }
        
        internal DN dnid
        {
            get
            {
                return this._dnid.Value;
            }
        }
        
        internal DateTime expires
        {
            get
            {
                return this._expires.Value;
            }
        }
        
        private DNRef dnref
        {
            get
            {
                return this._dnref.Value;
            }
        }
        
        private void InitLazyReaders()
        {
            this._contact = new LazyExStandalone<string>((() => this.GetString("contact")), null);
            this._userAgent = new LazyExStandalone<string>((() => this.GetString("userAgent")), null);
            this._sourceAddress = new LazyExStandalone<string>((() => this.GetString("sourceAddress")), null);
            // The lambda reads _dnref only when it is evaluated, so assigning _dnref on the next
            // line is early enough. Reading dnid loads dnref first.
            this._dnid = new LazyExStandalone<DN>((() => Wdn.BuildEntity((Wdn)_dnref.Value)), null);
            this._dnref = new LazyExStandalone<DNRef>((() => Wdn.create_by_ID(this.GetInt32("dnid"))), null);
            this._expires = new LazyExStandalone<DateTime>((() =>
                {
                    // The field counts whole seconds after the base date on the return line and is
                    // scaled by TicksPerSecond (10,000,000). For example, "60" gives 600,000,000
                    // ticks, one minute after that date. If GetString or Parse throws, l stays 0
                    // and the base date itself is returned.
                    long l = 0;
                    try
                    {
                        l = long.Parse(this.GetString("expires"));
                        l = l * TimeSpan.TicksPerSecond;
                    }
                    catch
                    {}
                    return new DateTime(new DateTime(1601, 1, 1).Ticks + l, System.DateTimeKind.Utc);
                }), null);
        }
        
        /// <summary>
        /// Registrations are read-only records, so save and delete always throw.
        /// </summary>
        internal override void save() => throw new NotImplementedException();

        internal override void delete() => throw new NotImplementedException();

        public override string ToString() => $"{base.ToString()}: - {DN} - {SourceAddress} - {Expires} - {UserAgent}";

        public DateTime Expires => expires;

        public DN DN => dnid;

        public string SourceAddress => sourceAddress;

        public string UserAgent => userAgent;

        public string Contact => contact;

        public DNRef DNRef => dnref;

        /// <summary>
        /// Reads any named field as a string on each call, with no caching.
        /// </summary>
        public string this[string key] => GetString(key);
    }
}
