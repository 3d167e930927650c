/*
 * Holds the message counts of one voicemail box as a generic parameter list identified as
 * VMBOXINFO with key field ID. The total and new counts are lazy fields that read and write the
 * list's "total" and "new" integer entries. save and delete pass the record to the generic update
 * and delete routines using the lowercase class name.
 */
namespace SOLLAVEX.Configuration.Interop
{
    internal class Wvmboxinfo : WParamListHolder<Wvmboxinfo>
    {
        static Wvmboxinfo()
        {
            ClassName = "VMBOXINFO";
            IdField = "ID";
        }

        public Wvmboxinfo() { InitLazyReaders(); }

        internal Wvmboxinfo(ParamListHolder.TParamListSafeHandle nativeObjPtr) : base(nativeObjPtr) { InitLazyReaders(); }

        public Wvmboxinfo(ParamListHolder original_data) : this(ParamListHolder.construct_WParamListHolder(original_data)) { }

        #region fields

        /// <summary>
        /// The value is read from the parameter list on first access; a value set here is written
        /// back through SetInt32.
        /// </summary>
        private LazyExStandalone<int> _totalmsgs;
        public int totalmsgs
        {
            get => _totalmsgs.Value;
            set => _totalmsgs.Value = value;
        }
        private LazyExStandalone<int> _newmsgs;
        public int newmsgs
        {
            get => _newmsgs.Value;
            set => _newmsgs.Value = value;
        }
        #endregion
        private void InitLazyReaders()
        {
            _totalmsgs = new LazyExStandalone<int>
            (
                () => GetInt32("total"),
                x => SetInt32("total", x)
            );
            _newmsgs = new LazyExStandalone<int>
            (
                () => GetInt32("new"),
                x => SetInt32("new", x)
            );
        }

        /// <summary>
        /// The update call takes the class name twice, as given and lowercased; "VMBOXINFO" becomes
        /// "vmboxinfo".
        /// </summary>
        internal override void save()
        {
            ParamListHolder.update_object(Ptr, ClassName, ClassName.ToLowerInvariant(), IdField);
        }

        internal override void delete()
        {
            ParamListHolder.delete_object(Ptr, ClassName.ToLowerInvariant(), IdField);
        }
    }
}
