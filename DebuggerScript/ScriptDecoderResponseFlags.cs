/*
 * Bit flags a decoded line reports; values combine with OR, and All sets the low eight bits.
 */
using System;


namespace DebuggerScript
{
    [Flags] public enum ScriptDecoderResponseFlags
    {
        None = 0, 

        WaitTimestep = 1,
        StopWait = 2,

        ResultPositive = 4,
        ResultNegative = 8,
        ResultNeutral = 16,

        All = 255,
    }
}
