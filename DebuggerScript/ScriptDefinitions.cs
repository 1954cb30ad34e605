/*
 * Regular-expression patterns that recognize kinds of script line: directives, comment prefixes,
 * debug writes and data writes. The directive patterns are anchored with ^, so they test only the
 * start of a line unless they also end in $.
 */
using System;

namespace DebuggerScript
{
    public static class ScriptDefinitions
    {
        // Directives:

        public const String SCRIPT_DIRECTIVE_TIMESTEP = @"^#TIMESTEP\s+\d+";
        public const String SCRIPT_DIRECTIVE_STATUS = @"^#STATUS\s+";
        public const String SCRIPT_DIRECTIVE_USER_MESSAGE = @"^#USER_MESSAGE\s+";
        public const String SCRIPT_DIRECTIVE_USER_MESSAGE_YES_NO = @"^#USER_MESSAGE_YES_NO\s+";
        /// <summary>
        /// Because this pattern and the next both end in $, they cannot both match: a line with
        /// '=value' matches only this one.
        /// </summary>
        public const String SCRIPT_DIRECTIVE_ADDRESS_DEBUG_OFFSET_SET = @"^#ADDRESS_DEBUG_OFFSET\s+\d+=\d+$";
        public const String SCRIPT_DIRECTIVE_ADDRESS_DEBUG_OFFSET_USE = @"^#ADDRESS_DEBUG_OFFSET\s+\d+$";
        public const String SCRIPT_DIRECTIVE_CALL = @"^#CALL\s+.*$";

        public const String SCRIPT_DIRECTIVE_COMMENT1 = @"^;";
        public const String SCRIPT_DIRECTIVE_COMMENT2 = @"^#;";
        public const String SCRIPT_DIRECTIVE_COMMENT3 = @"^//";

        /// <summary>
        /// Unanchored, so digits followed by @ match anywhere in a line.
        /// </summary>
        public const String DEBUG_ADDRESS_WRITE = @"\d+@";
        /// <summary>
        /// The digit-and-comma prefix may be empty, so the bare suffix alone also matches.
        /// </summary>
        public const String DEBUG_DATA_INDEXED_WRITE = @"[\d\,]*SYdai";
        public const String DEBUG_DATA_INDEXED_FIELD_SET = @"[\d\,]*SYori";
        public const String DEBUG_DATA_INDEXED_FIELD_RESET = @"[\d\,]*SYani";

        // Writes:

        public const String DATA_WRITE = @"^#{0}[\d\,]*[a-zA-Z*&$#@>?\+\-]+";
        public const String HEADER_REG_EX = @"^#*\w+\s+";
    }
}
