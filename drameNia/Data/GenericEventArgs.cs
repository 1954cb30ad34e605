using System;

namespace drameNia.Data
{
    /// <summary>
    /// Event arguments carrying one value of type T in Tag. The default constructor leaves Tag as
    /// default(T).
    /// </summary>
    public class GenericEventArgs<T> : EventArgs
    {
        #region Properties
        public T Tag
        {
            get; set;
        }
        #endregion // Properties

        #region Constructors
        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public GenericEventArgs()
        {
        }

        /// <summary>
        /// Constructor overload.
        /// </summary>
        /// <param name="tag">Tag to be stored in event.</param>
        public GenericEventArgs(T tag)
        {
            this.Tag = tag;
        }
        #endregion // Constructors
    }
}
