// Stand-in for uLua (LuaInterface): per-state bookkeeping of C# objects, metatables and registered functions.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// Objects pushed to Lua are userdata holding a slot in this table. The same reference object
    /// (or enum value) pushed twice gives the same userdata while Lua keeps it alive.
    /// </summary>
    internal class ObjectTranslator
    {
        const int RegistryIndex = (int)LuaRegistry.Index;

        // Member lookup of bound types, in Lua: meta.cls holds the methods, meta.get/meta.set the
        // field accessors, meta.base the base type's metatable.
        const string Helpers = @"
local rawget, rawset, rawequal, error, tostring, setmetatable, select = rawget, rawset, rawequal, error, tostring, setmetatable, select
local concat, traceback = table.concat, debug.traceback
local H = {}
-- A C# function returns (ERR, message) on error; its Lua wrapper raises it, so no Lua error
-- ever unwinds through C# frames.
local ERR = {}
H.ERR = ERR
local function check(first, ...)
    if rawequal(first, ERR) then error((...), 0) end
    return first, ...
end
function H.wrap(f)
    return function(...) return check(f(...)) end
end
-- The pcall message handler: keeps the traceback, passes the error on.
function H.handler(m)
    H.last = traceback(tostring(m), 2)
    return m
end
function H.print(log)
    return function(...)
        local n, t = select('#', ...), {...}
        for i = 1, n do t[i] = tostring(t[i]) end
        log(concat(t, '\t', 1, n))
    end
end
function H.instance(meta)
    meta.__index = function(o, k)
        local m = meta
        repeat
            local f = rawget(m.cls, k)
            if f ~= nil then return f end
            f = m.get[k]
            if f then return f(o, k) end
            m = m.base
        until not m
        error('unknown member name ' .. tostring(k), 2)
    end
    meta.__newindex = function(o, k, v)
        local m = meta
        repeat
            local f = m.set[k]
            if f then f(o, k, v) return end
            if m.get[k] then error('member ' .. tostring(k) .. ' is read-only', 2) end
            m = m.base
        until not m
        error('unknown member name ' .. tostring(k), 2)
    end
end
function H.class(cls, get, set)
    setmetatable(cls, {
        __index = function(t, k)
            local f = get[k]
            if f then return f(t, k) end
            error('unknown member name ' .. tostring(k), 2)
        end,
        __newindex = function(t, k, v)
            local f = set[k]
            if f then f(t, k, v)
            elseif get[k] then error('member ' .. tostring(k) .. ' is read-only', 2)
            else rawset(t, k, v) end
        end,
        __call = function(t, ...) return t.New(...) end,
    })
end
return H
";

        static readonly Dictionary<IntPtr, ObjectTranslator> states = new Dictionary<IntPtr, ObjectTranslator>();
        // Every function ever pushed, with the name it was registered under; the list keeps the
        // delegates alive while native Lua holds them.
        static readonly List<KeyValuePair<string, LuaCSFunction>> functions = new List<KeyValuePair<string, LuaCSFunction>>();
        static readonly Dictionary<KeyValuePair<string, LuaCSFunction>, int> functionIds = new Dictionary<KeyValuePair<string, LuaCSFunction>, int>();
        static readonly KeraLua.LuaFunction invoke = Invoke;

        // The registered name of the running function, for argument error messages.
        [ThreadStatic] internal static string functionName;

        public readonly Lua lua;
        public bool closed;

        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> slotOf = new Dictionary<object, int>(new SlotComparer());
        readonly HashSet<IntPtr> metatables = new HashSet<IntPtr>();
        readonly Dictionary<Type, int> typeMetas = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> resolvedMetas = new Dictionary<Type, int>();
        readonly Dictionary<Type, Type> baseTypes = new Dictionary<Type, Type>();
        readonly Dictionary<string, Type> libTypes = new Dictionary<string, Type>();
        readonly ConcurrentQueue<int> releasedRefs = new ConcurrentQueue<int>();
        readonly int cacheRef;
        readonly int helpersRef;
        readonly int objectMetaRef;
        readonly int arrayMetaRef;

        public ObjectTranslator(Lua lua)
        {
            this.lua = lua;
            states[lua.Handle] = this;

            // Weak values: the userdata of each live slot, so a pushed object keeps one userdata.
            lua.NewTable();
            lua.NewTable();
            PushString(lua, "v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            cacheRef = lua.Ref(LuaRegistry.Index);

            lua.LoadString(Helpers, "=uLua");
            lua.Call(0, 1);
            helpersRef = lua.Ref(LuaRegistry.Index);

            objectMetaRef = NewInstanceMeta(null);
            arrayMetaRef = NewMeta();
            lua.RawGetInteger(RegistryIndex, arrayMetaRef);
            SetFunction("__index", ArrayIndex);
            SetFunction("__newindex", ArrayNewIndex);
            SetFunction("__len", ArrayLength);
            lua.Pop(1);
        }

        public static ObjectTranslator FromState(IntPtr L)
        {
            ObjectTranslator translator;
            if (!states.TryGetValue(L, out translator))
            {
                translator = states[Lua.FromIntPtr(L).MainThread.Handle];
                states[L] = translator;
            }
            return translator;
        }

        public void Close()
        {
            closed = true;
            lua.Close();
            foreach (KeyValuePair<IntPtr, ObjectTranslator> pair in new List<KeyValuePair<IntPtr, ObjectTranslator>>(states))
            {
                if (pair.Value == this)
                {
                    states.Remove(pair.Key);
                }
            }
        }

        public void CheckOpen()
        {
            if (closed)
            {
                throw new LuaException("the Lua state is closed");
            }
        }

        // Strings cross as UTF-8 bytes.
        public static void PushString(Lua lua, string text)
        {
            lua.PushBuffer(Encoding.UTF8.GetBytes(text));
        }

        public static string ToString(Lua lua, int index)
        {
            byte[] bytes = lua.ToBuffer(index, false);
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        /// <summary>Pushes the helper function name from the helpers table.</summary>
        void PushHelper(Lua state, string name)
        {
            state.RawGetInteger(RegistryIndex, helpersRef);
            state.GetField(-1, name);
            state.Remove(-2);
        }

        /// <summary>
        /// Pushes a C# function as a Lua function: a Lua wrapper around a C closure, so that a Lua
        /// error or a C# exception in it is raised by Lua after the C# frames have returned.
        /// </summary>
        void PushFunction(LuaCSFunction func, string name)
        {
            KeyValuePair<string, LuaCSFunction> key = new KeyValuePair<string, LuaCSFunction>(name, func);
            int id;
            if (!functionIds.TryGetValue(key, out id))
            {
                id = functions.Count;
                functions.Add(key);
                functionIds[key] = id;
            }
            PushHelper(lua, "wrap");
            lua.PushInteger(id);
            lua.PushCClosure(invoke, 1);
            lua.Call(1, 1);
        }

        /// <summary>Pushes Lua's print, handing each joined line to log.</summary>
        public void PushPrint(LuaCSFunction log)
        {
            PushHelper(lua, "print");
            PushFunction(log, "print");
            lua.Call(1, 1);
        }

        static int Invoke(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            KeyValuePair<string, LuaCSFunction> func = functions[(int)lua.ToInteger(Lua.UpValueIndex(1))];
            string wasName = functionName;
            functionName = func.Key;
            int count = 0;
            string error = null;
            try
            {
                count = func.Value(L);
            }
            catch (LuaException e)
            {
                error = e.Message;
            }
            catch (Exception e)
            {
                error = e.GetType().Name + ": " + e.Message;
            }
            finally
            {
                functionName = wasName;
            }
            if (error != null)
            {
                lua.CheckStack(2);
                FromState(L).PushHelper(lua, "ERR");
                PushString(lua, error);
                return 2;
            }
            return count;
        }

        /// <summary>
        /// pcall of what was pushed above oldTop: the error handler, the function and args
        /// arguments; a Lua error restores oldTop and throws LuaException.
        /// </summary>
        public void PCall(int args, int oldTop)
        {
            LuaStatus status = lua.PCall(args, -1, oldTop + 1);
            if (status != LuaStatus.OK)
            {
                string message = ErrorText(lua, -1);
                lua.SetTop(oldTop);
                throw new LuaException(message);
            }
        }

        public void PushErrorHandler()
        {
            PushHelper(lua, "handler");
        }

        /// <summary>The traceback kept by the error handler at the last error.</summary>
        public string LastTraceback()
        {
            PushHelper(lua, "last");
            string text = ToString(lua, -1) ?? string.Empty;
            lua.Pop(1);
            return text;
        }

        static string ErrorText(Lua lua, int index)
        {
            if (lua.Type(index) == LuaType.String || lua.Type(index) == LuaType.Number)
            {
                return ToString(lua, index);
            }
            object o = LuaScriptMgr.GetVarObject(lua.Handle, index);
            return o == null ? "(error object is nil)" : o.ToString();
        }

        // ---- references held by C# ----

        /// <summary>A registry reference to the value at index of the stack of L.</summary>
        public int Ref(IntPtr L, int index)
        {
            Lua state = Lua.FromIntPtr(L);
            int released;
            while (releasedRefs.TryDequeue(out released))
            {
                state.Unref(LuaRegistry.Index, released);
            }
            state.PushCopy(index);
            return state.Ref(LuaRegistry.Index);
        }

        // Called by finalizers on another thread: the reference is dropped on the next Ref.
        public void Release(int reference)
        {
            if (!closed)
            {
                releasedRefs.Enqueue(reference);
            }
        }

        // ---- objects ----

        public void PushObject(Lua lua, object o)
        {
            bool cached = !o.GetType().IsValueType || o is Enum;
            int slot;
            if (cached && slotOf.TryGetValue(o, out slot))
            {
                lua.RawGetInteger(RegistryIndex, cacheRef);
                if (lua.RawGetInteger(-1, slot) == LuaType.UserData)
                {
                    lua.Remove(-2);
                    return;
                }
                lua.Pop(2);
            }
            if (freeSlots.Count > 0)
            {
                slot = freeSlots.Pop();
                objects[slot] = o;
            }
            else
            {
                slot = objects.Count;
                objects.Add(o);
            }
            Marshal.WriteInt32(lua.NewUserData(4), slot);
            lua.RawGetInteger(RegistryIndex, MetaFor(o));
            lua.SetMetaTable(-2);
            lua.RawGetInteger(RegistryIndex, cacheRef);
            lua.PushCopy(-2);
            lua.RawSetInteger(-2, slot);
            lua.Pop(1);
            if (cached)
            {
                slotOf[o] = slot;
            }
        }

        /// <summary>The slot of a userdata made here, or -1 for any other value.</summary>
        int SlotAt(Lua lua, int index)
        {
            if (lua.Type(index) != LuaType.UserData || !lua.GetMetaTable(index))
            {
                return -1;
            }
            bool ours = metatables.Contains(lua.ToPointer(-1));
            lua.Pop(1);
            return ours ? Marshal.ReadInt32(lua.ToUserData(index)) : -1;
        }

        public object GetObject(Lua lua, int index)
        {
            int slot = SlotAt(lua, index);
            return slot < 0 ? null : objects[slot];
        }

        /// <summary>Replaces the object behind a userdata (a changed copy of a struct).</summary>
        public void SetObject(Lua lua, int index, object o)
        {
            int slot = SlotAt(lua, index);
            if (slot >= 0)
            {
                objects[slot] = o;
            }
        }

        static int Collect(IntPtr L)
        {
            ObjectTranslator translator = FromState(L);
            Lua lua = Lua.FromIntPtr(L);
            int slot = Marshal.ReadInt32(lua.ToUserData(1));
            object o = translator.objects[slot];
            int cachedSlot;
            if (o != null && translator.slotOf.TryGetValue(o, out cachedSlot) && cachedSlot == slot)
            {
                translator.slotOf.Remove(o);
            }
            translator.objects[slot] = null;
            translator.freeSlots.Push(slot);
            return 0;
        }

        static int ObjectToString(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            PushString(lua, FromState(L).GetObject(lua, 1).ToString());
            return 1;
        }

        // ---- arrays: indexed from 0 like C#, with Length ----

        static int ArrayIndex(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            Array array = (Array)FromState(L).GetObject(lua, 1);
            if (lua.Type(2) == LuaType.Number)
            {
                LuaScriptMgr.Push(L, array.GetValue((int)lua.ToNumber(2)));
                return 1;
            }
            if (ToString(lua, 2) == "Length")
            {
                lua.PushInteger(array.Length);
                return 1;
            }
            return LuaDLL.luaL_error(L, "unknown member name " + ToString(lua, 2));
        }

        static int ArrayNewIndex(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            Array array = (Array)FromState(L).GetObject(lua, 1);
            object value = LuaScriptMgr.GetObjectAs(L, 3, array.GetType().GetElementType());
            array.SetValue(value, (int)lua.ToNumber(2));
            return 0;
        }

        static int ArrayLength(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.PushInteger(((Array)FromState(L).GetObject(lua, 1)).Length);
            return 1;
        }

        // ---- metatables ----

        int NewMeta()
        {
            lua.NewTable();
            metatables.Add(lua.ToPointer(-1));
            SetFunction("__gc", Collect);
            SetFunction("__tostring", ObjectToString);
            return lua.Ref(LuaRegistry.Index);
        }

        void SetFunction(string name, LuaCSFunction func)
        {
            PushFunction(func, name);
            lua.SetField(-2, name);
        }

        /// <summary>An instance metatable: methods from cls (null: none), fields added later.</summary>
        int NewInstanceMeta(int? clsRef)
        {
            int metaRef = NewMeta();
            lua.RawGetInteger(RegistryIndex, metaRef);
            if (clsRef.HasValue)
            {
                lua.RawGetInteger(RegistryIndex, clsRef.Value);
            }
            else
            {
                lua.NewTable();
            }
            lua.SetField(-2, "cls");
            lua.NewTable();
            lua.SetField(-2, "get");
            lua.NewTable();
            lua.SetField(-2, "set");
            lua.RawGetInteger(RegistryIndex, helpersRef);
            lua.GetField(-1, "instance");
            lua.PushCopy(-3);
            lua.Call(1, 0);
            lua.Pop(2);
            return metaRef;
        }

        /// <summary>The metatable of the nearest registered type (class chain, then interfaces).</summary>
        int MetaFor(object o)
        {
            Type type = o.GetType();
            int metaRef;
            if (resolvedMetas.TryGetValue(type, out metaRef))
            {
                return metaRef;
            }
            Type registered = null;
            for (Type t = type; t != null && registered == null; t = t.BaseType)
            {
                registered = typeMetas.ContainsKey(t) ? t : null;
            }
            if (registered == null)
            {
                registered = Array.Find(type.GetInterfaces(), typeMetas.ContainsKey);
            }
            metaRef = o is Array ? arrayMetaRef : registered != null ? typeMetas[registered] : objectMetaRef;
            resolvedMetas[type] = metaRef;
            return metaRef;
        }

        public Type LibType(string name)
        {
            Type type;
            libTypes.TryGetValue(name, out type);
            return type;
        }

        /// <summary>Leaves the table at the dotted global path on the stack, making missing parts.</summary>
        void PushPath(string path)
        {
            lua.PushGlobalTable();
            foreach (string part in path.Split('.'))
            {
                PushString(lua, part);
                if (lua.RawGet(-2) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    PushString(lua, part);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
                lua.Remove(-2);
            }
        }

        /// <summary>The plain form: a table of functions.</summary>
        public void RegisterTable(string name, LuaMethod[] methods)
        {
            PushPath(name);
            foreach (LuaMethod method in methods)
            {
                PushString(lua, method.name);
                PushFunction(method.func, method.name);
                lua.RawSet(-3);
            }
            lua.Pop(1);
        }

        /// <summary>A class: class table at the path, instance metatable chained to the base type's.</summary>
        public void RegisterClass(string name, Type type, LuaMethod[] methods, LuaField[] fields, Type baseType)
        {
            PushPath(name);
            int clsRef = Ref(lua.Handle, -1);
            int metaRef = NewInstanceMeta(clsRef);
            lua.RawGetInteger(RegistryIndex, metaRef);
            foreach (LuaMethod method in methods)
            {
                PushString(lua, method.name);
                PushFunction(method.func, method.name);
                // A binding names __eq as a method; it goes on the instance metatable.
                lua.RawSet(method.name == "__eq" ? -3 : -4);
            }
            lua.GetField(-1, "get");
            lua.GetField(-2, "set");
            foreach (LuaField field in fields)
            {
                PushFunction(field.getter, field.name);
                lua.SetField(-3, field.name);
                if (field.setter != null)
                {
                    PushFunction(field.setter, field.name);
                    lua.SetField(-2, field.name);
                }
            }
            // Stack: cls, meta, get, set.
            lua.RawGetInteger(RegistryIndex, helpersRef);
            lua.GetField(-1, "class");
            lua.PushCopy(-6);
            lua.PushCopy(-5);
            lua.PushCopy(-5);
            lua.Call(3, 0);
            lua.Pop(5);

            typeMetas[type] = metaRef;
            libTypes[name] = type;
            resolvedMetas.Clear();
            if (baseType != null)
            {
                baseTypes[type] = baseType;
            }
            // Chain this type to its base, and types registered earlier to this one.
            foreach (KeyValuePair<Type, Type> pair in baseTypes)
            {
                int derivedRef, baseRef;
                if (typeMetas.TryGetValue(pair.Key, out derivedRef) && typeMetas.TryGetValue(pair.Value, out baseRef))
                {
                    lua.RawGetInteger(RegistryIndex, derivedRef);
                    lua.RawGetInteger(RegistryIndex, baseRef);
                    lua.SetField(-2, "base");
                    lua.Pop(1);
                }
            }
        }

        /// <summary>An enum: each name other than IntToEnum reads as its value.</summary>
        public void RegisterEnum(string name, Type type, LuaMethod[] methods)
        {
            RegisterClass(name, type, new LuaMethod[0], new LuaField[0], null);
            PushPath(name);
            foreach (LuaMethod method in methods)
            {
                PushString(lua, method.name);
                PushFunction(method.func, method.name);
                if (method.name != "IntToEnum")
                {
                    lua.Call(0, 1);
                }
                lua.RawSet(-3);
            }
            lua.Pop(1);
        }

        /// <summary>Reference types by identity, enum values by value; other structs are not shared.</summary>
        class SlotComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                return a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
