using System;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace drameNia.Utils
{
    /// <summary>
    /// Reference: http://stackoverflow.com/questions/78536/cloning-objects-in-c-sharp
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <typeparam name="T">The type of object being copied.</typeparam>
        /// <param name="source">The object instance to copy.</param>
        /// <returns>The copied object.</returns>
        public static T DeepCopy<T>(T source)
        {
            // The check uses the declared type T. Serialize still throws SerializationException if
            // the runtime type or anything the object references is not serializable.
            if (!typeof(T).IsSerializable)
            {
                throw new Exception("Type has to be serializable.");
            }

            // Don't serialize a null object, simply return the default for that object
            if (object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();

            using (stream)
            {
                // The BinaryFormatter round trip copies the whole object graph, so nothing in the
                // copy is shared with the source.
                formatter.Serialize(stream, source);
                // The stream is rewound because Deserialize reads from the current position.
                stream.Seek(0, SeekOrigin.Begin);

                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Copy ALL Public Property Values.
        /// </summary>
        /// <typeparam name="T">The type of object being copied.</typeparam>
        /// <param name="source">The object instance to copy.</param>
        /// <param name="cloneObjects">Whether or not to attempt to Clone the Value object (must implement ICloneable Interface to work).</param>
        public static void CopyProperties<T>(this T source, T dest, bool cloneObjects)
        {
            // Uses the properties of T, not of the runtime type, so properties declared only on a
            // derived type are not copied.
            var query = from property in typeof(T).GetProperties()
                        where IsReadWrite(property) // Can Read && Can Write
                        select property;

            foreach (var propertyInfo in query)
            {
                var value = propertyInfo.GetValue(source, null);
                if (cloneObjects && ((value as ICloneable) != null))
                {
                    // How deep the clone goes depends on each Clone implementation. Without
                    // cloneObjects, dest shares references with source.
                    value = (value as ICloneable).Clone();
                }

                propertyInfo.SetValue(dest, value, null);
            }
        }



        /// <summary>
        /// Copy ALL Public Field Values.
        /// </summary>
        /// <typeparam name="T">The type of object being copied.</typeparam>
        /// <param name="source">The object instance to copy.</param>
        /// <param name="cloneObjects">Whether or not to attempt to Clone the Value object (must implement ICloneable Interface to work).</param>
        public static void CopyFields<T>(this T source, T dest, bool cloneObjects)
        {
            // Only public instance fields of T are copied; private state is not.
            var fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance);

            foreach (var field in fields)
            {
                var value = field.GetValue(source);
                if (cloneObjects && ((value as ICloneable) != null))
                {
                    value = (value as ICloneable).Clone();
                }

                field.SetValue(dest, value);
            }
        }

        private static bool IsReadWrite(PropertyInfo prop)
        {
            return prop.CanRead && prop.CanWrite;
        }
    }
}
