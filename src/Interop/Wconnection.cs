/*
 * One leg of a call, kept by the native call manager as a parameter list of class CONNECTION with
 * key field ID. The DN fields hold DN IDs; the attached data of the leg is read by name through
 * the indexer. The call manager alone writes these records, so save and delete are not offered.
 */
using System;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wconnection : WParamListHolder<Wconnection>, ActiveConnection
    {
        static Wconnection()
        {
            ClassName = "CONNECTION";
            IdField = "ID";
        }

        public Wconnection() { }

        internal Wconnection(ParamListHolder.TParamListSafeHandle nativeObjPtr) : base(nativeObjPtr) { }

        public int CallID => GetInt32("callid");

        public int CallConnectionID => GetInt32("legid");

        public int PartyConnectionID => GetInt32("partyid");

        public int ReferredBy => GetInt32("referredby");

        public ConnectionStatus Status => (ConnectionStatus)GetInt32("status");

        public DateTime LastChangeStatus => DateTime.FromFileTimeUtc(GetInt64("laststatuschange"));

        public bool IsInbound => GetInt32("inbound") != 0;

        public bool IsOutbound => !IsInbound;

        public string ExternalParty => GetString("externalparty");

        public string this[string name] => GetString(name);

        public DN DN => Wdn.BuildEntity(DNOf("dnid"));

        public DN OnBehalfOf => Wdn.BuildEntity(DNOf("onbehalfof"));

        public DN InternalParty => Wdn.BuildEntity(DNOf("internalparty"));

        public DN OriginatedBy => Wdn.BuildEntity(DNOf("originatedby"));

        public DNRef RouteTarget => DNOf("routetarget");

        private Wdn DNOf(string field)
        {
            var id = GetInt32(field);
            return id == 0 ? null : Wdn.create_by_ID(id);
        }

        public ActiveConnection GetPartyConnection()
        {
            var id = PartyConnectionID;
            return id == 0 ? null : create_by_ID(id);
        }

        internal override void save() => throw new NotSupportedException("Connections are kept by the call manager");

        internal override void delete() => throw new NotSupportedException("Connections are kept by the call manager");
    }
}
