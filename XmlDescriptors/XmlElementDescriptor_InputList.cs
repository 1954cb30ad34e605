/*
 * Groups the inputs read from repeated input elements and applies lock, initialization, validation
 * and query to each of them in list order. Locked reads the first input's state and reports false
 * for an empty list, while setting it overwrites the state of every input.
 */
using XmlDescriptors.XmlDefinitions;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace XmlDescriptors
{
  [System.Serializable()]
  public class XmlElementDescriptor_InputList : XmlElementDescriptor, IInputControl
  {
    //----------------------------------------------------------------------

    [XmlElement("input", typeof(XmlElementDescriptor_Input), IsNullable = false)]
    public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();

    //----------------------------------------------------------------------

    [XmlIgnore]
    public bool Locked
    {
      // Only the first item is consulted, so when inputs hold mixed states the result is whatever
      // the first input holds.
      get { return (Items.Count > 0) ? ((XmlElementDescriptor_Input)Items[0]).Locked : false; }
      set { if (Items.Count > 0) foreach (XmlElementDescriptor_Input input in Items) input.Locked = value;  }
    }

    //----------------------------------------------------------------------


    public void InitializeInputs()
    {
        // Each item is cast to XmlElementDescriptor_Input in the loop, so the list may hold only
        // inputs; the Count check just skips empty lists.
        if (Items.Count > 0)
            foreach (XmlElementDescriptor_Input input in Items)
                input.Initialize();
    }

    //----------------------------------------------------------------------

    public void Validate()
    {
      if (Items.Count > 0)
        foreach (XmlElementDescriptor_Input input in Items)
          input.Validate();
    }

    public void Query()
    {
      if (Items.Count > 0)
        foreach (XmlElementDescriptor_Input input in Items)
          input.Query();
    }
  }
}
