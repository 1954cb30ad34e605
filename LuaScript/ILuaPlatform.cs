/*
 * Contract for a host that prepares each new Lua state and receives script item errors.
 */
using System;
using NLua;

namespace LuaScript
{
    public interface ILuaPlatform
    {
        String Name { get; }
        UInt32 Version { get; }
        void IntegrateInstance(Lua luaInstance);
        void HandleLuaItemException(ILuaScriptItem luaItem, Exception ex);
    }
}
