/*
 * Describes an XML arithmetic expression node that is either a leaf holding a typed literal or an
 * operator applied to nested value_expression children. The value and type attributes live in a
 * private TypeVariantAttribute, which keeps text that arrives before the type and parses it once
 * the type is set, so attribute order in the XML does not matter. GetValue evaluates the tree
 * depth first and writes each node's result back into its Argument.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    /// <summary>
    /// POD class descriptor of arithmetic expression.
    /// </summary>
    [Serializable]
    public class XmlElementDescriptor_ArithmeticExpression : XmlElementDescriptor
    {
        /// <summary>
        /// This argument value description.
        /// </summary>
        [XmlAttribute("value")]
        public string ArgumentValueDescription
        {
            get { return ArgumentAttr.ValueDescription; }
            set { ArgumentAttr.ValueDescription = value; }
        }

        /// <summary>
        /// This argument value type.
        /// </summary>
        [XmlIgnore]
        public System.Type ArgumentValueType
        {
            get { return ArgumentAttr.ValueType; }
        }

        /// <summary>
        /// This argument value.
        /// </summary>
        [XmlIgnore]
        public object Argument
        {
            get { return ArgumentAttr.Value; }
            set { ArgumentAttr.Value = value; }
        }

        [XmlAttribute("type")]
        public XmlDefinitions.Enumerators.ValueTypeDescription ArgumentTypeDescription
        {
            get { return XmlDefinitions.XmlDataTypeMapping.GetByType(ArgumentAttr.ValueType); }
            // Assigning the type makes ArgumentAttr reparse any stored value text under the new
            // type, e.g. value "7" then type UnsignedInteger gives 7u.
            set { ArgumentAttr.ValueType = XmlDefinitions.XmlDataTypeMapping.GetByEnumerator(value); }
        }

        [XmlAttribute("operator")]
        public XmlDefinitions.Enumerators.ArithmeticOperator Operator;

        /// <summary>
        /// Calculates value according to inner expressions.
        /// </summary>
        /// <returns></returns>
        private object GetInnerExpressionValue()
        {
            // A leaf with no value yields the default of its type, e.g. 0 for uint, or null when
            // no type was set.
            if (InnerExpressions.Count == 0)
            {
                if (Argument == null)
                {
                    return XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(this.ArgumentValueType);
                }
                else
                {
                    return Argument;
                }
            }

            // Add starts from the type's default, so uint children 2 and 3 give 0 + 2 + 3 = 5 and
            // string children are appended to the empty string.
            object val = XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(this.ArgumentValueType);

            // Any other operator value leaves the default unchanged.
            switch (Operator)
            {
                case XmlDefinitions.Enumerators.ArithmeticOperator.Add:
                    {
                        foreach (XmlElementDescriptor_ArithmeticExpression inner in InnerExpressions)
                        {
                            val = XmlDefinitions.XmlDataOperators.Add(val, inner.GetValue());
                        }
                        break;
                    }
                case XmlDefinitions.Enumerators.ArithmeticOperator.Substract:
                    {
                        for (int i = 0; i < InnerExpressions.Count; i++)
                        {
                            XmlElementDescriptor_ArithmeticExpression inner = InnerExpressions[i] as XmlElementDescriptor_ArithmeticExpression;
                            // Subtraction uses the first child as the starting value instead of
                            // the default, so children 10, 3 and 2 give 10 - 3 - 2 = 5.
                            if (i == 0)
                            {
                                val = inner.GetValue();
                            }
                            else
                            {
                                val = XmlDefinitions.XmlDataOperators.Substract(val, inner.GetValue());
                            }
                        }
                        break;
                    }
            }

            return val;
        }

        /// <summary>
        /// Helper method for fetching the value for the given expression.
        /// </summary>
        public object GetValue()
        {
            try
            {
                if (InnerExpressions.Count != 0)
                {
                    // The result goes through ArgumentAttr.Value, which rejects a result whose
                    // runtime type differs from a type already set and raises its change event.
                    Argument = GetInnerExpressionValue();
                }

                return Argument;
            }
            catch (System.Exception exc)
            {
                // Each nesting level adds one wrapper, so a failure deep in the tree arrives as a
                // chain of inner exceptions.
                throw new System.Exception("ArithmeticExpression.GetValue", exc);
            }
        }

        [XmlElement("value_expression", typeof(XmlDescriptors.XmlElementDescriptor_ArithmeticExpression), IsNullable = false)]
        public System.Collections.Generic.List<XmlElementDescriptor> InnerExpressions = new System.Collections.Generic.List<XmlElementDescriptor>();
        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute ArgumentAttr = new XmlElementDescriptor_TypeVariantAttribute();
    }
}
