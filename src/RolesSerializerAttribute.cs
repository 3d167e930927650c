/*
 * Writes each role as the XML produced by a RightsDescriptor, and reads roles back by keeping each
 * role element's raw XML as RightsData. On write, rights data that fails to parse is replaced by a
 * descriptor built from the role name and false. The descriptor's rolename is always forced to
 * match the role's Name, so the role name and the rights XML written out agree.
 */
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System;
namespace SOLLAVEX.Configuration
{
    public class RolesSerializerAttribute:OMSerializerAttribute
    {
        public override XElement Serialize(object o,PropertyInfo p)
        {
            // A null roles array makes Select throw ArgumentNullException.
            RoleDescription[] roles=(RoleDescription[])p.GetValue(o);
            var name=(XName)p.Name;
            return new XElement(name,roles.Select(x=>
                                                    {
                                                        SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor rd;
                                                        // The TryParse return value is not checked;
                                                        // rd.Invalid is what decides whether the data is
                                                        // kept.
                                                        SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor.TryParse(x.RightsData,out rd);
                                                        if (rd.Invalid)
                                                            rd=new SOLLAVEX.Configuration.CommonRightsCache.RightsDescriptor(x.Name,false); //rolename
                                                        else if (rd.rolename!=x.Name)
                                                            rd.rolename=x.Name;
                                                        // The descriptor text must be well-formed XML, or
                                                        // XDocument.Parse throws; whitespace inside it is
                                                        // preserved.
                                                        return XDocument.Parse(rd.ToString(),LoadOptions.PreserveWhitespace).Root;
                                                    }).ToArray());
        }
        protected override bool DeserializeImpl(object o,PropertyInfo p,XElement parentNode)
        {
            // Only children named role are read, and each needs a name attribute. RightsData keeps
            // the whole element unformatted, and that is the text RightsDescriptor.TryParse
            // receives on the next save.
            p.SetValue(o,parentNode.Element(p.Name).Elements("role").Select(x=>new RoleDescription(){Name=x.Attribute("name").Value,RightsData=x.ToString(SaveOptions.DisableFormatting)}).ToArray());
            return true;
        }
    }
}
