using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace XmlDescriptors
{
    /// <summary>
    /// This object represents CONTROL_LIST instance defined by its mother instance from its child list.
    /// It inherits XmlElementDescriptor and wraps all predictable actions with objects it contains.
    /// </summary>    
    [Serializable()]
    public class XmlElementDescriptor_ControlList : XmlElementDescriptor
    {        
        /// <summary>
        /// Each "control" element deserializes as a control descriptor; blocks cast entries to that
        /// type when searching.
        /// </summary>
        [XmlElement("control", typeof(XmlElementDescriptor_Control), IsNullable = false)]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();
    }
}
