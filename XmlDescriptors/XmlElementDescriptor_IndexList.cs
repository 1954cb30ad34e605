/*
 * Holds the index elements of a list and turns their values into a plain uint array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    /// <summary>
    /// This object represents INDEX_LIST instance defined by its mother instance.
    /// It wraps all predictable actions. 
    /// </summary>     
    [Serializable()]
    public class XmlElementDescriptor_IndexList : XmlElementDescriptor
    {
        /// <summary>
        /// Values are copied in item order, so three indexes 4, 0 and 7 give {4, 0, 7}. An empty
        /// list gives null rather than an empty array, and the cast throws if an item is not an
        /// Index.
        /// </summary>
        public uint[] GetIndexList()
        {
            if (this.Items.Count > 0)
            {
                uint[] indexList = new uint[this.Items.Count];

                for (int i = 0; i < Items.Count; i++)
                {
                    indexList[i] = ((XmlElementDescriptor_Index)Items[i]).Value;
                }

                return indexList;
            }

            return null;
        }
        [XmlElement("index", typeof(XmlElementDescriptor_Index), IsNullable = false)]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();
    }
}
