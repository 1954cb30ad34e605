/*
 * Holds a named argument whose value can come from an optional arithmetic expression read from
 * XML, while writes through Value are ignored. The expression is evaluated on the first read and
 * the result is cached. Update evaluates it again and then raises the base change notification.
 */
using System;
using System.Xml.Serialization;
using XmlDescriptors.XmlDefinitions;

namespace XmlDescriptors
{
  [System.Serializable]
  public class XmlElementDescriptor_Argument : XmlElementDescriptor_ValueContainer, System.ICloneable
  {
    //----------------------------------------------------------------------

    [XmlElement("value_expression", typeof(XmlElementDescriptor_ArithmeticExpression), IsNullable = true)]
    public XmlElementDescriptor Expression;

    //----------------------------------------------------------------------

    [XmlIgnore]
    private bool fValueInitialized = false;

    /// <summary>
    /// Assigning Value therefore leaves the stored data as the expression or the XML value text set
    /// it.
    /// </summary>
    protected override void SetValue(object newValue)
    {
      //No effect
    }

    protected override object GetValue()
    {
      try 
      {
        // After the first read, later reads return the cached data even if the expression's inputs
        // change; Update is the way to refresh it.
        if (fValueInitialized == false)
        {
          if (Expression != null)
            fValue.Data = ((XmlElementDescriptor_ArithmeticExpression)Expression).GetValue();
          fValueInitialized = true;
        }
        return fValue.Data; 
      }
      catch (Exception ex) { throw new Exception("\"" + Name + "\" -> GetValue", ex); }
    }

    public override void Update()
    {
      if (Expression != null)
        fValue.Data = ((XmlElementDescriptor_ArithmeticExpression)Expression).GetValue();

      base.Update();
    }
  }
}
