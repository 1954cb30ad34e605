using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    /// <summary>
    /// This object represents BLOCK_LIST instance.
    /// It inherits XmlElementDescriptor and wraps all predictable actions
    /// with block list instance (and all blocks there).
    /// </summary>
    public class XmlElementDescriptor_BlockList : XmlElementDescriptor
    {
        /// <summary>
        /// Each "block" element deserializes to a block descriptor. Null entries are not written
        /// out as elements.
        /// </summary>
        [XmlElement("block", typeof(XmlElementDescriptor_Block), IsNullable = false)]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();  
    }
}
