/*
 * Contract for decoding a script one line per DecodeLine call, returning combinable flags, with
 * offset, timestep and socket state exposed as properties.
 */
using System.Collections.Generic;

using drameNia;
using drameNia.Data;

namespace DebuggerScript
{
    public interface IScriptDecoder
    {
        IDictionary<uint, uint> AddressDebugOffsets { get; }
        uint CurrentDebugOffset { get; set; }
        uint CurrentDebugOffsetIndex { get; set; }
        uint Timestep { get; set; }

        IDataSocket DataSocket { get; set; }

        ScriptDecoderResponseFlags DecodeLine(string scriptLine);
    }
}
