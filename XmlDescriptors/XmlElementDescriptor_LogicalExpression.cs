/*
 * Evaluates a condition tree loaded from XML. A node with inner conditions combines their results
 * using its logical operator and stops early once the result is settled. A leaf compares its left
 * and right arguments with its comparison operator, and both arguments share the type given by
 * argsType. GetResult recurses through the children, so the depth of the tree sets the depth of
 * the recursion.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using XmlDescriptors.XmlDefinitions;
using XmlDescriptors.XmlDefinitions.Enumerators;

namespace XmlDescriptors
{
  [System.Serializable]
  public class XmlElementDescriptor_LogicalExpression : XmlElementDescriptor
  {
    //----------------------------------------------------------------------

    [XmlElement("condition", typeof(XmlElementDescriptor_LogicalExpression), IsNullable = false)]
    public List<XmlElementDescriptor> InnerExpressions = new List<XmlElementDescriptor>();

    /// <summary>
    /// new ComparisonOperator() is the enum's zero value, which is used when the attribute is
    /// absent; the same holds for LogicalOperator.
    /// </summary>
    [XmlAttribute("comparisonOperator")]
    public ComparisonOperator ComparisonOperator = new ComparisonOperator();
    
    [XmlAttribute("logicalOperator")]
    public LogicalOperator LogicalOperator = new LogicalOperator();

    //----------------------------------------------------------------------

    [XmlIgnore]
    private XmlElementDescriptor_TypeVariantAttribute ArgumentLeftAttr = new XmlElementDescriptor_TypeVariantAttribute();
    
    [XmlIgnore]
    private XmlElementDescriptor_TypeVariantAttribute ArgumentRightAttr = new XmlElementDescriptor_TypeVariantAttribute();

    //----------------------------------------------------------------------

    [XmlAttribute("argsType")]
    public ValueTypeDescription ArgTypeDescription
    {
      // The type is read from the left argument only. The setter keeps both sides on one type,
      // which matters because CompareArguments rejects values of different runtime types.
      get { return XmlDataTypeMapping.GetByType(ArgumentLeftAttr.ValueType); }
      set 
      {
        ArgumentLeftAttr.ValueType = XmlDataTypeMapping.GetByEnumerator(value);
        ArgumentRightAttr.ValueType = XmlDataTypeMapping.GetByEnumerator(value);
      }
    }

    //----------------------------------------------------------------------

    [XmlAttribute("argLeft")]
    public string ArgumentLeftValueDescription
    {
      get { return ArgumentLeftAttr.ValueDescription; }
      set { ArgumentLeftAttr.ValueDescription = value; }
    }

    [XmlIgnore]
    public System.Type ArgumentLeftValueType
    {
      get { return ArgumentLeftAttr.ValueType; }
    }

    [XmlIgnore]
    public object ArgumentLeft
    {
      get { return ArgumentLeftAttr.Value; }
      set { ArgumentLeftAttr.Value = value; }
    }

    //----------------------------------------------------------------------

    [XmlAttribute("argRight")]
    public string ArgumentRightValueDescription
    {
      get { return ArgumentRightAttr.ValueDescription; }
      set { ArgumentRightAttr.ValueDescription = value; }
    }

    [XmlIgnore]
    public System.Type ArgumentRightValueType
    {
      get { return ArgumentRightAttr.ValueType; }
    }

    [XmlIgnore]
    public object ArgumentRight
    {
      get { return ArgumentRightAttr.Value; }
      set { ArgumentRightAttr.Value = value; }
    }

    //----------------------------------------------------------------------

    public static bool CompareArguments(object left, object right, ComparisonOperator comparisonOperator)
    {
      // Null on either side, or differing runtime types, gives false even for Different; for
      // example int 5 against long 5 gives false rather than equal.
      if (left == null || right == null || left.GetType() != right.GetType()) return false;

      // Values that are not IComparable always give false. Otherwise only the sign of CompareTo
      // matters: 3 against 7 is negative, so LessThan, LessThanOrEqual and Different hold.
      if (left is System.IComparable)
      {
        switch (comparisonOperator)
        {
          case ComparisonOperator.LessThan:           return ((System.IComparable)left).CompareTo(right) < 0;
          case ComparisonOperator.Equals:             return ((System.IComparable)left).CompareTo(right) == 0;
          case ComparisonOperator.Different:          return ((System.IComparable)left).CompareTo(right) != 0;

          case ComparisonOperator.GreaterThan:        return ((System.IComparable)left).CompareTo(right) > 0;
          case ComparisonOperator.GreaterThanOrEqual: return ((System.IComparable)left).CompareTo(right) >= 0;
          case ComparisonOperator.LessThanOrEqual:    return ((System.IComparable)left).CompareTo(right) <= 0;
          // Any operator value not listed yields false.
          default:                                    return false;
        }
      }
      else return false;
    }

    public bool GetResult()
    {
      bool result = false;

      // A node with children ignores its own arguments and comparison operator.
      if (InnerExpressions.Count > 0)
      {
        // A logical operator other than Or or And leaves the result false.
        switch (LogicalOperator)
        {
          case LogicalOperator.Or:
            result = false;
            // Or starts false and stops at the first true child; with children false, true, false
            // only the first two are evaluated.
            foreach (XmlElementDescriptor_LogicalExpression descriptor in InnerExpressions)
            {
              result |= descriptor.GetResult();
              if(result) break;
            }
            break;

          case LogicalOperator.And:
            result = true;
            // And starts true and stops at the first false child, so later children are never
            // evaluated.
            foreach (XmlElementDescriptor_LogicalExpression descriptor in InnerExpressions)
            {
              result &= descriptor.GetResult();
              if (!result) break;
            }
            break;
        }
      }
      else
      {
        // Leaf case: compares the typed values held behind argLeft and argRight.
        result = CompareArguments(ArgumentLeft, ArgumentRight, ComparisonOperator);
      }

      return result;
    }
  }
}
