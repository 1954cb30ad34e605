/*
 * Declares a uses element with no data of its own and a list holding any number of them; uses
 * elements deserialize into Items, typed as the common descriptor base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    [Serializable]
    public class XmlElementDescriptor_Uses : XmlElementDescriptor
    {
        public XmlElementDescriptor_Uses() { }
    }

    [Serializable]
    public class XmlElementDescriptor_UsesList : XmlElementDescriptor
    {
        [XmlElement("uses", typeof(XmlElementDescriptor_Uses), IsNullable = false)]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();

        public XmlElementDescriptor_UsesList() : base() { }
    }
}
