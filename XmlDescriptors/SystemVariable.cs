/*
 * Exposes a named, typed value that lives outside the object: reads go through ExternalValueGetter
 * and writes through ExternalValueSetter, so the class holds no value of its own. Attribute
 * descriptors find it by Name in a SystemVariableList and subscribe to OnValueChange. A write
 * through Value checks the type under a lock, calls the setter, then raises OnValueChange with the
 * written object, which is how a linked attribute learns the new value. Without a getter every
 * read returns default(T), e.g. 0 for uint, whatever was last written.
 */
using System;
using System.Collections.Generic;

namespace XmlDescriptors
{
    public class SystemVariable<T> : IValueContainer
    {
        /// <summary>
        /// May be null; SetValue then skips the call but still raises OnValueChange.
        /// </summary>
        public System.Action<T> ExternalValueSetter;
        public System.Func<T> ExternalValueGetter;

        public SystemVariable(string name)
        {
            Name = name;
        }

        public SystemVariable(string name, Action<T> valueSetter, Func<T> valueGetter ) : this(name)
        {
            ExternalValueSetter = valueSetter;
            ExternalValueGetter = valueGetter;
        }
        #region IValueContainer Members

        public string Name { get; private set; }

        public object Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        public System.Type ValueType
        {
            get { return typeof(T); }
        }

        drameNia.Data.ValueChangeHandler FOnValueChange;
        public event drameNia.Data.ValueChangeHandler OnValueChange
        {
            // Lock-free subscribe: combines with the current list and retries if another thread
            // replaced the field between the read and the CompareExchange.
            add
            {
                drameNia.Data.ValueChangeHandler tmp;
                drameNia.Data.ValueChangeHandler combined;
                do
                {
                    tmp = FOnValueChange;
                    combined = (drameNia.Data.ValueChangeHandler)System.Delegate.Combine(tmp, value);
                } while (System.Threading.Interlocked.CompareExchange<drameNia.Data.ValueChangeHandler>(ref FOnValueChange,
                        combined, tmp) != tmp);
            }
            remove
            {
                drameNia.Data.ValueChangeHandler tmp;
                drameNia.Data.ValueChangeHandler removed;
                do
                {
                    tmp = FOnValueChange;
                    removed = (drameNia.Data.ValueChangeHandler)System.Delegate.Remove(tmp, value);
                } while (System.Threading.Interlocked.CompareExchange<drameNia.Data.ValueChangeHandler>(ref FOnValueChange,
                        removed, tmp) != tmp);
            }
        }

        /// <summary>
        /// Serializes writes, so setter calls and change handlers for one variable never run for
        /// two writers at the same time.
        /// </summary>
        private object fLockIndicator = new object();

        private void SetValue(object value)
        {
            try
            {
                System.Threading.Monitor.Enter(fLockIndicator);
                // The check is an exact is-test on T, so when T is uint a boxed int 5 is rejected.
                if (!(value is T))
                {
                    throw new System.Exception("Type mismatch: " + value.GetType().ToString() + " and " + typeof(T).ToString());
                }

                if (ExternalValueSetter != null)
                {
                    ExternalValueSetter((T)value);
                }
                if (FOnValueChange != null)
                {
                    FOnValueChange(value);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(fLockIndicator);
            }
        }

        private T GetValue()
        {
            if (ExternalValueGetter != null)
            {
                return ExternalValueGetter();
            }

            return default(T);
        }

        #endregion

    }
}
