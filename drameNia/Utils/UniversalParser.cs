using System;
using System.Globalization;
using System.Reflection;

namespace drameNia.Utils
{
    /// <summary>
    /// Summary description for UniversalParser.
    /// </summary>
    public static class UniversalParser
    {
        /// <summary>
        /// Convert a string to a generic type using its TryParse() method.
        /// </summary>
        /// <typeparam name="TType">The expected data type to convert the string to.</typeparam>
        /// <param name="str">String to convert.</param>
        /// <returns>Result of the conversion.</returns>
        public static bool TryParse<TType> (string str, out object result)
        {
            // No conversion is needed for string or object, so the call always succeeds, even for
            // a null str.
            if (typeof(TType) == typeof(string) || typeof(TType) == typeof(object))
            {
                result = str;
                return true;
            }

            Type type = typeof(TType);
            // The loop only confirms that a 2-parameter TryParse exists. InvokeMember then picks
            // the overload from the runtime argument types.
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.Name == "TryParse")
                {
                    // 2-parameter version
                    if (method.GetParameters().Length == 2)
                    {
                        object[] p = new object[2] { str, default(TType) };
                        object retVal = type.InvokeMember("TryParse", BindingFlags.InvokeMethod, null, null, p);
                        // InvokeMember writes the out argument back into p[1].
                        result = (TType)p[1];
                        return (bool)retVal;
                    }
                }
            }

            // Types without a matching TryParse give false and default(TType).
            result = default(TType);
            return false;
        }

        /// <summary>
        /// Convert a string to a generic type using its TryParse() method.
        /// </summary>
        /// <typeparam name="TType">The expected data type to convert the string to.</typeparam>
        /// <param name="str">String to convert.</param>
        /// <returns>Result of the conversion.</returns>
        public static bool TryParse<TType> (string str, NumberStyles numberStyle, System.IFormatProvider formatProvider, out object result)
        {
            if (typeof(TType) == typeof(string) || typeof(TType) == typeof(object))
            {
                result = str;
                return true;
            }

            Type type = typeof(TType);
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.Name == "TryParse")
                {
                    // 4-parameter version
                    if (method.GetParameters().Length == 4)
                    {
                        object[] p = new object[4] { str, numberStyle, formatProvider, default(TType) };
                        object retVal = type.InvokeMember("TryParse", BindingFlags.InvokeMethod, null, null, p);
                        // The out argument is written back into p[3].
                        result = (TType)p[3];
                        return (bool)retVal;
                    }
                }
            }

            result = default(TType);
            return false;
        }

        /// <summary>
        /// Convert an object to a string using the ToString() overload matching the given parameters.
        /// </summary>
        /// <param name="obj">Object to convert.</param>
        /// <param name="paramList">Parameters passed to ToString().</param>
        /// <returns>Result of the conversion.</returns>
        public static bool TryToString (object obj, object[] paramList, out string result)
        {
            // No parameters means the plain ToString. A null obj throws NullReferenceException.
            if (paramList == null || paramList.Length == 0)
            {
                result = obj.ToString();
                return true;
            }

            Type type = obj.GetType();
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.Name == "ToString")
                {
                    ParameterInfo[] paramListDef = method.GetParameters();
                    if (paramListDef.Length == paramList.Length)
                    {
                        bool needToCast = false;
                        for (int i=0; i<paramListDef.Length; i++)
                        {
                            // Every element of paramList must be non-null, because its runtime
                            // type is tested against the overload.
                            if (!paramListDef[i].ParameterType.IsAssignableFrom(paramList[i].GetType()))
                            {
                                needToCast = true;
                                break;
                            }
                        }

                        // We need to cast the provided param to a valid type
                        if (needToCast)
                        {
                            continue;
                        }
                        else
                        {
                            try
                            {
                                result = (string)type.InvokeMember("ToString", BindingFlags.InvokeMethod, null, obj, paramList);
                                return true;
                            }
                            catch
                            {
                                // An overload that throws is skipped. False is returned only when
                                // no overload succeeded.
                                continue;
                            }
                        }
                    }
                }
            }

            result = null;
            return false;
        }
    }
}
