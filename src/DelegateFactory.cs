using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Makes C# delegates that call a Lua function with the delegate's arguments; DelegateFactoryWrap
/// hands them to Lua.
/// </summary>
public static class DelegateFactory
{
    public static Action<GameObject> Action_GameObject(LuaFunction func)
    {
        return gameObj => func.Call(gameObj);
    }

    public static UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction(LuaFunction func)
    {
        return () => func.Call();
    }

    public static EventTriggerListener.EventTriggerDelegate EventTriggerListener_EventTriggerDelegate(LuaFunction func)
    {
        return (gameObj, eventData) => func.Call(gameObj, eventData);
    }

    public static DownUpTrigger.EventTriggerDelegate DownUpTrigger_EventTriggerDelegate(LuaFunction func)
    {
        return (gameObj, eventData) => func.Call(gameObj, eventData);
    }
}
