/*
 * Converts an inbound rule's ForwardDestinations to and from XML: three destinations for office
 * hours, out-of-office hours and holidays, plus two switches. When the property element is
 * present, each part is read by name. Otherwise the old single Destination element on the parent
 * is used for all three slots with both switches off, so the rule routes the same way at all
 * times. The result is the negation of the flag shared by the FromNode calls.
 */
using System.Xml.Linq;
using System.Reflection;
namespace SOLLAVEX.Configuration
{
    public class ForwardDestinationsSerializerAttribute:OMSerializerAttribute
    {
        protected override bool DeserializeImpl(object o,PropertyInfo p ,XElement parentNode)
        {
            bool res=false;
            XElement elementpresent=parentNode.Element(p.Name);
            // The property value must be a Winboundrule: otherwise `as` yields null and reading
            // ForwardDestinations throws NullReferenceException. The destinations object is
            // changed in place.
            var destinations=((p.GetValue(o) as Interop.Winboundrule).ForwardDestinations);

            if (elementpresent!=null)
            {               
                // Both switches are child elements whose text must parse as a bool, and a missing
                // child throws NullReferenceException.
                destinations.AlterDestinationDuringHolidays=bool.Parse(elementpresent.Element("AlterDestinationDuringHolidays").Value);
                destinations.AlterDestinationDuringOutOfOfficeHours=bool.Parse(elementpresent.Element("AlterDestinationDuringOutOfOfficeHours").Value);
                
                // Inbound rules pass null as the extension argument to FromNode.
                destinations.OfficeHoursDestination=DestinationSerializerAttribute.FromNode(elementpresent.Element("OfficeHoursDestination"),null,ref res);
                destinations.OutOfOfficeHoursDestination=DestinationSerializerAttribute.FromNode(elementpresent.Element("OutOfOfficeHoursDestination"),null,ref res);
                destinations.HolidaysDestination=DestinationSerializerAttribute.FromNode(elementpresent.Element("HolidaysDestination"),null,ref res);
            }
            else
            {
                //Destination sorgente (vecchio formato)
                destinations.AlterDestinationDuringHolidays=false;
                destinations.AlterDestinationDuringOutOfOfficeHours=false;

                // A single FromNode call means one resolved destination is shared by all three
                // slots, and res can be set at most once on this branch.
                var oldformatdestination=DestinationSerializerAttribute.FromNode(parentNode.Element("Destination"),null,ref res);
                destinations.OfficeHoursDestination=oldformatdestination;
                destinations.OutOfOfficeHoursDestination=oldformatdestination;
                destinations.HolidaysDestination=oldformatdestination;
            }


            return !res;
        }
        public override XElement Serialize(object o,PropertyInfo p)
        {
            // There is no null check here, so a property value that is not a Winboundrule throws.
            // The reader finds the switches by name, so their order in the output does not matter.
            DIDDestination destinations=((p.GetValue(o) as Interop.Winboundrule).ForwardDestinations);
            var result=new XElement(p.Name);
            result.Add(new XElement("AlterDestinationDuringOutOfOfficeHours",new XText(destinations.AlterDestinationDuringOutOfOfficeHours.ToString())));
            result.Add(new XElement("AlterDestinationDuringHolidays",new XText(destinations.AlterDestinationDuringHolidays.ToString())));

            result.Add(DestinationSerializerAttribute.ToNode("OfficeHoursDestination",destinations.OfficeHoursDestination));
            result.Add(DestinationSerializerAttribute.ToNode("OutOfOfficeHoursDestination",destinations.OutOfOfficeHoursDestination));
            result.Add(DestinationSerializerAttribute.ToNode("HolidaysDestination",destinations.HolidaysDestination));

            return result;
        }

    }
}
