/*
 * Exposes the inputs, system variables, parameters and arguments that sequence control hands to
 * each script command.
 */
using System.Collections.Generic;

namespace XmlDescriptors {
    public interface IAccessibleElements {
        System.Collections.Generic.IEnumerable<IValueControl> Inputs { get; }
        System.Collections.Generic.IEnumerable<IValueContainer> SystemVariables { get; }
        System.Collections.Generic.IEnumerable<IValueContainer> Parameters { get; }
        System.Collections.Generic.IEnumerable<IValueContainer> Arguments { get; }
    }
}
