/*
 * Exposes registrar records for reading only. Lookup by ID and the full list come from
 * Wregistration, and both single and array creation from XML throw NotSupportedException.
 */
using System;
using System.Xml.Linq;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration
{
    public class OMRegistrarRecordInterfaceAttribute : OMMainInterfaceAttribute, IOMGetter<RegistrarRecord>
    {
        public OMRegistrarRecordInterfaceAttribute() : base(false)
        {
        }

        public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("DN object cannot be created using OMDNInterface attribute");
        }

        /// <summary>
        /// Because CreateArray is overridden as well, a list of these records in XML also throws
        /// instead of being built.
        /// </summary>
        public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
        {
            throw new NotSupportedException("array of DN objects cannot be created using OMDNInterface attribute");
        }

        RegistrarRecord IOMGetter<RegistrarRecord>.GetByID(int id)
        {
            return Wregistration.create_by_ID(id);
        }

        RegistrarRecord[] IOMGetter<RegistrarRecord>.All()
        {
            return Wregistration.All;
        }
    }
}
