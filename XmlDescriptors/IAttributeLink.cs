/*
 * Lets an attribute bind itself to a list of value containers.
 */
namespace XmlDescriptors
{
    public interface IAttributeLink
    {
        void LinkTo(IValueContainerList valList);
    }
}
