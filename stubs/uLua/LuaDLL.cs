// Stand-in for uLua (LuaInterface): the raw Lua API the bindings call, handed on to KeraLua (Lua 5.4).
using System;

namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    /// <summary>A C# function called from Lua; it returns how many results it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>Marks a static method handed to native Lua as a callback (needed under AOT).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public static class LuaDLL
    {
        public static LuaTypes lua_type(IntPtr luaState, int index)
        {
            return (LuaTypes)KeraLua.Lua.FromIntPtr(luaState).Type(index);
        }

        public static double lua_tonumber(IntPtr luaState, int index)
        {
            return KeraLua.Lua.FromIntPtr(luaState).ToNumber(index);
        }

        public static int lua_gettop(IntPtr luaState)
        {
            return KeraLua.Lua.FromIntPtr(luaState).GetTop();
        }

        /// <summary>
        /// Raises a Lua error with the message, as luaL_error does; it does not return. Inside a
        /// C# function called from Lua it throws, and the function's Lua wrapper raises the error
        /// once the C# frames have returned (a Lua error unwinding through C# frames leaves .NET's
        /// frame chain stale, and a later exception or GC then aborts the process). Elsewhere it
        /// raises at once, prefixed by the position of the running Lua function.
        /// </summary>
        public static int luaL_error(IntPtr luaState, string message)
        {
            if (ObjectTranslator.insideFunction)
            {
                throw new LuaException(message);
            }
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(luaState);
            lua.Where(1);
            lua.PushBuffer(System.Text.Encoding.UTF8.GetBytes(message));
            lua.Concat(2);
            return lua.Error();
        }
    }
}
