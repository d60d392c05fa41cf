// Stand-in for uLua (LuaScriptMgr): values between C# and Lua, as the bindings push and read them.
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Value mapping: null/nil, bool, numbers and strings as themselves (LuaStringBuffer as a binary
/// Lua string); Vector2/Vector3/Quaternion/Color as tables with x,y(,z,w) / r,g,b,a; LuaTable and
/// LuaFunction as their Lua value; arrays as 0-based objects with Length; every other object as
/// userdata with the metatable of its nearest registered type.
/// </summary>
public partial class LuaScriptMgr
{
    static KeraLua.Lua State(IntPtr L)
    {
        return KeraLua.Lua.FromIntPtr(L);
    }

    // ---- push ----

    public static void PushObject(IntPtr L, object o)
    {
        Push(L, o);
    }

    public static void PushValue(IntPtr L, object o)
    {
        Push(L, o);
    }

    public static void PushArray(IntPtr L, Array array)
    {
        Push(L, array);
    }

    /// <summary>Any value by the mapping above; a null or destroyed engine object is nil.</summary>
    public static void Push(IntPtr L, object o)
    {
        KeraLua.Lua lua = State(L);
        if (o == null || (o is UnityEngine.Object && (UnityEngine.Object)o == null))
        {
            lua.PushNil();
        }
        else if (o is bool)
        {
            lua.PushBoolean((bool)o);
        }
        else if (o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long)
        {
            lua.PushInteger(Convert.ToInt64(o));
        }
        else if (o is ulong || o is float || o is double || o is decimal)
        {
            lua.PushNumber(Convert.ToDouble(o));
        }
        else if (o is string)
        {
            ObjectTranslator.PushString(lua, (string)o);
        }
        else if (o is LuaStringBuffer)
        {
            lua.PushBuffer(((LuaStringBuffer)o).buffer);
        }
        else if (o is LuaBase)
        {
            ((LuaBase)o).PushSelf();
            if (((LuaBase)o).translator.lua.Handle != L)
            {
                ((LuaBase)o).translator.lua.XMove(lua, 1);
            }
        }
        else if (o is Vector2)
        {
            Vector2 v = (Vector2)o;
            PushTable(lua, "x", v.x, "y", v.y);
        }
        else if (o is Vector3)
        {
            Vector3 v = (Vector3)o;
            PushTable(lua, "x", v.x, "y", v.y, "z", v.z);
        }
        else if (o is Quaternion)
        {
            Quaternion q = (Quaternion)o;
            PushTable(lua, "x", q.x, "y", q.y, "z", q.z, "w", q.w);
        }
        else if (o is Color)
        {
            Color c = (Color)o;
            PushTable(lua, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
        }
        else
        {
            ObjectTranslator.FromState(L).PushObject(lua, o);
        }
    }

    static void PushTable(KeraLua.Lua lua, params object[] pairs)
    {
        lua.CreateTable(0, pairs.Length / 2);
        for (int i = 0; i < pairs.Length; i += 2)
        {
            lua.PushNumber((float)pairs[i + 1]);
            lua.SetField(-2, (string)pairs[i]);
        }
    }

    // ---- read ----

    static string TypeNameAt(IntPtr L, int index, object o)
    {
        KeraLua.Lua lua = State(L);
        return o != null ? o.GetType().Name : lua.TypeName(lua.Type(index));
    }

    /// <summary>Lua's message for a wrong argument, naming the running function.</summary>
    static string Expected(IntPtr L, int index, string what)
    {
        return "bad argument #" + index + " to '" + ObjectTranslator.functionName + "' (" + what + " expected, got " + TypeNameAt(L, index, GetLuaObject(L, index)) + ")";
    }

    /// <summary>The C# object of a userdata, or null for any other value.</summary>
    public static object GetLuaObject(IntPtr L, int index)
    {
        return ObjectTranslator.FromState(L).GetObject(State(L), index);
    }

    /// <summary>Any Lua value as C#: nil null, bool, number double, string, LuaTable, LuaFunction or the object.</summary>
    public static object GetVarObject(IntPtr L, int index)
    {
        KeraLua.Lua lua = State(L);
        switch (lua.Type(index))
        {
            case KeraLua.LuaType.Boolean:
                return lua.ToBoolean(index);
            case KeraLua.LuaType.Number:
                return lua.ToNumber(index);
            case KeraLua.LuaType.String:
                return ObjectTranslator.ToString(lua, index);
            case KeraLua.LuaType.Table:
                return GetLuaTable(L, index);
            case KeraLua.LuaType.Function:
                return GetLuaFunction(L, index);
            case KeraLua.LuaType.UserData:
                return GetLuaObject(L, index);
        }
        return null;
    }

    /// <summary>The value as the type (an array element): Vector3 and Color from their tables, numbers converted.</summary>
    internal static object GetObjectAs(IntPtr L, int index, Type t)
    {
        KeraLua.Lua lua = State(L);
        if (lua.Type(index) == KeraLua.LuaType.Table)
        {
            if (t == typeof(Vector3))
            {
                return GetVector3(L, index);
            }
            if (t == typeof(Color))
            {
                return GetColor(L, index);
            }
        }
        object o = GetVarObject(L, index);
        if (o is double && t.IsPrimitive)
        {
            return Convert.ChangeType(o, t);
        }
        return o;
    }

    public static object GetNetObject(IntPtr L, int index, Type t)
    {
        KeraLua.Lua lua = State(L);
        if (lua.IsNoneOrNil(index))
        {
            return null;
        }
        object o = GetVarObject(L, index);
        if (!t.IsInstanceOfType(o))
        {
            LuaDLL.luaL_error(L, Expected(L, index, t.Name));
        }
        return o;
    }

    public static object GetUnityObject(IntPtr L, int index, Type t)
    {
        return GetNetObject(L, index, t);
    }

    /// <summary>The object at index as self of the binding named typeName (nil, destroyed or another type raise).</summary>
    public static object GetNetObjectSelf(IntPtr L, int index, string typeName)
    {
        object o = GetLuaObject(L, index);
        Type t = ObjectTranslator.FromState(L).LibType(typeName);
        if (o == null || (o is UnityEngine.Object && (UnityEngine.Object)o == null) || (t != null && !t.IsInstanceOfType(o)))
        {
            LuaDLL.luaL_error(L, typeName + " expected as self, got " + TypeNameAt(L, index, o));
        }
        return o;
    }

    public static object GetUnityObjectSelf(IntPtr L, int index, string typeName)
    {
        return GetNetObjectSelf(L, index, typeName);
    }

    /// <summary>nil gives null; any other value as Lua's tostring gives it, without metamethods.</summary>
    public static string GetLuaString(IntPtr L, int index)
    {
        KeraLua.Lua lua = State(L);
        KeraLua.LuaType type = lua.Type(index);
        switch (type)
        {
            case KeraLua.LuaType.None:
            case KeraLua.LuaType.Nil:
                return null;
            case KeraLua.LuaType.Boolean:
                return lua.ToBoolean(index) ? "true" : "false";
            case KeraLua.LuaType.Number:
                // Converted on a copy: the conversion happens in place.
                lua.PushCopy(index);
                string number = ObjectTranslator.ToString(lua, -1);
                lua.Pop(1);
                return number;
            case KeraLua.LuaType.String:
                return ObjectTranslator.ToString(lua, index);
        }
        object o = GetLuaObject(L, index);
        return o != null ? o.ToString() : lua.TypeName(type) + ": 0x" + lua.ToPointer(index).ToString("x");
    }

    /// <summary>A string (or number) argument; nil gives null.</summary>
    public static string GetString(IntPtr L, int index)
    {
        KeraLua.Lua lua = State(L);
        if (lua.IsNoneOrNil(index))
        {
            return null;
        }
        if (!lua.IsStringOrNumber(index))
        {
            LuaDLL.luaL_error(L, Expected(L, index, "string"));
        }
        return GetLuaString(L, index);
    }

    public static double GetNumber(IntPtr L, int index)
    {
        KeraLua.Lua lua = State(L);
        if (!lua.IsNumber(index))
        {
            LuaDLL.luaL_error(L, Expected(L, index, "number"));
        }
        return lua.ToNumber(index);
    }

    /// <summary>Any Lua value as a boolean: only nil and false are false.</summary>
    public static bool GetBoolean(IntPtr L, int index)
    {
        return State(L).ToBoolean(index);
    }

    static float Field(KeraLua.Lua lua, int index, string name)
    {
        ObjectTranslator.PushString(lua, name);
        lua.RawGet(index);
        float value = (float)lua.ToNumber(-1);
        lua.Pop(1);
        return value;
    }

    static void CheckTable(IntPtr L, int index, string what)
    {
        if (State(L).Type(index) != KeraLua.LuaType.Table)
        {
            LuaDLL.luaL_error(L, Expected(L, index, what));
        }
    }

    public static Vector3 GetVector3(IntPtr L, int index)
    {
        CheckTable(L, index, "Vector3");
        KeraLua.Lua lua = State(L);
        index = lua.AbsIndex(index);
        return new Vector3(Field(lua, index, "x"), Field(lua, index, "y"), Field(lua, index, "z"));
    }

    public static Quaternion GetQuaternion(IntPtr L, int index)
    {
        CheckTable(L, index, "Quaternion");
        KeraLua.Lua lua = State(L);
        index = lua.AbsIndex(index);
        return new Quaternion(Field(lua, index, "x"), Field(lua, index, "y"), Field(lua, index, "z"), Field(lua, index, "w"));
    }

    public static Color GetColor(IntPtr L, int index)
    {
        CheckTable(L, index, "Color");
        KeraLua.Lua lua = State(L);
        index = lua.AbsIndex(index);
        return new Color(Field(lua, index, "r"), Field(lua, index, "g"), Field(lua, index, "b"), Field(lua, index, "a"));
    }

    public static LuaFunction GetLuaFunction(IntPtr L, int index)
    {
        ObjectTranslator translator = ObjectTranslator.FromState(L);
        return IsRef(L, index, KeraLua.LuaType.Function, "function") ? new LuaFunction(translator, translator.Ref(L, index)) : null;
    }

    public static LuaTable GetLuaTable(IntPtr L, int index)
    {
        ObjectTranslator translator = ObjectTranslator.FromState(L);
        return IsRef(L, index, KeraLua.LuaType.Table, "table") ? new LuaTable(translator, translator.Ref(L, index)) : null;
    }

    /// <summary>False for nil; raises unless the value is of the type.</summary>
    static bool IsRef(IntPtr L, int index, KeraLua.LuaType type, string what)
    {
        KeraLua.Lua lua = State(L);
        if (lua.IsNoneOrNil(index))
        {
            return false;
        }
        if (lua.Type(index) != type)
        {
            LuaDLL.luaL_error(L, Expected(L, index, what));
        }
        return true;
    }

    /// <summary>
    /// count values from index on, each as GetVarObject reads it; a single Lua sequence or object
    /// array stands for the values, as an array does for C# params.
    /// </summary>
    public static object[] GetParamsObject(IntPtr L, int index, int count)
    {
        if (count == 1 && (State(L).Type(index) == KeraLua.LuaType.Table || GetLuaObject(L, index) is object[]))
        {
            return GetArrayObject<object>(L, index);
        }
        object[] values = new object[count];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = GetVarObject(L, index + i);
        }
        return values;
    }

    /// <summary>A Lua string as its bytes (a LuaStringBuffer crosses to Lua as one); nil gives null, other values raise.</summary>
    public static LuaStringBuffer GetStringBuffer(IntPtr L, int index)
    {
        KeraLua.Lua lua = State(L);
        if (lua.IsNoneOrNil(index))
        {
            return null;
        }
        if (lua.Type(index) == KeraLua.LuaType.String)
        {
            return new LuaStringBuffer(lua.ToBuffer(index, false));
        }
        return (LuaStringBuffer)GetNetObject(L, index, typeof(LuaStringBuffer));
    }

    /// <summary>An array object of T, or a Lua sequence converted element by element; nil gives null.</summary>
    static T[] GetArray<T>(IntPtr L, int index, Func<int, T> element)
    {
        KeraLua.Lua lua = State(L);
        if (lua.IsNoneOrNil(index))
        {
            return null;
        }
        if (lua.Type(index) != KeraLua.LuaType.Table)
        {
            return (T[])GetNetObject(L, index, typeof(T[]));
        }
        index = lua.AbsIndex(index);
        T[] array = new T[lua.RawLen(index)];
        for (int i = 0; i < array.Length; i++)
        {
            lua.RawGetInteger(index, i + 1);
            array[i] = element(lua.GetTop());
            lua.Pop(1);
        }
        return array;
    }

    public static string[] GetArrayString(IntPtr L, int index)
    {
        return GetArray(L, index, i => GetLuaString(L, i));
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int index)
    {
        return GetArray(L, index, i => (T)Convert.ChangeType(State(L).ToNumber(i), typeof(T)));
    }

    public static T[] GetArrayObject<T>(IntPtr L, int index)
    {
        return GetArray(L, index, i => (T)GetObjectAs(L, i, typeof(T)));
    }

    // ---- checks ----

    /// <summary>Raises a Lua error unless exactly count arguments were passed.</summary>
    public static void CheckArgsCount(IntPtr L, int count)
    {
        KeraLua.Lua lua = State(L);
        int given = lua.GetTop();
        if (given != count)
        {
            LuaDLL.luaL_error(L, "no overload for method '" + ObjectTranslator.functionName + "' takes '" + given + "' arguments");
        }
    }

    /// <summary>True when each value from begin on fits its type (a null type fits anything; a Lua function fits a delegate type, which the binding wraps it into).</summary>
    public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
    {
        for (int i = 0; i < types.Length; i++)
        {
            if (types[i] != null && !CheckType(L, begin + i, types[i]))
            {
                return false;
            }
        }
        return true;
    }

    static bool CheckType(IntPtr L, int index, Type t)
    {
        if (t == typeof(object))
        {
            return true;
        }
        switch (State(L).Type(index))
        {
            case KeraLua.LuaType.None:
            case KeraLua.LuaType.Nil:
                return !t.IsValueType;
            case KeraLua.LuaType.Boolean:
                return t == typeof(bool);
            case KeraLua.LuaType.Number:
                return t.IsPrimitive && t != typeof(bool);
            case KeraLua.LuaType.String:
                return t == typeof(string);
            case KeraLua.LuaType.Table:
                return t == typeof(LuaTable);
            case KeraLua.LuaType.Function:
                return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            case KeraLua.LuaType.UserData:
                return t.IsInstanceOfType(GetLuaObject(L, index));
        }
        return false;
    }

    /// <summary>Replaces the object behind the userdata at index (a changed struct copy).</summary>
    public static void SetValueObject(IntPtr L, int index, object o)
    {
        ObjectTranslator.FromState(L).SetObject(State(L), index, o);
    }
}
