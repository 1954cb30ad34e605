using System;

namespace drameNia.Data
{
    public class VarsEntry : IVarsEntry
    {
        #region Public Interface

        /// <summary>
        /// Get and set variable name.
        /// </summary>
        public string Name;
        /// <summary>
        /// Get and set variable index array.
        /// </summary>
        public UInt32[] IndexList;
        /// <summary>
        /// Get and set variable value.
        /// </summary>
        public object Value;

        /// <summary>
        /// Constructor initializing variable parameters.
        /// </summary>
        /// <param name="name">Variable name.</param>
        /// <param name="indexList">Variable indices (Up to 3.)</param>
        /// <param name="value">Variable value - use ToString() for nonprimitive variables.</param>
        public VarsEntry(string name, UInt32[] indexList, object value)
        {
            Name = name;
            IndexList = indexList;
            Value = value;
        }

        /// <summary>
        /// Convert VarsEntry object to 'set' command string. (Full set command has to be completed by VarsEntryGroup object or higher.)
        /// </summary>
        /// <returns>Returns string in Dorvalin VS' set command format. (Command snippet.)</returns>
        public string ToSetString()
        {
            // Value is checked before Name, so an entry missing both reports the missing value.
            if (Value == null) throw new NullReferenceException("Variable value not defined");
            if (string.IsNullOrEmpty(Name)) throw new Exception("Unnamed variable");

            string output = string.Empty;
            if (IndexList != null)
            {
                foreach (UInt32 index in IndexList)
                {
                    // An unchecked cast, so indices above int.MaxValue print as negative numbers.
                    // For example, 4294967295 prints as "-1".
                    int integer = (int)index;
                    output += integer.ToString() + ",";
                }
            }

            // The set snippet is each index followed by a comma, then the value, then the name.
            // String values are quoted without escaping. For example, indices {1,2}, value 5 and
            // name X give "1,2,5X", and the string value ab gives "1,2,\"ab\"X".
            if (Value.GetType() == typeof(string))
                output += "\"" + Value.ToString() + "\"" + Name;
            else
                output += Value.ToString() + Name;

            return output;
        }

        /// <summary>
        /// Convert VarsEntry object to 'query' command string. (Full query command has to be completed by VarsEntryGroup object or higher.)
        /// </summary>
        /// <returns>Returns string in Dorvalin VS' query command format. (Command snippet.)</returns>
        public string ToQueryString()
        {
            // A query needs no Value, only a name.
            if (string.IsNullOrEmpty(Name)) throw new Exception("Unnamed variable");

            string output = string.Empty;
            if (IndexList != null)
            {
                foreach (UInt32 index in IndexList)
                {
                    int integer = (int)index;
                    output += integer.ToString() + ",";
                }
            }

            // For example, index {3} and name X give "3,X".
            output += Name;

            return output;
        }

        /// <summary>
        /// Convert VarsEntry object to equivalent 'response' string. (Full response structure might not be completed by VarsEntryGroup object or higher.)
        /// </summary>
        /// <returns>Returns string in Dorvalin VS' response format. (Response snippet.)</returns>
        public string ToResponseString()
        {
            if (Value == null) throw new NullReferenceException("Variable value not defined");
            if (string.IsNullOrEmpty(Name)) throw new Exception("Unnamed variable");

            // The response snippet is the name first, then the indices, then the value, ending in
            // CRLF. For example, X with {1} and 5 gives "X1,5\r\n".
            string output = Name;
            if (IndexList != null)
            {
                foreach (UInt32 index in IndexList)
                {
                    int integer = (int)index;
                    output += integer.ToString() + ",";
                }
            }

            if (Value.GetType() == typeof(string))
                output += "\"" + Value.ToString() + "\"\r\n";
            else
                output += Value.ToString() + "\r\n";

            return output;

        }


        #endregion // Public Interface
    }
}
