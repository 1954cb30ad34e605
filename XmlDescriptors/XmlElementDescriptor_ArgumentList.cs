/*
 * Serializes each list item as an "arg" element of argument type by overriding the Items property
 * that the base class hides from XML.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace XmlDescriptors {

    [Serializable]
    public class XmlElementDescriptor_ArgumentList : XmlElementDescriptor_ValueContainerList {
        [XmlElement("arg", typeof(XmlElementDescriptor_Argument), IsNullable = false)]
        public override List<XmlElementDescriptor> Items { get { return fItems; } set { fItems = value; } }
    }
}
