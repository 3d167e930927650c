/*
 * Exposes two kinds of read-only native key-value records as thin subclasses of the shared
 * parameter-list wrapper. Each class sets its class name and ID key in a static constructor, and
 * its members only read string values.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration.Interop
{
    internal class Wmediastats : WParamListHolder<Wmediastats>, MediaStatsData
    {
        /// <summary>
        /// Reads the "__name" key, and ToString appends it after the base text.
        /// </summary>
        public string Name
        {
            get
            {
                return GetString("__name");
            }
        }

        public override string ToString()
        {
            return base.ToString() + ": " + Name;
        }

        static Wmediastats()
        {
            ClassName = "MEDIASTATS";
            IdField = "ID";
        }

        public Wmediastats() : base() { }
        internal Wmediastats(TParamListSafeHandle nativeObj) : base(nativeObj) { }

        internal Wmediastats(ParamListHolder original_data) : this(construct_WParamListHolder(original_data)) { }

        #region MediaStatsData Members

        /// <summary>
        /// The new modifier hides a base member with the same name, so a caller holding a
        /// base-typed reference gets the base version instead.
        /// </summary>
        public new IDictionary<string, string> FullContent
        {
            get
            {
                return GetAllStringValues();
            }
        }

        public new string this[string idx]
        {
            get
            {
                return GetString(idx);
            }
        }
        #endregion
    }

    internal class Wsbcruntime : WParamListHolder<Wsbcruntime>, SbcRuntimeData
    {
        
        
        public override string ToString()
        {
            // Falls back to an empty string when the base returns null.
            return base.ToString() ?? "";
        }
        static Wsbcruntime()
        {
            ClassName = "SBCRUNTIMEDATA";
            IdField = "ID";
        }
        public Wsbcruntime()
            : base() { }

        internal Wsbcruntime(TParamListSafeHandle nativeObj) : base(nativeObj) { }

        internal Wsbcruntime(ParamListHolder original_data) : this(construct_WParamListHolder(original_data)) { }

        #region SbcRuntimeData Members

        public new IDictionary<string, string> FullContent
        {
            get
            {
                return GetAllStringValues();
            }
        }

        public new string this[string idx]
        {
            get
            {
                return GetString(idx);
            }
        }
        #endregion
    }
}
