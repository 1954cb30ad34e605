/*
 * Copies the given containers into a list, keeping their order, which attribute LinkTo methods
 * search by name, first match winning.
 */
using System.Collections.Generic;

namespace XmlDescriptors
{
    public class SystemVariableList : IValueContainerList
    {
        #region IValueContainerList Members

        public System.Collections.Generic.IList<IValueContainer> Items
        {
            get;
            private set;
        }
        #endregion

        public SystemVariableList(IValueContainer[] vars)
        {
            Items = new List<IValueContainer>(vars);
        }
    }
}
