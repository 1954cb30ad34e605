/*
 * Marks a descriptor file whose root element is "component", with nothing added to the base.
 */
using System.Xml.Serialization;

using drameNia.Data;

namespace XmlDescriptors {
    [System.Xml.Serialization.XmlRoot("component")]
    public class XmlRootDescriptor_ComponentRoot : XmlRootDescriptor {
    }
}
