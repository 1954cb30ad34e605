using System;

namespace XmlDescriptors.XmlDefinitions
{
    /// <summary>
    /// Text markers used in XML definitions and debug command strings.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// Parameter prefix.
        /// </summary>
        public const string ParameterPointerPrefix = "§param.";
        /// <summary>
        /// Argument prefix.
        /// </summary>
        public const string ArgumentPointerPrefix = "§arg.";
        /// <summary>
        /// System parameter prefix.
        /// </summary>
        public const string SystemVariablePointerPrefix = "§var_sys.";
        /// <summary>
        /// Array of all prefixes used in XML definitions.
        /// </summary>
        public static readonly string[] PointerPrefixes = { ParameterPointerPrefix, ArgumentPointerPrefix, SystemVariablePointerPrefix };

        /// <summary>
        /// Debug indexed relative address (in the case of multiple debug interfaces).
        /// Two ASCII chars must follow (indexes).
        /// </summary>
        public static string DebugAddressTxStr = "@";
        /// <summary>
        /// These strings are public static fields, not constants, so they can be changed at run
        /// time and every user sees the change.
        /// </summary>
        public static string DebugAddressRxStr = "ADBG";
        public static string DebugAddressTxStrQuery = "@>";
        /// <summary>
        /// Debug indexed relative data (in the case of multiple debug interfaces).
        /// ASCII strings 'SYdai' or '>' must follow.
        /// </summary>
        public static string DebugDataTxStr = ">";
        public static string DebugDataRxStr = "DDBG";
        public const string DebugDataStrIndexed = "SYdai";
        /// <summary>
        /// Bit field set indexed address for multiple debug interfaces (indexed version).
        /// ASCII strings 'SYori' or '+' must follow.
        /// </summary>
        public static string BitFieldSet = "+"; //@+
        public const string BitFieldSetIndexed = "SYori"; //@SYori
        public static string BitFieldReset = "-"; //@-
        public const string BitFieldResetIndexed = "SYani"; //@SYani
    }
}
