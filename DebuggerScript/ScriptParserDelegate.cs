/*
 * Signature for a handler that decodes one script line into response flags.
 */
using System;

namespace DebuggerScript
{
    public delegate ScriptDecoderResponseFlags ScriptParserDelegate(String scriptLine);
}
