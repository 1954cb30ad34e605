/*
 * Holds an attribute value of fixed type T that is either a literal parsed from its text
 * description or a link to a named IValueContainer such as a SystemVariable. Setting
 * ValueDescription to pointer text only records the prefix and name; LinkTo must run afterwards to
 * bind the container, and until then reads return the local value. Once linked, reads come from
 * the container, writes go to the container, and the local copy follows through the container's
 * OnValueChange event, which UpdateValue passes on to this attribute's own subscribers. HexFormat
 * makes parsing and formatting use hexadecimal, and only for value types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XmlDescriptors
{
    /// <summary>
    /// POD class descriptor for elements with generic attributes.
    /// </summary>
    [Serializable]
    public class XmlElementDescriptor_GenericAttribute<T> : XmlElementDescriptor, IAttributeLink
    {
        /// <summary>
        /// Holds the local value boxed; reads cast it back to T.
        /// </summary>
        [XmlIgnore]
        private object fValue;
        /// <summary>
        /// The linked container, null while unlinked; set only by LinkTo and cleared when a literal
        /// description is assigned.
        /// </summary>
        [XmlIgnore]
        private IValueContainer fAssignedParameter = null;

        /// <summary>
        /// Attribute value.
        /// </summary>
        [XmlIgnore]
        public T Value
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

        drameNia.Data.ValueChangeHandler FOnValueChange;
        /// <summary>
        /// Value changed event handler.
        /// </summary>
        public event drameNia.Data.ValueChangeHandler OnValueChange
        {
            add
            {
                // Lock-free subscribe: retries the combine whenever another thread changed the
                // field before CompareExchange.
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

        [XmlIgnore]
        XmlDescriptors.XmlDefinitions.Enumerators.AttributeOptions fParserOptions = new XmlDefinitions.Enumerators.AttributeOptions();

        public XmlElementDescriptor_GenericAttribute()
        {
            // Starts at default(T), e.g. null for string, unlike an empty description, which sets
            // string.Empty.
            fValue = default(T);
        }

        public XmlElementDescriptor_GenericAttribute(XmlDescriptors.XmlDefinitions.Enumerators.AttributeOptions options)
        {
            fValue = default(T);
            // Options are filtered before use so a reference type never keeps HexFormat.
            fParserOptions = this.CheckOptionsCompatibility(options);
        }

        private XmlDescriptors.XmlDefinitions.Enumerators.AttributeOptions CheckOptionsCompatibility(XmlDescriptors.XmlDefinitions.Enumerators.AttributeOptions options)
        {
            if (!typeof(T).IsValueType)
            {
                // E.g. for T = string, HexFormat is cleared, so its text takes the non-hex parsing
                // and formatting path.
                options &= ~(XmlDefinitions.Enumerators.AttributeOptions.HexFormat);
            }

            return options;
        }

        #region IAttributeLink Members

        /// <summary>
        /// Links to other XML element.
        /// </summary>
        /// <param name="valList"></param>
        public void LinkTo(IValueContainerList valList)
        {
            // An empty name means no pointer was set, so nothing is linked. Only the first
            // container with the matching name is used; if none matches, any earlier link stays in
            // place.
            if (fAssignedParameterName != string.Empty)
            {
                foreach (IValueContainer container in valList.Items)
                {
                    if (container.Name == (fAssignedParameterName))
                    {
                        if (fAssignedParameter != null)
                        {
                            // Unsubscribing from the old container first keeps a relink from
                            // leaving a handler that would go on pushing the old container's
                            // values here.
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
                // An empty description resets the local value to the default, e.g. string.Empty or
                // 0, but keeps any pointer name and link, so a linked attribute still reads the
                // container.
                fValue = XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(typeof(T));
                return;
            }

            // Check if value denotes a pointer
            string valuePrefix = DescriptorUtils.GetPointerPrefix(valueDescr);
            if (!string.IsNullOrEmpty(valuePrefix))
            {
                // If the returned prefix is "§param.", text "§param.Speed" records name "Speed";
                // the link itself waits for LinkTo.
                fAssignedParameterName = valueDescr.Substring(valuePrefix.Length);
                fAssignedParameterPrefix = valuePrefix;
                return;
            }
            fAssignedParameterName = string.Empty;
            fAssignedParameterPrefix = string.Empty;
            // A literal drops any earlier link, so reads return the literal and not the container.
            if (fAssignedParameter != null)
            {
                fAssignedParameter.OnValueChange -= new drameNia.Data.ValueChangeHandler(ParameterValueChangeHandler);
                fAssignedParameter = null;
            }

            object value;
            // Text that cannot be parsed keeps a value type's earlier value, the default for a new
            // attribute, instead of failing at the cast in UpdateValue.
            if (ParseValue(valueDescr, out value))
                UpdateValue(value);
        }

        /// <summary>
        /// Gets value description.
        /// </summary>
        /// <returns></returns>
        private string GetValueDescription()
        {
            if (!string.IsNullOrEmpty(fAssignedParameterName))
            {
                // Pointer text is rebuilt from its parts, so it reads back exactly as set, e.g.
                // "§param." + "Speed".
                return fAssignedParameterPrefix + fAssignedParameterName;
            }
            else
            {
                return this.ValueToString();
            }
        }

        /// <summary>
        /// Sets value.
        /// </summary>
        /// <param name="newValue"></param>
        private void SetValue(T newValue)
        {
            // Null writes are ignored; for a value type T this test is always false.
            if (newValue == null)
            {
                return;
            }

            if (fAssignedParameter != null)
            {
                // The local value is not written here; it changes only if the container raises
                // OnValueChange, as SystemVariable does after calling its setter.
                fAssignedParameter.Value = newValue;
            }
            else
            {
                UpdateValue(newValue);
            }
        }

        /// <summary>
        /// Links paramter value change handler to local value change handler.
        /// </summary>
        /// <param name="newValue"></param>
        private void ParameterValueChangeHandler(object newValue)
        {
            // Null and values of another type throw, and the exception reaches the container code
            // that raised the event, e.g. SystemVariable.SetValue.
            if (newValue == null)
            {
                throw new System.ArgumentNullException("newValue");
            }
            else if (newValue is T)
            {
                UpdateValue(newValue);
            }
            else
            {
                throw new System.Exception("Type mismatch: " + newValue.GetType().ToString() + " and " + typeof(T).ToString());
            }
        }

        /// <summary>
        /// Gets value if it is already known and parsed.
        /// </summary>
        /// <returns></returns>
        private T GetValue()
        {
            // A linked read asks the container every time, e.g. a SystemVariable without a getter
            // returns default(T) even after a write.
            return (T)(fAssignedParameter == null ? fValue : fAssignedParameter.Value);
        }

        /// <summary>
        /// Parses value.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="drameNia.Utils.UniversalParser.ConversionNotSupportedException">Thrown when the conversion to the data type is not supported.</exception>
        private bool ParseValue(string str, out object value)
        {
            // Hex parsing applies only when the options equal HexFormat exactly; any extra flag
            // selects the integer style.
            if (fParserOptions == (XmlDefinitions.Enumerators.AttributeOptions.HexFormat))
            {
                if (drameNia.Utils.UniversalParser.TryParse<T>(str, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    return true;
                }
                else if (typeof(T).IsClass)
                {
                    // A failed parse resets a reference type to its default, e.g. string.Empty,
                    // before false is returned.
                    fValue = XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(typeof(T));
                }
            }
            else
            {
                if (drameNia.Utils.UniversalParser.TryParse<T>(str, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    return true;
                }
                else if (typeof(T).IsClass)
                {
                    fValue = XmlDefinitions.XmlDataTypeMapping.GetDefaultValue(typeof(T));
                }
            }
            return false;
        }

        private void UpdateValue(object newValue)
        {
            // The cast throws if newValue is not a T; OnValueChange fires on every update, even
            // when the value is unchanged.
            fValue = (T)newValue;
            if (FOnValueChange != null)
            {
                FOnValueChange(fValue);
            }
        }

        private string ValueToString()
        {
            if (fParserOptions == (XmlDefinitions.Enumerators.AttributeOptions.HexFormat))
            {
                string strHex;
                // Hex formatting uses the local fValue with the "X" format; if that conversion
                // fails, it falls back to the plain ToString below.
                if (drameNia.Utils.UniversalParser.TryToString(fValue, new object[] { "X" }, out strHex))
                {
                    return strHex;
                }
            }

            // A null value, e.g. a string that was never set, is written as an empty string.
            if (Value == null)
            {
                return string.Empty;
            }
            return Value.ToString();
        }
    }
}
