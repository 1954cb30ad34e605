using System;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    /// <summary>
    /// This object represents INDEX instance defined by its mother instance.
    /// It inherits XmlElementDescriptor and wraps all predictable actions.
    /// </summary>     
    [Serializable()]
    public class XmlElementDescriptor_Index : XmlElementDescriptor
    {
        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<uint> ValueAttr = new XmlElementDescriptor_GenericAttribute<uint>();

        /// <summary>
        /// The attribute is kept as text and turned into a uint by the generic wrapper, and Value
        /// reads and writes that converted number.
        /// </summary>
        [XmlAttribute("value")]
        public string ValueValueDescription
        {
            get { return ValueAttr.ValueDescription; }
            set { ValueAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public uint Value
        {
            get { return ValueAttr.Value; }
            set { ValueAttr.Value = value; }
        }
    }
}
