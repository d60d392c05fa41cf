/*
 * Subclasses EventTrigger so click, begin-drag, drag, pointer-down and pointer-up events call
 * delegates registered by string key, with this GameObject and the event data. Get only looks the
 * component up and returns null when it is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using LuaInterface;

public class EventTriggerListener : EventTrigger
{
    public delegate void EventTriggerDelegate(GameObject gameObj, BaseEventData eventData);
    public Dictionary<string, EventTriggerDelegate> eventInfos;

    public void RegisteEvent(string eventType, EventTriggerDelegate eventTriggerDelegate)
    {
        if (eventInfos == null)
        {
            eventInfos = new Dictionary<string, EventTriggerDelegate>();
        }

        // A key holds one delegate and registering again replaces it; only OnClick, OnBeginDrag,
        // OnDrag, OnPointerDown and OnPointerUp are ever read.
        eventInfos[eventType] = eventTriggerDelegate;
    }

    /// <summary>
    /// The click handler is keyed OnClick, not by the method name.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        // These overrides do not call the base methods, so entries in the inherited triggers list
        // for these five events are not run; other events still go through EventTrigger.
        if (eventInfos != null && eventInfos.ContainsKey("OnClick") && eventInfos["OnClick"] != null)
        {
            eventInfos["OnClick"](gameObject, eventData);
        }
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (eventInfos != null && eventInfos.ContainsKey("OnBeginDrag") && eventInfos["OnBeginDrag"] != null)
        {
            eventInfos["OnBeginDrag"](gameObject, eventData);
        }
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (eventInfos != null && eventInfos.ContainsKey("OnDrag") && eventInfos["OnDrag"] != null)
        {
            eventInfos["OnDrag"](gameObject, eventData);
        }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (eventInfos != null && eventInfos.ContainsKey("OnPointerDown") && eventInfos["OnPointerDown"] != null)
        {
            eventInfos["OnPointerDown"](gameObject, eventData);
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (eventInfos != null && eventInfos.ContainsKey("OnPointerUp") && eventInfos["OnPointerUp"] != null)
        {
            eventInfos["OnPointerUp"](gameObject, eventData);
        }
    }

    public void RemoveAllListeners()
    {
        if (eventInfos != null)
        {
            eventInfos.Clear();
        }
    }

    static public EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        return listener;
    }
}
