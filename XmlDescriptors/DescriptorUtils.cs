/*
 * Maps descriptor value-type enumerators to CLR types and back, and finds which known pointer
 * prefix a value description starts with. It also wires two transfer-chain nodes together through
 * their events. After wiring, set requests and queries from the interface side reach the device
 * side, and responses travel back.
 */
using System;

using drameNia.Data;

using XmlDescriptors.XmlDefinitions;
using Enumerators = XmlDescriptors.XmlDefinitions.Enumerators;

namespace XmlDescriptors
{
    internal static class DescriptorUtils
    {
        public static string GetPointerPrefix(string valueDescr)
        {
            if (string.IsNullOrEmpty(valueDescr))
                return string.Empty;

            // The first matching entry in General.PointerPrefixes wins, so list order matters when
            // one prefix starts another.
            foreach (string prefix in General.PointerPrefixes)
                if (valueDescr.StartsWith(prefix))
                    return prefix;

            return string.Empty;
        }

        public static Type GetValueDataType(Enumerators.ValueTypeDescription descriptorDataType)
        {
            switch (descriptorDataType)
            {
                case Enumerators.ValueTypeDescription.UnsignedInteger:
                    return typeof(uint);
                case Enumerators.ValueTypeDescription.String:
                    return typeof(string);
                default:
                    return typeof(object);
            }
        }

        public static Enumerators.ValueTypeDescription GetDescriptorDataType(Type dataType)
        {
            if ((dataType == typeof(String))
                || (dataType == typeof(string)))
                return Enumerators.ValueTypeDescription.String;
            else if ((dataType == typeof(uint))
                || (dataType == typeof(uint)))
                return Enumerators.ValueTypeDescription.UnsignedInteger;
            // Any other type, including null, falls back to String, so an unknown type round-trips
            // as a string.
            return Enumerators.ValueTypeDescription.String;
        }

        /// <summary>
        /// After this call, a set request or query raised by the interface node runs the device
        /// node's handler. A response raised by the device node runs the interface node's handler.
        /// </summary>
        public static void ValueTransferChainLinkNodes(IDataTransferChain deviceSideNode, IDataTransferChain interfaceSideNode)
        {
            interfaceSideNode.OnValueSetRequest += new ValueChangeHandler(deviceSideNode.ValueSetRequest);
            interfaceSideNode.OnValueQuery += new ValueRequestHandler(deviceSideNode.ValueQuery);
            deviceSideNode.OnValueResponse += new ValueChangeHandler(interfaceSideNode.ValueResponse);
        }
    }
}
