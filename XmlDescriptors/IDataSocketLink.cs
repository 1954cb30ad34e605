/*
 * Lets an implementer hold and replace the communication socket it uses.
 */
using drameNia.Data;

namespace XmlDescriptors
{
    public interface IDataSocketLink
    {
        IDataSocket ComInterface { get; set; }
    }
}
