// Stand-in for uLua (LuaInterface): the raw Lua API the bindings call, handed on to KeraLua (Lua 5.4).
using System;

namespace LuaInterface
{
    /// <summary>Lua's type codes, as lua_type returns them (the ones the bindings compare with).</summary>
    public enum LuaTypes
    {
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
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
        /// Raises a Lua error with the message; it does not return. It throws LuaException, and
        /// the Lua wrapper of the C# function called from Lua raises the error once the C# frames
        /// have returned (a Lua error unwinding through C# frames leaves .NET's frame chain stale,
        /// and a later exception or GC then aborts the process).
        /// </summary>
        public static int luaL_error(IntPtr luaState, string message)
        {
            throw new LuaException(message);
        }
    }
}
