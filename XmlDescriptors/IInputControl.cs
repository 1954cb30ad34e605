/*
 * Defines an input that can be validated, queried and locked.
 */
namespace XmlDescriptors
{
    public interface IInputControl
    {
        void Validate();
        void Query();
        
            
        bool Locked { get; set; }
    }
}
