/*
 * Describes a named file element with a data attribute and a list that collects file elements;
 * Name defaults to an empty string, while Data stays null when the attribute is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    [Serializable]
    public class XmlElementDescriptor_File : XmlElementDescriptor
    {
        // fields

		[XmlAttribute("name")]
        public string Name = String.Empty;

		[XmlAttribute("data")]
        public string Data;
    }

    public class XmlElementDescriptor_FileList : XmlElementDescriptor
    {
        [XmlElement("file", typeof(XmlElementDescriptor_File), IsNullable = false)]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();
    }
}
