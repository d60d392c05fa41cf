/*
 * Receives pointer down, up and enter events from the EventSystem and calls the delegate
 * registered under the key OnPointerDown, OnPointerUp or OnPointerEnter, passing this GameObject
 * and the event data.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using LuaInterface;
using UnityEngine.Events;

public class DownUpTrigger : UnityEngine.MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler
{
    public delegate void EventTriggerDelegate(UnityEngine.GameObject gameObj, BaseEventData eventData);
    public Dictionary<string, EventTriggerDelegate> eventInfos;

    public DownUpTrigger()
    {
    }

    public void RegisteEvent(string eventType, EventTriggerDelegate eventTriggerDelegate)
    {
        if (eventInfos == null)
        {
            eventInfos = new Dictionary<string, EventTriggerDelegate>();
        }

        // One delegate per key: a second registration replaces the first, and keys other than the
        // three handled names are stored but never called.
        eventInfos[eventType] = eventTriggerDelegate;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Nothing runs until a non-null delegate is registered under this key.
        if (eventInfos != null && eventInfos.ContainsKey("OnPointerDown") && eventInfos["OnPointerDown"] != null)
        {
            eventInfos["OnPointerDown"](gameObject, eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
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
            // Clears the handlers but keeps the dictionary, so RegisteEvent can fill it again.
            eventInfos.Clear();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (eventInfos != null && eventInfos.ContainsKey("OnPointerEnter") && eventInfos["OnPointerEnter"] != null)
        {
            eventInfos["OnPointerEnter"](gameObject, eventData);
        }
    }
}
