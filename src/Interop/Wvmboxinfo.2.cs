/*
 * Exposes two integer counters stored in a native parameter list under the keys "total" and "new".
 * Each is cached in a LazyExStandalone that reads with GetInt32 and writes with SetInt32. save()
 * and delete() pass the class name, lowercased, together with the ID field, to update_object and
 * delete_object.
 */
using static SOLLAVEX.Configuration.Interop.Wextension;
using static SOLLAVEX.Configuration.Interop.Wfqdncontext;

namespace SOLLAVEX.Configuration.Interop
{
    class Wvmboxinfo : WParamListHolder<Wvmboxinfo>
    {
        #region interface


        public int totalmsgs
        {
            get
            {
                return _totalmsgs.Value;
            }
            set
            {
                _totalmsgs.Value = value;
            }
        }
                public int newmsgs
        {
            get
            {
                return _newmsgs.Value;
            }
            set
            {
                _newmsgs.Value = value;
            }
        }
                        #endregion

        public Wvmboxinfo()
        {
            InitLazyReaders();
        }
        internal Wvmboxinfo(ParamListHolder.TParamListSafeHandle nativeObjPtr):base(nativeObjPtr)
        {
            InitLazyReaders();
        }
        public Wvmboxinfo(ParamListHolder original_data) : this(ParamListHolder.construct_WParamListHolder(original_data))
        {
        }

        /// <summary>
        /// Runs once before first use, setting the static ClassName and IdField that save() and
        /// delete() read.
        /// </summary>
        static Wvmboxinfo()
        {
                        WParamListHolder<Wvmboxinfo>.ClassName = "VMBOXINFO";
                        WParamListHolder<Wvmboxinfo>.IdField = "ID";
        }

        LazyExStandalone<int> _totalmsgs;
        LazyExStandalone<int> _newmsgs;
        
        /// <summary>
        /// Both constructors call this, so each instance gets its own caches bound to its own list.
        /// For example, setting newmsgs to 2 hands 2 to the cache, whose writer calls
        /// SetInt32("new", 2).
        /// </summary>
        private void InitLazyReaders()
        {
                                    _totalmsgs = new LazyExStandalone<int>(()=> GetInt32("total"), 
                (x) => { SetInt32("total", x); });
            
                        _newmsgs = new LazyExStandalone<int>(()=> GetInt32("new"), 
                (x) => { SetInt32("new", x); });
            
        }
                /// <summary>
                /// For example, ClassName "VMBOXINFO" is passed as is and lowercased to
                /// "vmboxinfo", along with IdField "ID".
                /// </summary>
                internal override void save()
        {
            update_object(Ptr, WParamListHolder<Wvmboxinfo>.ClassName, WParamListHolder<Wvmboxinfo>.ClassName.ToLowerInvariant(), WParamListHolder<Wvmboxinfo>.IdField);
        }
        internal override void delete()
        {
            delete_object(Ptr, ClassName.ToLowerInvariant(), IdField);
        }
    }
}
