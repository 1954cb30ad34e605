/*
 * Lets a panel attach or detach an object implementing the data command manager handlers.
 */
namespace XmlUIComponents
{
    public interface IXmlUserInterfaceComponentDataCommandPanel
    {
        void AttachInterface(IXmlUserInterfaceComponentDataCommandManager dataControlInterface);

        void DetachInterface(IXmlUserInterfaceComponentDataCommandManager dataControlInterface);
    }
}
