using drameNia.SequenceControl;

namespace LuaScript
{
    /// <summary>
    /// A sequence item that runs a Lua script; handed to the platform's exception handler.
    /// </summary>
    public interface ILuaScriptItem : IItemControl
    {
    }
}
