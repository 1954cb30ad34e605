/*
 * Defines a lockable value control that keeps a reported Value apart from a settable UserValue. It
 * carries an initial value, limits, an increment step and an access type. It offers methods to
 * query, request, initialize, equalize and update the value.
 */
using drameNia.Data;
using XmlDescriptors.XmlDefinitions.Enumerators;

namespace XmlDescriptors {
    public interface IValueControl : ILockControl {
        string OwnerName { get;    }
        System.Type ValueType { get; }
        object InitValue { get; }
        object Value { get; }
        object UserValue { get; set; }
        object MinValue { get; }
        object MaxValue { get; }
        object IncStep { get; }
        InputAccessType AccessType { get; }

        // Events
        event ValueChangeHandler OnValueResponse;

        event ValueChangeHandler OnUserValueChange;

        // Methods
        void ValueQuery();
        void ValueSetRequest(object value);
        void ValueSetInitial();
        void ValueEqualize();
        void ValueUpdate();
    }
}
