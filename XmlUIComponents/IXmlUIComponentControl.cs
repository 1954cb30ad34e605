/*
 * Declares display-state flags and a method that loads an XML element descriptor into a control.
 */
using XmlDescriptors;

namespace XmlUIComponents
{
    public interface IXmlUIComponentControl
    {
        bool Minimized { get; set; }
        bool Highlight { get; set; }
        bool Selected { get; set; }
        bool Selectable { get; set; }
        void AddContent(XmlElementDescriptor content);
    }
}
