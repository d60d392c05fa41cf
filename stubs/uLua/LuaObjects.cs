// Stand-in for uLua (LuaInterface): the binding tables and the Lua values the game holds in C#.
using System;

/// <summary>A function registered under a name by a binding.</summary>
public class LuaMethod
{
    public string name;
    public LuaInterface.LuaCSFunction func;

    public LuaMethod(string name, LuaInterface.LuaCSFunction func)
    {
        this.name = name;
        this.func = func;
    }
}

/// <summary>A field registered by a binding: a getter and a setter, which is null for a read-only field.</summary>
public class LuaField
{
    public string name;
    public LuaInterface.LuaCSFunction getter;
    public LuaInterface.LuaCSFunction setter;

    public LuaField(string name, LuaInterface.LuaCSFunction getter, LuaInterface.LuaCSFunction setter)
    {
        this.name = name;
        this.getter = getter;
        this.setter = setter;
    }
}

namespace LuaInterface
{
    /// <summary>A Lua error seen from C#; the message is the Lua error message.</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    /// <summary>Bytes that cross to Lua as a binary-safe Lua string.</summary>
    public class LuaStringBuffer
    {
        public byte[] buffer;

        public LuaStringBuffer(byte[] buffer)
        {
            this.buffer = buffer;
        }
    }

    /// <summary>A Lua value kept in the registry while C# holds it.</summary>
    public abstract class LuaBase
    {
        internal readonly ObjectTranslator translator;
        internal readonly int reference;

        internal LuaBase(ObjectTranslator translator, int reference)
        {
            this.translator = translator;
            this.reference = reference;
        }

        ~LuaBase()
        {
            translator.Release(reference);
        }

        internal void PushSelf()
        {
            translator.lua.RawGetInteger((int)KeraLua.LuaRegistry.Index, reference);
        }
    }

    public class LuaTable : LuaBase
    {
        internal LuaTable(ObjectTranslator translator, int reference) : base(translator, reference)
        {
        }

        /// <summary>The function stored under the key (no metamethods), or null.</summary>
        public LuaFunction RawGetFunc(string key)
        {
            translator.CheckOpen();
            KeraLua.Lua lua = translator.lua;
            PushSelf();
            ObjectTranslator.PushString(lua, key);
            LuaFunction func = null;
            if (lua.RawGet(-2) == KeraLua.LuaType.Function)
            {
                func = LuaScriptMgr.GetLuaFunction(lua.Handle, -1);
            }
            lua.Pop(2);
            return func;
        }
    }

    public class LuaFunction : LuaBase
    {
        internal LuaFunction(ObjectTranslator translator, int reference) : base(translator, reference)
        {
        }

        public IntPtr GetLuaState()
        {
            return translator.lua.Handle;
        }

        /// <summary>Calls the function with the arguments mapped to Lua; returns its results.</summary>
        public object[] Call(params object[] args)
        {
            KeraLua.Lua lua = translator.lua;
            int oldTop = BeginPCall();
            lua.CheckStack(args.Length + 1);
            foreach (object arg in args)
            {
                LuaScriptMgr.Push(lua.Handle, arg);
            }
            PCall(oldTop, args.Length);
            object[] results = new object[lua.GetTop() - oldTop - 1];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = LuaScriptMgr.GetVarObject(lua.Handle, oldTop + 2 + i);
            }
            EndPCall(oldTop);
            return results;
        }

        /// <summary>Pushes the error handler and the function; returns the top to restore.</summary>
        public int BeginPCall()
        {
            translator.CheckOpen();
            KeraLua.Lua lua = translator.lua;
            int oldTop = lua.GetTop();
            lua.CheckStack(3);
            translator.PushErrorHandler();
            PushSelf();
            return oldTop;
        }

        /// <summary>Calls with the arguments pushed since BeginPCall; a Lua error throws LuaException.</summary>
        public void PCall(int oldTop, int args)
        {
            translator.PCall(args, oldTop);
        }

        public void EndPCall(int oldTop)
        {
            translator.lua.SetTop(oldTop);
        }
    }
}
