/*
 * Holds the items read from repeated item elements; the list is typed to the base descriptor, so
 * callers cast each entry to XmlElementDescriptor_Item.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
  [System.Serializable]
  public class XmlElementDescriptor_ItemList : XmlElementDescriptor
  {
    //----------------------------------------------------------------------

    [XmlElement("item", typeof(XmlElementDescriptor_Item), IsNullable = false)]
    public List<XmlElementDescriptor> ControlItemList = new List<XmlElementDescriptor>();
  }
}
