/*
 * Translates between the XML ValueTypeDescription enumerator and .NET types in both directions and
 * supplies default values. Only uint and string are mapped; any other enumerator falls back to
 * uint and any other or null type to UnsignedInteger, so unmapped choices become unsigned integers
 * without an error. GetDefaultValue by enumerator first maps to a type, then builds that type's
 * default.
 */
using System;
using System.Collections.Generic;

namespace XmlDescriptors.XmlDefinitions
{
    public static class XmlDataTypeMapping
    {
        /// <summary>
        /// Both tables must list the same pairs so that GetByType(GetByEnumerator(x)) returns x for
        /// every mapped entry.
        /// </summary>
        private static drameNia.Utils.Mapping<XmlDefinitions.Enumerators.ValueTypeDescription, System.Type>
            EnumToTypeMapping = new drameNia.Utils.Mapping<XmlDefinitions.Enumerators.ValueTypeDescription, System.Type>(
                new KeyValuePair<XmlDefinitions.Enumerators.ValueTypeDescription, System.Type>[] {
                    new KeyValuePair<XmlDefinitions.Enumerators.ValueTypeDescription, System.Type>(XmlDefinitions.Enumerators.ValueTypeDescription.UnsignedInteger, typeof(uint)),
                    new KeyValuePair<XmlDefinitions.Enumerators.ValueTypeDescription, System.Type>(XmlDefinitions.Enumerators.ValueTypeDescription.String, typeof(string))
                }
            );

        /// <summary>
        /// Default data type: unsigned integer.
        /// </summary>
        private static readonly System.Type DefaultSoftwareDataType = typeof(System.UInt32);

        /// <summary>
        /// Returns .NET derived data type based on XML data type description enumerator.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static System.Type GetByEnumerator(XmlDefinitions.Enumerators.ValueTypeDescription dataType)
        {
            System.Type dotNetType;
            // E.g. String gives typeof(string); an enumerator not in the table gives typeof(uint).
            if (EnumToTypeMapping.TryGetValue(dataType, out dotNetType))
            {
                return dotNetType;
            }
            return DefaultSoftwareDataType;
        }

        private static drameNia.Utils.Mapping<Type, XmlDefinitions.Enumerators.ValueTypeDescription> TypeToEnumMapping = new drameNia.Utils.Mapping<System.Type, XmlDefinitions.Enumerators.ValueTypeDescription>(
                new KeyValuePair<System.Type, XmlDefinitions.Enumerators.ValueTypeDescription>[] {
                    new KeyValuePair<System.Type, XmlDefinitions.Enumerators.ValueTypeDescription>(typeof(uint), XmlDefinitions.Enumerators.ValueTypeDescription.UnsignedInteger),
                    new KeyValuePair<System.Type, XmlDefinitions.Enumerators.ValueTypeDescription>(typeof(string), XmlDefinitions.Enumerators.ValueTypeDescription.String)
                }
            );
        private static readonly XmlDefinitions.Enumerators.ValueTypeDescription DefaultXmlDataType = XmlDefinitions.Enumerators.ValueTypeDescription.UnsignedInteger;

        public static XmlDefinitions.Enumerators.ValueTypeDescription GetByType(System.Type dataType)
        {
            XmlDefinitions.Enumerators.ValueTypeDescription xmlDataType;
            // A null type, such as an attribute whose type was never set, skips the lookup and
            // yields UnsignedInteger.
            if (dataType != null)
            {
                if (TypeToEnumMapping.TryGetValue(dataType, out xmlDataType))
                {
                    return xmlDataType;
                }
            }
            return DefaultXmlDataType;
        }

        public static object GetDefaultValue(System.Type dataType)
        {
            if (dataType == null) { return null; }
            // string has no parameterless constructor, so it is special-cased to the empty string
            // rather than passed to Activator.
            if (dataType == typeof(System.String)) { return string.Empty; }
            // Value types yield their zero value, e.g. boxed 0u for uint; other reference types
            // need a public parameterless constructor.
            return Activator.CreateInstance(dataType);
        }

        public static object GetDefaultValue(XmlDefinitions.Enumerators.ValueTypeDescription dataType)
        {
            return GetDefaultValue(GetByEnumerator(dataType));
        }
    }
}
