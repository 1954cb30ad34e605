/*
 * Wraps a protocol value for display in a list, showing its Description attribute text if it has
 * one and otherwise the enum member name.
 */
using System.ComponentModel;

namespace ComDriver
{
    public class UniversalPortProtocolListItem
    {
        public readonly UniversalPortProtocol Protocol;

        public override string ToString()
        {
            // Reads the attributes from the enum field whose name matches the value.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])typeof(UniversalPortProtocol).GetField(Protocol.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Description;
            return Protocol.ToString();
        }

        public UniversalPortProtocolListItem(UniversalPortProtocol protocol)
        {
            Protocol = protocol;
        }
    }
}
