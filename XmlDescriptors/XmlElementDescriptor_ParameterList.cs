/*
 * Serializes each list item as a "param" element of parameter type by overriding the Items
 * property that the base class hides from XML.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace XmlDescriptors {

    [Serializable]
    public class XmlElementDescriptor_ParameterList : XmlElementDescriptor_ValueContainerList {
        [XmlElement("param", typeof(XmlElementDescriptor_Parameter), IsNullable = false)]
        public override List<XmlElementDescriptor> Items { get { return fItems; } set { fItems = value; } }
    }
}
