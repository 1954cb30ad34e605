/*
 * Wraps an existing list of descriptors; Items is excluded from XML serialization, so it is filled
 * only through the constructor or by code.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    [Serializable]
    public class XmlElementDescriptorList : XmlElementDescriptor
    {
        [XmlIgnore]
        public List<XmlElementDescriptor> Items;

        public XmlElementDescriptorList(List<XmlElementDescriptor> items)
        {
            this.Items = items;
        }
    }
}
