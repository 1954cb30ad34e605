/*
 * Gives access to the value control that an implementer works with.
 */
namespace XmlDescriptors
{
    public interface IControlValueHandler
    {
        IValueControl ValueAccess { get; }
    }

    
}
