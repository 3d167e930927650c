/*
 * Reads and writes an AvailableRouting property as XML. The property has three sections, NoAnswer,
 * Busy and NotRegistered, and each holds an InternalInactive flag plus AllCalls and Internal
 * destinations. When the property's element is absent, it falls back to an older layout in which
 * the parent node carries a ForwardingRules list. Destinations are converted by
 * DestinationSerializerAttribute.FromNode and ToNode, and every FromNode call shares one ref flag
 * whose negation becomes the result. The nested deserializer handles retries: it finds the
 * same-named profile on the owning extension, repeats against it and saves that extension.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using SOLLAVEX.Configuration.Interop;
namespace SOLLAVEX.Configuration
{
    public class AvailableRouteSerializerAttribute:OMSerializerAttribute
    {
        /// <summary>
        /// Hands the snapshot, property and node to the nested deserializer, so that its Repeat can
        /// cast the snapshot back to a profile.
        /// </summary>
        internal override OMPropertyDeserializer CreateOMPropertyDeserializer(OMSerializerAttribute parent,IOMSnapshot o,PropertyInfo p,XElement parentNode)
        {
            return new AvailableRouteOMPropertyDeserializer(){Parent=parent,Snapshot=o,Property=p,XMLNode=parentNode};
        }
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            // res is shared by reference across all six FromNode calls, and the method returns
            // !res, so any call that sets it makes the whole pass report false.
            bool res=false;
            XElement elementpresent=parentNode.Element(p.Name);
            if (elementpresent!=null)
            {
                // This is the extension owning the profile, or null when o is not a Wfwdprofile,
                // and it is handed to every FromNode call.
                var externalnumber=(o as Interop.Wfwdprofile)?.fkidextension;
                //NoAnswer
                AvailableRouting away=(AvailableRouting)p.GetValue(o);
                // The NoAnswer, Busy and NotRegistered children and their InternalInactive
                // attributes are required. A missing one throws NullReferenceException, and a
                // value other than true or false throws FormatException. Values go into the object
                // the property already holds, and the property itself is never set.
                var element=elementpresent.Element("NoAnswer");
                away.NoAnswer.InternalInactive = bool.Parse(element.Attribute("InternalInactive").Value.ToString());
                away.NoAnswer.AllCalls=DestinationSerializerAttribute.FromNode(element.Element("AllCalls"),externalnumber,ref res);
                away.NoAnswer.Internal=DestinationSerializerAttribute.FromNode(element.Element("Internal"),externalnumber,ref res);

                //Busy
                element=elementpresent.Element("Busy");
                away.Busy.InternalInactive = bool.Parse(element.Attribute("InternalInactive").Value.ToString());
                away.Busy.AllCalls=DestinationSerializerAttribute.FromNode(element.Element("AllCalls"),externalnumber,ref res);
                away.Busy.Internal=DestinationSerializerAttribute.FromNode(element.Element("Internal"),externalnumber,ref res);

                //NotRegistered
                element=elementpresent.Element("NotRegistered");
                away.NotRegistered.InternalInactive = bool.Parse(element.Attribute("InternalInactive").Value.ToString());
                away.NotRegistered.AllCalls=DestinationSerializerAttribute.FromNode(element.Element("AllCalls"),externalnumber,ref res);
                away.NotRegistered.Internal=DestinationSerializerAttribute.FromNode(element.Element("Internal"),externalnumber,ref res);
            }
            else
            {
                //try old format deserialization. the forwarding rules are here.
                var profilo=(Interop.Wfwdprofile)o;

                // The old format applies only when the property element is missing. The cast above
                // throws InvalidCastException unless o is a Wfwdprofile, and with no
                // ForwardingRules element either there is nothing to restore, so the pass returns
                // true.
                var forwardingRules=parentNode.Element("ForwardingRules");
                if (forwardingRules!=null)
                {
                    //.NET available forwarding rules list
                    //New object format deserialization 
                    var source=OMClassSerializationData.Create(typeof(Wextensionforward));
                    var context=new SerializationExtension.Context();
                    profilo.ForwardingRules=source.CreateArray(forwardingRules,profilo.fkidextension,context).Cast<ExtensionRule>().ToArray();

                    // If building the rules queued any repeat entries, the pass returns false at
                    // once; otherwise it reaches !res, which is true because this branch never
                    // touches res.
                    if (context.repeatList.Any())
                        return false;
                }
                else
                    return true;
            }
            return !res;
        }
        /// <summary>
        /// Returns null, so no element is written, when the property value is null or not an
        /// AvailableRouting. Otherwise it emits the exact layout that the new-format branch of
        /// DeserializeImpl reads back.
        /// </summary>
        public override XElement Serialize(object o,PropertyInfo p)
        {
            AvailableRouting routes=p.GetValue(o) as AvailableRouting;
            if (routes==null)
                return null;
            return new XElement(p.Name,
                new XElement("NoAnswer",
                    new XAttribute("InternalInactive",routes.NoAnswer.InternalInactive),
                    DestinationSerializerAttribute.ToNode("AllCalls",routes.NoAnswer.AllCalls),
                    DestinationSerializerAttribute.ToNode("Internal",routes.NoAnswer.Internal)
                ),
                new XElement("Busy",
                    new XAttribute("InternalInactive",routes.Busy.InternalInactive),
                    DestinationSerializerAttribute.ToNode("AllCalls",routes.Busy.AllCalls),
                    DestinationSerializerAttribute.ToNode("Internal",routes.Busy.Internal)
                ),
                new XElement("NotRegistered",
                    new XAttribute("InternalInactive",routes.NotRegistered.InternalInactive),
                    DestinationSerializerAttribute.ToNode("AllCalls",routes.NotRegistered.AllCalls),
                    DestinationSerializerAttribute.ToNode("Internal",routes.NotRegistered.Internal)
                )
            );
        }
        //L'unico modo per serializzare l'away routing è ricreare completamente la sua parte interna.
        //questo spesso però, causa un errore di "questo oggetto non esiste in sistemi" perchè il profilo a cui fa capo al changeset non era salvato.
        //la soluzione in questo serializzatore è di ricrearsi la parte interna, salvarela e quindi riprovare
        internal class AvailableRouteOMPropertyDeserializer:OMPropertyDeserializer
        {
            /// <summary>
            /// Finds the profile with the snapshot's name in its extension's FwdProfiles and passes
            /// it to the base Repeat overload; First throws InvalidOperationException if no profile
            /// has that name.
            /// </summary>
            public override bool Repeat(out OMPropertyDeserializer stateToRepeat)
            {
                //a questo punto localizza il profilo che sta lavorando, salvalo e riprovalo
                var profile=(Interop.Wfwdprofile)Snapshot;
                if (Repeat(profile.fkidextension.FwdProfiles.First(x=>x.Name==profile.Name),out stateToRepeat))
                {                    
                    // The save happens only after the base Repeat succeeds, so a false result
                    // leaves the extension unsaved and stateToRepeat as the base overload set it.
                    profile.fkidextension.Save();
                    return true;
                }
                return false;
            }
        }
    }
}
