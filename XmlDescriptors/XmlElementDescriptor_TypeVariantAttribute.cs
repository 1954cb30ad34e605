/*
 * Holds an attribute value whose .NET type is chosen at run time through ValueType instead of a
 * type parameter. Value text that arrives while the type is unknown is kept and parsed once
 * ValueType is set, and changing the type reparses the current text, so value and type can be
 * assigned in either order. Writes must match the type exactly by GetType(), and an unknown type
 * is adopted from the first written or received value. Linking works as in the generic attribute:
 * pointer text records a name, LinkTo binds it, and the container's OnValueChange feeds the local
 * value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    /// <summary>
    /// POD class descriptor for elements with type variant attributes.
    /// </summary>
    [Serializable]
    public class XmlElementDescriptor_TypeVariantAttribute : XmlElementDescriptor, IAttributeLink
    {
        [XmlIgnore]
        private object fValue;
        /// <summary>
        /// Null while unlinked; LinkTo sets it and a literal description clears it.
        /// </summary>
        [XmlIgnore]
        private IValueContainer fAssignedParameter = null;
        /// <summary>
        /// Null until ValueType is set or a first value arrives; while null, text descriptions are
        /// stored instead of parsed.
        /// </summary>
        [XmlIgnore]
        private System.Type fValueType;
        /// <summary>
        /// Attribute value.
        /// </summary>
        [XmlIgnore]
        public object Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// String description of value (and/or pointer).
        /// </summary>
        [XmlIgnore]
        public string ValueDescription
        {
            get
            {
                return GetValueDescription();
            }
            set
            {
                SetValueDescription(value);
            }
        }

        /// <summary>
        /// Value type.
        /// </summary>
        [XmlIgnore]
        public System.Type ValueType
        {
            get
            {
                return fValueType;
            }
            set
            {
                SetValueType(value);
            }
        }

        drameNia.Data.ValueChangeHandler FOnValueChange;
        /// <summary>
        /// Value changed event handler.
        /// </summary>
        public event drameNia.Data.ValueChangeHandler OnValueChange
        {
            add
            {
                // Same lock-free retry loop as the other descriptors: combine, then
                // CompareExchange until no other thread interfered.
                drameNia.Data.ValueChangeHandler tmp;
                drameNia.Data.ValueChangeHandler combined;
                do
                {
                    tmp = FOnValueChange;
                    combined = (drameNia.Data.ValueChangeHandler)System.Delegate.Combine(tmp, value);
                } while (System.Threading.Interlocked.CompareExchange<drameNia.Data.ValueChangeHandler>(ref FOnValueChange,
                        combined, tmp) != tmp);
            }
            remove
            {
                drameNia.Data.ValueChangeHandler tmp;
                drameNia.Data.ValueChangeHandler removed;
                do
                {
                    tmp = FOnValueChange;
                    removed = (drameNia.Data.ValueChangeHandler)System.Delegate.Remove(tmp, value);
                } while (System.Threading.Interlocked.CompareExchange<drameNia.Data.ValueChangeHandler>(ref FOnValueChange,
                        removed, tmp) != tmp);
            }
        }


        public XmlElementDescriptor_TypeVariantAttribute()
        {
            // The type is still null here, so the value starts as null.
            fValue = XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(fValueType);
        }

        public XmlElementDescriptor_TypeVariantAttribute(System.Type attributeType)
        {
            // E.g. typeof(uint) starts at boxed 0u and typeof(string) at the empty string.
            fValueType = attributeType;
            // Default value
            fValue = XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(fValueType);
        }

        #region IAttributeLink Members

        /// <summary>
        /// Links to other XML element.
        /// </summary>
        /// <param name="valList"></param>
        public void LinkTo(IValueContainerList valList)
        {
            // An empty name means no pointer; only the first matching container is bound, and if
            // none matches an earlier link stays.
            if (fAssignedParameterName != string.Empty)
            {
                foreach (IValueContainer container in valList.Items)
                {
                    if (container.Name == (fAssignedParameterName))
                    {
                        if (fAssignedParameter != null)
                        {
                            fAssignedParameter.OnValueChange -= new drameNia.Data.ValueChangeHandler(ParameterValueChangeHandler);
                        }
                        fAssignedParameter = container;
                        container.OnValueChange += new drameNia.Data.ValueChangeHandler(ParameterValueChangeHandler);
                        break;
                    }
                }
            }
        }

        #endregion

        [XmlIgnore]
        private string fAssignedParameterName = string.Empty;
        [XmlIgnore]
        private string fAssignedParameterPrefix = string.Empty;

        /// <summary>
        /// Sets value description.
        /// </summary>
        /// <param name="valueDescr"></param>
        private void SetValueDescription(string valueDescr)
        {
            // Reset to default
            if (string.IsNullOrEmpty(valueDescr))
            {
                // Uses the current type, so with no type yet the value becomes null; pointer name
                // and link are kept.
                fValue = XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(fValueType);
                return;
            }

            // Check if value denotes a pointer
            string valuePrefix = DescriptorUtils.GetPointerPrefix(valueDescr);
            // Pointer text only records the name and prefix; the container is bound later by
            // LinkTo.
            if (valuePrefix != string.Empty)
            {
                fAssignedParameterName = valueDescr.Substring(valuePrefix.Length);
                fAssignedParameterPrefix = valuePrefix;
                return;
            }
            else
            {
                fAssignedParameterName = string.Empty;
                fAssignedParameterPrefix = string.Empty;
                // A literal drops any earlier link, so Value returns the literal and not the
                // parameter.
                if (fAssignedParameter != null)
                {
                    fAssignedParameter.OnValueChange -= new drameNia.Data.ValueChangeHandler(ParameterValueChangeHandler);
                    fAssignedParameter = null;
                }
            }

            if ((fValueType != null))
            {
                // String-typed attributes take the text as is, spaces included, with no
                // conversion.
                if (fValueType == typeof(string))
                {
                    UpdateValue(valueDescr);
                }
                else
                {
                    try
                    {
                        object value;
                        ParseValue(valueDescr, fValueType, out value);
                        UpdateValue(value);
                    }
                    catch (System.Exception exc)
                    {
                        // The message names the text and target type; the inner exception holds
                        // the conversion error.
                        throw new Exception("Cannot convert \" " + valueDescr + "\" to " + fValueType.ToString(), exc);
                    }
                }
            }
            else // Value type is not known yet
            {
                // Only the latest text is kept; SetValueType passes it back here once the type is
                // known, e.g. "7" then typeof(uint) gives 7u.
                fValueDescriptionBeforeTypeDef = valueDescr;
            }
        }

        /// <summary>
        /// Gets value description.
        /// </summary>
        /// <returns></returns>
        private string GetValueDescription()
        {
            if (!string.IsNullOrEmpty(fAssignedParameterName))
            {
                return fAssignedParameterPrefix + fAssignedParameterName;
            }
            else
            {
                return this.ValueToString();
            }
        }

        /// <summary>
        /// Sets value type.
        /// </summary>
        /// <param name="value"></param>
        private void SetValueType(System.Type value)
        {
            // A null type throws, so once a type is set it can be replaced but never cleared.
            if (value == null)
            {
                throw new ArgumentNullException("value", "Undefined data type");
            }
            else
            {
                string strValue;
                if (fValueType != null)
                {
                    // With a type already set, the current value is rendered to text and reparsed
                    // under the new type, e.g. uint 7 becomes "7" for string, while string "abc"
                    // to uint throws; pointer text simply re-records the same pointer.
                    strValue = this.ValueDescription;
                }
                else
                {
                    strValue = fValueDescriptionBeforeTypeDef;
                }

                // The type must be stored before the call so the text is converted to the new
                // type.
                fValueType = value;
                SetValueDescription(strValue);
            }
        }

        /// <summary>
        /// Sets value.
        /// </summary>
        /// <param name="newValue"></param>
        private void SetValue(object newValue)
        {
            if (newValue == null)
            { return; }

            // Check if type setting is required
            if (fValueType == null) { fValueType = newValue.GetType(); }

            // The match is exact, so a boxed int 5 is rejected when the type is uint, and a
            // subclass instance is rejected for its base type.
            if (newValue.GetType() == fValueType)
            {
                if (fAssignedParameter != null)
                {
                    // Only the container is written; the local value follows when the container
                    // raises OnValueChange.
                    fAssignedParameter.Value = newValue;
                }
                else
                {
                    UpdateValue(newValue);
                }
            }
            else
            {
                throw new System.Exception("Type mismatch: " + fValueType.ToString() + " and " + newValue.GetType().ToString());
            }
        }

        /// <summary>
        /// Links paramter value change handler to local value change handler.
        /// </summary>
        /// <param name="newValue"></param>
        private void ParameterValueChangeHandler(object newValue)
        {
            if (newValue == null)
            {
                throw new System.ArgumentNullException("newValue");
            }
            else
            {
                // An unknown type is adopted from the first value the container reports.
                if (fValueType == null) { fValueType = newValue.GetType(); }
                if (newValue.GetType() == fValueType)
                {
                    UpdateValue(newValue);
                }
                else
                {
                    // The exception reaches the code that raised the container's event.
                    throw new System.Exception("Type mismatch: " + fValueType.ToString() + " and " + newValue.GetType().ToString());
                }
            }
        }

        /// <summary>
        /// Gets value if it is already known and parsed.
        /// </summary>
        /// <returns></returns>
        private object GetValue()
        {
            if (fAssignedParameter != null)
            {
                // Linked reads ask the container on every access, not the last value the event
                // delivered.
                return fAssignedParameter.Value;
            }
            return fValue;
        }

        /// <summary>
        /// Converts string value to valueType value.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="valueType"></param>
        /// <returns></returns>
        private void ParseValue(string str, System.Type valueType, out object value)
        {
            // Uses the invariant culture, so a file reads the same on every machine, and throws on
            // text that cannot be converted, for example "abc" to uint.
            value = Convert.ChangeType(str, valueType, System.Globalization.CultureInfo.InvariantCulture);
        }

        private void UpdateValue(object newValue)
        {
            // No comparison with the old value; subscribers are notified on every update.
            fValue = newValue;
            if (FOnValueChange != null)
            {
                FOnValueChange(fValue);
            }
        }

        private string ValueToString()
        {
            // Null, e.g. a default-constructed attribute with no type, renders as the empty
            // string.
            if (Value == null)
            {
                return string.Empty;
            }
            return Value.ToString();
        }

        /// <summary>
        /// Text held while the type is unknown; read only by SetValueType.
        /// </summary>
        [XmlIgnore]
        private string fValueDescriptionBeforeTypeDef = string.Empty;
    }
}
