/*
 * Defines a lock flag paired with a lock-state change event.
 */
using drameNia.Data;

namespace XmlDescriptors
{
    public interface ILockControl
    {

        bool Locked { get; set; }
        event StateChangeHandler OnLockStateChange;
    }
}
