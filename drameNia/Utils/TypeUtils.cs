/*
 * Classify a boxed value by its runtime type: an integer type, a floating or decimal type, or
 * either of them.
 */
namespace drameNia.Utils
{
    public static class TypeUtils
    {
        public static bool IsInteger (object value)
        {
            return (value is sbyte || value is short || value is int || value is long ||
                    value is byte || value is ushort || value is uint || value is ulong);
        }

        public static bool IsFloat (object value)
        {
            return (value is float || value is double || value is decimal);
        }

        public static bool IsNumeric (object value)
        {
            // Same set as IsInteger and IsFloat together; null, char, bool and strings holding
            // digits all give false.
            if (value is byte || value is short || value is int || value is long ||
                value is sbyte || value is ushort || value is uint || value is ulong ||
                value is decimal || value is double || value is float)
            {
                return true;
            }

            return false;
        }
    }
}
