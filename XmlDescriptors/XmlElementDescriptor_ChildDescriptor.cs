/*
 * Describes an element naming another file in its file attribute together with an arg_list
 * element; ArgumentsList starts empty, so it is not null when the XML has no arg_list.
 */
using System.Xml.Serialization;

using XmlDefinitions = XmlDescriptors.XmlDefinitions;

namespace XmlDescriptors
{
    public class XmlElementDescriptor_ChildDescriptor : XmlElementDescriptor
    {
        // fields

        [XmlAttribute("file")]
        public string FilePath;

        [XmlElement("arg_list", typeof(XmlElementDescriptor_ArgumentList), IsNullable = false)]
        public XmlElementDescriptor_ArgumentList ArgumentsList = new XmlElementDescriptor_ArgumentList();

        // constructor

        public XmlElementDescriptor_ChildDescriptor() : base()
        {
        }
    }
}
