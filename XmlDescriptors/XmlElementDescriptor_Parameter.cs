/*
 * Named, typed value container whose Clone builds a new instance carrying the same name, type and
 * value text.
 */
using System.Xml.Serialization;
using XmlDescriptors.XmlDefinitions;

namespace XmlDescriptors
{
  [System.Serializable]
  public class XmlElementDescriptor_Parameter : XmlElementDescriptor_ValueContainer, System.ICloneable
  {
    public override object Clone()
    {
      // The base Clone returns this same object, so this override gives the copy its own stored
      // value and edits to it leave the original untouched.
      return new XmlElementDescriptor_Parameter
      {
        Name = this.Name,
        DataType = this.DataType,
        ValueString = this.ValueString,
      };
    }    
  }
}
