/*
 * Base for named values that serialize as name, value text and type attributes around one
 * FixedTypeValue. Value goes through the virtual GetValue and SetValue, so subclasses can change
 * how it is read and written. The base setter stores the data under a lock, then calls Update,
 * which raises OnValueChange with the current data.
 */
using System;
using System.Xml.Serialization;
using XmlDescriptors.XmlDefinitions;

namespace XmlDescriptors
{
  [Serializable]
  public abstract class XmlElementDescriptor_ValueContainer : XmlElementDescriptor, IValueContainer, ICloneable
  {
    //----------------------------------------------------------------------

    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("value")]
    public string ValueString
    {
      get { return fValue.DataString; }
      set { fValue.DataString = value;  }
    }

    [XmlIgnore]
    public object Value
    {
      get { return GetValue(); }
      set { SetValue(value); }
    }

    [XmlIgnore]
    public Type ValueType
    {
      get { return fValue.DataType; }
    }

    [XmlAttribute("type")]
    public XmlDefinitions.Enumerators.ValueTypeDescription DataType
    {
      get { return XmlDataTypeMapping.GetByType(fValue.DataType); }
      set { fValue.DataType = XmlDataTypeMapping.GetByEnumerator(value); }
    }

    //----------------------------------------------------------------------

    [XmlIgnore]
    protected drameNia.Data.FixedTypeValue fValue = new drameNia.Data.FixedTypeValue();

    [XmlIgnore]
    private object fLockIndicator = new Object();

    //----------------------------------------------------------

    public event drameNia.Data.ValueChangeHandler OnValueChange;

    public XmlElementDescriptor_ValueContainer()
    {
      this.Name = string.Empty;
    }

    public virtual void Update()
    {
      if (OnValueChange != null)
        OnValueChange(fValue.Data);
    }

    protected virtual void SetValue(object newValue)
    {
      // The lock covers both the possible replacement of fValue and the write, so setters going
      // through this method do not interleave.
      lock (fLockIndicator) 
      {
        // A value of a different runtime type replaces fValue with a new FixedTypeValue of that
        // type, so the container takes on the new type instead of rejecting the value.
        if (newValue.GetType() != this.ValueType)
          fValue = new drameNia.Data.FixedTypeValue(newValue.GetType());
        
        try
        {
          fValue.Data = newValue;
          // Update runs inside the lock, so OnValueChange handlers run while the lock is held.
          Update();
        }
        catch (Exception ex) { throw new Exception("\"" + Name + "\" -> SetValue", ex); }
      }
    }

    protected virtual object GetValue()
    {
      return fValue.Data;
    }

    public virtual object Clone()
    {
      return this;
    }
  }
}
