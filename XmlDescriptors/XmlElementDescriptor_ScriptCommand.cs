/*
 * Reads a scripted command from XML, with a target, a command type and a value that is either a
 * typed constant or an arithmetic expression evaluated on each read. Execute picks its action from
 * the command type and finds the target through AccessibleElements, which is not serialized and
 * must be assigned before any command can act. Parameters, arguments and system variables are
 * looked up by prefixed name as value containers; inputs are looked up by owner name as value
 * controls.
 */
using System;
using System.Linq;

using System.Xml.Serialization;

using XmlDescriptors.XmlDefinitions;
using XmlDescriptors.XmlDefinitions.Enumerators;

namespace XmlDescriptors {

    [Serializable]
    public class XmlElementDescriptor_ScriptCommand : XmlElementDescriptor {
        [XmlAttribute("target")]
        public string Target = string.Empty;
        [XmlAttribute("commandType")]
        public ScriptCommandTypes CommandType;
        /// <summary>
        /// Declared as the base type, but only the arithmetic expression element maps to it, and
        /// GetValue casts it back to that class.
        /// </summary>
        [XmlElement("value_expression", typeof(XmlElementDescriptor_ArithmeticExpression), IsNullable = true)]
        public XmlElementDescriptor Expression = null;
        /// <summary>
        /// Holds both the value and its .NET type; the value and valueType XML attributes read and
        /// write through it.
        /// </summary>
        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute ValueAttr = new XmlElementDescriptor_TypeVariantAttribute();
        /// <summary>
        /// While this stays null, Execute returns at once.
        /// </summary>
        [XmlIgnore]
        public IAccessibleElements AccessibleElements = null;
        [XmlAttribute("value")]
        public string ValueValueDescription { get { return ValueAttr.ValueDescription; } set { ValueAttr.ValueDescription = value; } }
        [XmlIgnore]
        public Type ValueValueType { get { return ValueAttr.ValueType; } }
        [XmlIgnore]
        public object Value { get { return GetValue(); } set { ValueAttr.Value = value; } }
        /// <summary>
        /// Converts between the XML enumerator and the stored .NET type through XmlDataTypeMapping
        /// in both directions.
        /// </summary>
        [XmlAttribute("valueType")]
        public XmlDefinitions.Enumerators.ValueTypeDescription ValueTypeDescription {
            get { return XmlDataTypeMapping.GetByType(ValueAttr.ValueType); }
            set { ValueAttr.ValueType = XmlDataTypeMapping.GetByEnumerator(value); }
        }

        /// <summary>
        /// The expression result overwrites the stored value on every read; failures are wrapped
        /// with this command's text for context.
        /// </summary>
        private object GetValue() {
            try {
                if(Expression != null) {
                    // Any other expression class fails this cast, and the error is wrapped below.
                    ValueAttr.Value = ((XmlElementDescriptor_ArithmeticExpression)Expression).GetValue();
                }
                return ValueAttr.Value;
            } catch(Exception ex) {
                throw new Exception(ToString() + ".GetValue", ex);
            }
        }
        /// <summary>
        /// Commands without an element source are silently skipped, as are unknown targets and
        /// command types.
        /// </summary>
        public void Execute() {
            if(AccessibleElements == null) return;
            switch(CommandType) {
                case ScriptCommandTypes.SetValue:
                    // Reading Value here re-evaluates the expression before the result is written
                    // into the container.
                    IValueContainer vc; GetTargetObject(out vc);
                    if(vc != null)
                        vc.Value = Value;
                    break;
                case ScriptCommandTypes.InputSetRequest:
                    // The value is passed as a request to the control rather than assigned to it.
                    IValueControl inputToSet; GetTargetObject(out inputToSet);
                    if(inputToSet != null)
                        inputToSet.ValueSetRequest(Value);
                    break;
                case ScriptCommandTypes.InputQuery:
                    // No value is read for a query.
                    IValueControl inputToQuery; GetTargetObject(out inputToQuery);
                    if(inputToQuery != null)
                        inputToQuery.ValueQuery();
                    break;
                case ScriptCommandTypes.InputUpdateRequest:
                    IValueControl inputToUpdate; GetTargetObject(out inputToUpdate);
                    // Resends the value the user entered as a new set request.
                    if(inputToUpdate != null)
                        inputToUpdate.ValueSetRequest(inputToUpdate.UserValue);
                    break;
                default: break;
            }
        }
        /// <summary>
        /// The target is read as a prefix plus name, for example "§param.Gain" looks up "Gain"
        /// among the parameters. An unknown prefix or a missing collection gives null.
        /// </summary>
        private void GetTargetObject(out IValueContainer valueContainer) {
            if(Target != null) {
                string prefix = DescriptorUtils.GetPointerPrefix(Target);
                switch(prefix) {
                    case General.ParameterPointerPrefix:
                        if(AccessibleElements.Parameters != null) {
                            // FirstOrDefault returns the first item with that name, so a duplicate
                            // later in the list is never reached, and no match gives null.
                            valueContainer = AccessibleElements.Parameters.FirstOrDefault(x => x.Name == Target.Substring(prefix.Length));
                            return;
                        }
                        // With this collection missing, control falls through to the null
                        // assignment after the switch.
                        break;
                    case General.ArgumentPointerPrefix:
                        if(AccessibleElements.Arguments != null) {
                            valueContainer = AccessibleElements.Arguments.FirstOrDefault(x => x.Name == Target.Substring(prefix.Length));
                            return;
                        }
                        break;
                    case General.SystemVariablePointerPrefix:
                        if(AccessibleElements.SystemVariables != null) {
                            valueContainer = AccessibleElements.SystemVariables.FirstOrDefault(x => x.Name == Target.Substring(prefix.Length));
                            return;
                        }
                        break;


                }
            }

            valueContainer = null;
        }
        /// <summary>
        /// Inputs are matched on the full target text, without a prefix.
        /// </summary>
        private void GetTargetObject(out IValueControl valueControl) {
            if(!string.IsNullOrEmpty(Target)) {
                // Only the first input whose owner name equals the target is used.
                valueControl = AccessibleElements.Inputs.FirstOrDefault(x => x.OwnerName == Target);
            } else {
                valueControl = null;
            }
        }
    }
}
