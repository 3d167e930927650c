/*
 * Reads and writes an AwayRouting property as XML with Internal and External sections. Each
 * section holds an OutOfHoursInactive flag plus AllHours and OutOfOfficeHours destinations,
 * converted by DestinationSerializerAttribute. There is no fallback format: an absent element
 * leaves the object untouched and the pass reports success. The nested deserializer retries
 * against the same-named profile on the owning extension, saving that extension before asking for
 * the retry.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
namespace SOLLAVEX.Configuration
{
    public class AwayRouteSerializerAttribute:OMSerializerAttribute
    {
        /// <summary>
        /// Carries the snapshot into the nested deserializer, whose Repeat relies on it being a
        /// Wfwdprofile.
        /// </summary>
        internal override OMPropertyDeserializer CreateOMPropertyDeserializer(OMSerializerAttribute parent,IOMSnapshot o,PropertyInfo p,XElement parentNode)
        {
            return new AwayRouteOMPropertyDeserializer(){Parent=parent,Snapshot=o,Property=p,XMLNode=parentNode};
        }
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            // res collects FromNode's flag over four destination reads, and the result is !res;
            // when the element is missing, res stays false and the method returns true.
            bool res=false;
            XElement elementpresent=parentNode.Element(p.Name);
            if (elementpresent!=null)
            {                
                // This is null when o is not a Wfwdprofile, and it is passed unchanged to each
                // FromNode call.
                var externalnumber=(o as Interop.Wfwdprofile)?.fkidextension;
                //Internal
                AwayRouting away=(AwayRouting)p.GetValue(o);
                // The Internal and External children and their OutOfHoursInactive attributes are
                // required, and a missing one throws NullReferenceException. Results are written
                // into the AwayRouting instance the property already holds.
                var element=elementpresent.Element("Internal");
                away.Internal.OutOfHoursInactive = bool.Parse(element.Attribute("OutOfHoursInactive").Value.ToString());
                away.Internal.AllHours=DestinationSerializerAttribute.FromNode(element.Element("AllHours"),externalnumber,ref res);
                away.Internal.OutOfOfficeHours=DestinationSerializerAttribute.FromNode(element.Element("OutOfOfficeHours"),externalnumber,ref res);

                //External
                element=elementpresent.Element("External");
                away.External.OutOfHoursInactive = bool.Parse(element.Attribute("OutOfHoursInactive").Value.ToString());
                away.External.AllHours=DestinationSerializerAttribute.FromNode(element.Element("AllHours"),externalnumber,ref res);
                away.External.OutOfOfficeHours=DestinationSerializerAttribute.FromNode(element.Element("OutOfOfficeHours"),externalnumber,ref res);
            }
            
            

            // Only destination reads can make this false; flag parsing fails by throwing, not by
            // the return value.
            return !res;
        }
        /// <summary>
        /// A null property value, or one that is not an AwayRouting, yields null so no element is
        /// emitted. Otherwise the output matches what DeserializeImpl expects.
        /// </summary>
        public override XElement Serialize(object o,PropertyInfo p)
        {
            AwayRouting routes=p.GetValue(o) as AwayRouting;
            if (routes==null)
                return null;
            return new XElement(p.Name,
                new XElement("Internal",
                    new XAttribute("OutOfHoursInactive",routes.Internal.OutOfHoursInactive),
                    DestinationSerializerAttribute.ToNode("AllHours",routes.Internal.AllHours),
                    DestinationSerializerAttribute.ToNode("OutOfOfficeHours",routes.Internal.OutOfOfficeHours)
                ),
                new XElement("External",
                    new XAttribute("OutOfHoursInactive",routes.External.OutOfHoursInactive),
                    DestinationSerializerAttribute.ToNode("AllHours",routes.External.AllHours),
                    DestinationSerializerAttribute.ToNode("OutOfOfficeHours",routes.External.OutOfOfficeHours)
                )
            );
        }
        //L'unico modo per serializzare l'away routing è ricreare completamente la sua parte interna.
        //questo spesso però, causa un errore di "questo oggetto non esiste in sistemi" perchè il profilo a cui fa capo al changeset non era salvato.
        //la soluzione in questo serializzatore è di ricrearsi la parte interna, salvarela e quindi riprovare
        internal class AwayRouteOMPropertyDeserializer:OMPropertyDeserializer
        {
            /// <summary>
            /// Looks up the profile by name on the owning extension, with First throwing if none
            /// matches. It delegates to the base Repeat overload and saves the extension only when
            /// that succeeds.
            /// </summary>
            public override bool Repeat(out OMPropertyDeserializer stateToRepeat)
            {
                //a questo punto localizza il profilo che sta lavorando, salvalo e riprovalo
                var profile=(Interop.Wfwdprofile)Snapshot;
                if (Repeat(profile.fkidextension.FwdProfiles.First(x=>x.Name==profile.Name),out stateToRepeat))
                {                    
                    profile.fkidextension.Save();
                    return true;
                }
                return false;
            }
        }
    }
}
