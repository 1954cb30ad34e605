using System;
using System.Linq;
using System.Xml.Serialization;

namespace drameNia.Data
{
    /// <summary>
    /// All public properties are XmlIgnore, so XML serialization stores no value. BinaryFormatter
    /// writes the private fields instead.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Variable value limited to a datatype.
    /// </summary>
    public class FixedTypeValue
    {
        #region Fields
        [XmlIgnore]
        private object fData;
        [XmlIgnore]
        private Type fDataType;
        #endregion // Fields

        #region Properties

        /// <summary>
        /// Get and set value object.
        /// </summary>
        [XmlIgnore]
        public object Data
        {
            get { return fData; }
            set { SetData(value); }
        }

        /// <summary>
        /// Get and set value as string.
        /// </summary>
        [XmlIgnore]
        public string DataString
        {
            // A null value reads as an empty string.
            get { return (fData!=null) ? fData.ToString():string.Empty; }
            set { SetDataString(value); }
        }

        /// <summary>
        /// Get and set data type.
        /// </summary>
        [XmlIgnore]
        public Type DataType
        {
            get { return fDataType; }
            set { SetDataType(value); }
        }
        #endregion // Properties

        #region Constructors
        /// <summary>
        /// Empty constructor mainly for serialization support.
        /// </summary>
        public FixedTypeValue() { }
        /// <summary>
        /// Constructor. Instantiate object with limited data type.
        /// </summary>
        /// <param name="dataType">Type of value to be limited to.</param>
        public FixedTypeValue(Type dataType) : this() { fDataType = dataType; }
        #endregion // Constructors

        #region Methods

        #region Private Methods
        /// <summary>
        /// Set value to object if data type matches.
        /// </summary>
        /// <param name="value">Value to be set.</param>
        private void SetData(object value)
        {
            Type valueType = (value != null) ? value.GetType() : null;
            // Requires an exact type match. A derived type, or an int given to a long-typed value,
            // throws. Null is accepted only while fDataType is null, and then only null is
            // accepted.
            if (fDataType != valueType)
            {
                throw new System.Exception("Type mismatch: " + fDataType + " and " + valueType);
            }
            fData = value;
        }
        /// <summary>
        /// Set value overload, allows setting value as string.
        /// </summary>
        /// <param name="value">String value to be set. (Convertable to data type.)</param>
        private void SetDataString(string value)
        {
            // Convert.ChangeType uses the current culture and throws on text it cannot convert,
            // leaving fData unchanged. For a uint type, "42" becomes 42 and "-1" throws
            // OverflowException.
            if (!string.IsNullOrEmpty(value))
                fData = (fDataType != null) ? Convert.ChangeType(value, fDataType) : value;
            else
            {
                // For empty input, a null type stores the input as given, a string type stores an
                // empty string, and any other type stores a new instance, such as 0 for uint.
                // Activator throws for types without a parameterless constructor.
                if (fDataType == null)
                    fData = value;
                else
                    fData = (fDataType == typeof(string)) ? string.Empty : Activator.CreateInstance(fDataType);
            }
        }
        /// <summary>
        /// Set data type. (Value will reset according to data type convertability.)
        /// </summary>
        /// <param name="value">Data type</param>
        private void SetDataType(Type value)
        {
            if (value == null)
                throw new ArgumentNullException("value", "Undefined data type");
            // The type is stored first so the current text is converted to it. For example, uint
            // 42 becomes "42" as string and 42 again as uint, while "abc" switched to uint resets
            // to 0.
            fDataType = value;
            try
            {
                SetDataString(DataString);
            }
            catch
            {
                // Falls back to the new type's empty value. If that also throws, the exception
                // propagates with fDataType already changed.
                SetDataString(string.Empty);
            }
        }
        #endregion // Private Methods
        #region Public Methods
            #region Conversions
        /// <summary>
        /// Overriding ToString() method to return value as string.
        /// </summary>
        /// <returns>FixedTypeValue as string.</returns>
        public override string ToString()
        {
            return DataString;
        }

        /// <summary>
        /// Convert stored value to unsigned integer.
        /// </summary>
        /// <returns>Value stored in FixedTypeValue as uint.</returns>
        public uint ToUint()
        {
            // Accepts a stored uint, or a stored string that parses as uint. Any other stored
            // type, including int, throws.
            if (fDataType == typeof(uint))
                return (uint)fData;
            uint result;
            if (fDataType == typeof(string) && uint.TryParse((string)fData, out result))
                return result;
            throw new System.Exception(this.ToString() + ": Cannot typecast from " + fData.GetType().ToString() + " to " + typeof (uint).ToString() + ".");
        }

        /// <summary>
        /// Convert stored value to returnType.
        /// </summary>
        /// <param name="returnType">Type of return object.</param>
        /// <returns>Value typecasted to returnType.</returns>
        public object ConvertTo(Type returnType)
        {
            // Only uint and string targets are supported. Every other type throws.
            if (returnType == typeof(uint))
                return this.ToUint();
            if (returnType == typeof(string))
                return this.ToString();
            throw new System.Exception(this.ToString() + ": Cannot typecast from " + fData.GetType().ToString() + " to " + returnType.ToString() + ".");
        }

        /// <summary>
        /// Non-blocking typecast attempt.
        /// </summary>
        /// <param name="returnType">Desired return value type.</param>
        /// <param name="result">Returned new object - valid on successful conversion.</param>
        /// <returns>True = typecast successful.</returns>
        public bool TryConvertTo(Type returnType, out object result)
        {
            try
            {
                // Any exception from ConvertTo is turned into false with a null result.
                result = ConvertTo(returnType);
                return true;
            }
            catch
            {
                result = null;
                return false;
            }
        }
            #endregion // Conversions
        #endregion // Public Methods
        #endregion // Methods
    }
}
