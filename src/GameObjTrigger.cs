/*
 * Lets Lua code attach callbacks to pointer events on a UI object by short names such as "click"
 * or "pointer_down", which the constructor maps to EventTriggerType values. RegisteTriggerEvent
 * adds at most one EventTrigger entry per event type to the inherited triggers list. That entry's
 * listener captures the name and routes through OnPointer, which fetches whichever Lua function is
 * currently stored for that name and calls it with a single true argument. Registering the same
 * name again swaps only the stored function.
 */
using System;
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class GameObjTrigger : EventTrigger
{
    Dictionary<string, LuaFunction> cb_type_cb_dic;
    Dictionary<string, EventTriggerType> register_map;

    public GameObjTrigger()
    {
        cb_type_cb_dic = new Dictionary<string, LuaFunction>();

        register_map = new Dictionary<string, EventTriggerType>();
        register_map.Add("click", EventTriggerType.PointerClick);
        register_map.Add("pointer_enter", EventTriggerType.PointerEnter);
        register_map.Add("pointer_exit", EventTriggerType.PointerExit);
        register_map.Add("pointer_down", EventTriggerType.PointerDown);
        register_map.Add("pointer_up", EventTriggerType.PointerUp);
    }

    void Start()
    {
    }

    /// <summary>
    /// A name missing from register_map throws KeyNotFoundException before anything changes. A null
    /// cb_func is stored, and OnPointer then returns without calling Lua.
    /// </summary>
    public void RegisteTriggerEvent(string pointer_type, LuaFunction cb_func)
    {
        // Checking for an existing entry stops a second registration from adding another listener,
        // which would fire the callback twice per event.
        if (GetEentryByEventId(register_map[pointer_type]) == null)
        {
            AddNewEentry(register_map[pointer_type], delegate (BaseEventData b) {
                OnPointer(pointer_type);
            });
        }

        if (cb_type_cb_dic.ContainsKey(pointer_type))
        {
            cb_type_cb_dic.Remove(pointer_type);
        }
        cb_type_cb_dic.Add(pointer_type, cb_func);
    }

    public EventTrigger.Entry GetEentryByEventId(EventTriggerType event_id)
    {
        foreach (var item in triggers)
        {
            if (item.eventID == event_id)
            {
                return item;
            }
        }

        return null;
    }

    private void AddNewEentry(EventTriggerType event_id, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = event_id;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(action);

        triggers.Add(entry);
    }

    public void OnPointer(string pointer_type)
    {
        LuaFunction func = cb_type_cb_dic[pointer_type];
        if (func == null)
        {
            return;
        }
        CallLuaCBFuntion(func);
    }

    public void OnClick()
    {
    }

    public void OnPointerEnter()
    {
        Debug.LogWarning("OnEnter");
    }
    public void OnPointerExit()
    {
        Debug.LogWarning("OnExit");
    }

    public void OnPointerDown()
    {
        Debug.LogWarning("OnDown");
    }

    public void OnPointerUp()
    {
        Debug.LogWarning("yyyyyyyyyyyyyyy");
    }

    /// <summary>
    /// Passes true as the callback's only argument; EndPCall restores the stack position captured
    /// by BeginPCall.
    /// </summary>
    private void CallLuaCBFuntion(LuaFunction func)
    {
        int top = func.BeginPCall();

        System.IntPtr L = func.GetLuaState();

        LuaScriptMgr.Push(L, true);

        func.PCall(top, 1);

        func.EndPCall(top);
    }

}
