/*
 * Serializable record of a named value with an execution phase and a result type, which default to
 * Final and Information. Constructors set some or all of the four fields, and the copy constructor
 * duplicates another item's fields.
 */
using XmlDescriptors.XmlDefinitions;
using XmlDescriptors.XmlDefinitions.Enumerators;
using System.Xml.Serialization;

namespace XmlDescriptors
{
  [System.Serializable()]
  public class XmlElementDescriptor_Item : XmlElementDescriptor
  {
    //----------------------------------------------------------------------

    [XmlAttribute("name")]
    public string Name = string.Empty;

    [XmlAttribute("value")]
    public string Value = string.Empty;

    [XmlAttribute("state")]
    public ExecutionPhase State = ExecutionPhase.Final;

    [XmlAttribute("type")]
    public ExecutionResultType StateType = ExecutionResultType.Information;

    public XmlElementDescriptor_Item() {}

    public XmlElementDescriptor_Item(string name, string value)
    {
      this.Name = name;
      this.Value = value;
    }

    public XmlElementDescriptor_Item(string name, string value, ExecutionPhase state, ExecutionResultType stateType)
    {
      this.Name = name;
      this.Value = value;
      this.State = state;
      this.StateType = stateType;
    }

    /// <summary>
    /// Copies all four fields from the reference item, so the new item starts equal to it but later
    /// changes to either one do not affect the other.
    /// </summary>
    public XmlElementDescriptor_Item(XmlElementDescriptor_Item reference)
    {
      this.Name = reference.Name;
      this.Value = reference.Value;
      this.State = reference.State;
      this.StateType = reference.StateType;
    }

    /// <summary>
    /// Only the name is returned, so the value and state never appear in the text form.
    /// </summary>
    public override string ToString()
    {
      return Name;
    }
  }
}
