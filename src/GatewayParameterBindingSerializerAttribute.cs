/*
 * Serializes an array of GatewayParameterBinding under element names fixed by the attribute's
 * constructor, and each item carries ParamName, ValueName and an optional Custom attribute. On
 * load, both names are resolved through PhoneSystem.CoreRoot and each binding is recreated by the
 * gateway. Any item whose parameter or value cannot be found is skipped.
 */
using System.Linq;
using System.Xml.Linq;
using System;
using System.Reflection;
namespace SOLLAVEX.Configuration
{
    public class GatewayParameterBindingSerializerAttribute:OMSerializerAttribute
    {
        /// <summary>
        /// These names are used for both writing and reading, in place of the property name.
        /// </summary>
        string arraynodename;
        string itemnodename;
        public GatewayParameterBindingSerializerAttribute(string ArrayNodeName,string ItemNodeName)
        {
            arraynodename=ArrayNodeName;
            itemnodename=ItemNodeName;
        }
        public override XElement Serialize(object o,PropertyInfo p)
        {
            GatewayParameterBinding[] gpbs=(p.GetValue(o) as GatewayParameterBinding[]);
            // A null or empty array writes no element, and on load an absent element leaves the
            // property as it is. Custom is omitted only when it equals the empty string; a null
            // Custom would reach XAttribute, which throws ArgumentNullException on a null value.
            if (gpbs==null || !gpbs.Any())
                return null;
            else
                return new XElement(arraynodename,gpbs.Select(x=> new XElement(
                                                                        itemnodename,
                                                                        new XAttribute("ParamName",x.Param.Name),
                                                                        new XAttribute("ValueName",x.Value.Name),
                                                                        x.Custom!=""?new XAttribute("Custom",x.Custom):null
                                                                        )
                                                              )
                                          );
        }
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            // o is null when it is not a Gateway, which throws only once some item resolves and
            // the binding is created.
            Gateway gateway=o as Gateway;
            var elementpresent=parentNode.Element(arraynodename);
            if (elementpresent!=null)
            {
                p.SetValue(o,
                            elementpresent.Elements(itemnodename).Select(x=>
                                                    {
                                                        // An item becomes null when its parameter or value
                                                        // is unresolved, and the Where below removes it. An
                                                        // absent Custom attribute passes null as custom.
                                                        var param=PhoneSystem.CoreRoot.GetGatewayParameterByName(x.Attribute("ParamName")?.Value);
                                                        var value=PhoneSystem.CoreRoot.GetGatewayParameterValueByName(x.Attribute("ValueName")?.Value);
                                                        var custom=x.Attribute("Custom")?.Value;
                                                        return param!=null && value!=null?gateway.CreateGatewayParameterBinding(param,value,custom):null;
                                                    }).Where(x=>x!=null).ToArray()
                         );
            }
            // Always reports success; dropped items do not affect the result.
            return true;
        }
    }
}
