/*
 * Base host that exposes itself to a Lua state: IntegrateInstance registers a Lua function that
 * returns this platform, then runs a setup chunk, while script item errors go to one static
 * handler shared by all platforms.
 */
using System;
using NLua;
using System.Reflection;
using LuaScript.Properties;

namespace LuaScript
{
    public delegate void LuaScriptExceptionHandler(ILuaScriptItem luaScriptItem, Exception ex);

    public abstract class LuaPlatform : ILuaPlatform
    {
        public static LuaScriptExceptionHandler LuaExceptionHandler;

        #region ILuaPlatform Members

        public string Name { get; protected set; }
        public uint Version { get; protected set; }

        public virtual void IntegrateInstance(Lua luaInstance)
        {
            // GetPlatform is private, so reflection needs the NonPublic and Instance flags to find
            // it.
            luaInstance.RegisterFunction(Resources.LuaPlatformAccessStr, this, typeof(LuaPlatform).GetMethod("GetPlatform", BindingFlags.Instance | BindingFlags.NonPublic)); 
            luaInstance.DoString(Resources.LuaPlatformConnectedStr);
        }

        #endregion

        private Object GetPlatform()
        {
            return this;
        }

        public void HandleLuaItemException(ILuaScriptItem luaItem, Exception ex)
        {
            // With no handler assigned, the exception is ignored.
            if (LuaExceptionHandler != null)
                LuaExceptionHandler(luaItem, ex);
        }

    }
}
