/*
 * Exposes SBC runtime data for reading only. Lookup by ID and the full list come from Wsbcruntime,
 * and both single and array creation from XML throw NotSupportedException.
 */
using System;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public class OMSbcRuntimeDataInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<SbcRuntimeData>
    {
        public OMSbcRuntimeDataInterfaceAttribute() : base(false)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("DN object cannot be created using OMDNInterface attribute");
        }

        /// <summary>
        /// Because CreateArray is overridden as well, a list of these entries in XML also throws
        /// instead of being built.
        /// </summary>
        public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("array of DN objects cannot be created using OMDNInterface attribute");
        }

        SbcRuntimeData IOMGetter<SbcRuntimeData>.GetByID(int id)
        {
            return Wsbcruntime.create_by_ID(id);
        }

        SbcRuntimeData[] IOMGetter<SbcRuntimeData>.All()
        {
            return Wsbcruntime.All;
        }
    }
}
