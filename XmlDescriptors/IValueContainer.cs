/*
 * Defines a named, typed value with an event for value changes.
 */
using System;

using drameNia.Data;

namespace XmlDescriptors
{
    public interface IValueContainer
    {
        string Name { get; }
        object Value { get; set; }
        Type ValueType { get; }
        event ValueChangeHandler OnValueChange;
    }
}
