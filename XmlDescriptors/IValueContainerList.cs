/*
 * Exposes value containers as a list, filtered from descriptor items by the list descriptor.
 */
using System.Collections.Generic;

namespace XmlDescriptors
{
    public interface IValueContainerList
    {
        IList<IValueContainer> Items { get; }
    }
}
