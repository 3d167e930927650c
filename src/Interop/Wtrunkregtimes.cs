/*
 * The registration times of one external line, kept by the native core as a parameter list of
 * class TRUNKREGTIMES whose ID is the line's ID. Each time is read by name through the indexer.
 */
namespace SOLLAVEX.Configuration.Interop
{
    internal class Wtrunkregtimes : WParamListHolder<Wtrunkregtimes>, TrunkRegTimes
    {
        static Wtrunkregtimes()
        {
            ClassName = "TRUNKREGTIMES";
            IdField = "ID";
        }

        public Wtrunkregtimes() { }

        internal Wtrunkregtimes(ParamListHolder.TParamListSafeHandle nativeObjPtr) : base(nativeObjPtr) { }

        public ExternalLine Line => Wexternalline.create_by_ID(ID);

        public string this[string idx] => GetString(idx);

        public System.Collections.Generic.IDictionary<string, string> FullContent => GetAllStringValues();

        internal override void save() => ParamListHolder.update_object(Ptr, ClassName, ClassName.ToLowerInvariant(), IdField);

        internal override void delete() => ParamListHolder.delete_object(Ptr, ClassName.ToLowerInvariant(), IdField);
    }
}
