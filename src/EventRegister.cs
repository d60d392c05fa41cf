/*
 * Connects the value-change and end-edit events of an InputField, Toggle, Slider or Dropdown on
 * the same GameObject to Lua functions, and removes them again. Each Registe call looks the
 * component up at call time and adds a listener that passes the new value to the Lua function;
 * each Unregiste call clears the listeners of that one event.
 */
using LuaInterface;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class EventRegister : UnityEngine.MonoBehaviour
{
    public EventRegister()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RegisteInputFieldOnValueChanged(LuaFunction luaFunc)
    {
        // A null function registers nothing; without an InputField the call also does nothing.
        if (luaFunc == null)
        {
            return;
        }

        InputField input = this.gameObject.GetComponent<InputField>();
        if (input != null)
        {
            // Each call adds another listener, so registering twice calls the Lua function twice
            // per change.
            input.onValueChanged.AddListener((string value) =>
            {
                luaFunc.Call(value);
            });
        }
    }

    public void UnregisteInputFieldOnValueChanged()
    {
        InputField input = this.gameObject.GetComponent<InputField>();
        if (input != null)
        {
            // RemoveAllListeners drops every listener added from code on this event, including
            // ones not added here, but not persistent listeners set in the inspector.
            input.onValueChanged.RemoveAllListeners();
        }
    }

    public void RegisteToggleOnValueChanged(LuaFunction luaFunc)
    {
        if (luaFunc == null)
        {
            return;
        }

        // GetComponent looks only on this GameObject, not its children.
        Toggle toggle = this.gameObject.GetComponent<Toggle>();
        if (toggle != null)
        {
            toggle.onValueChanged.AddListener((bool isOn) =>
            {
                luaFunc.Call(isOn);
            });
        }
    }

    public void UnregisteToggleOnValueChanged()
    {
        Toggle toggle = this.gameObject.GetComponent<Toggle>();
        if (toggle != null)
        {
            toggle.onValueChanged.RemoveAllListeners();
        }
    }

    public void RegisteSliderOnValueChanged(LuaFunction luaFunc)
    {
        if (luaFunc == null)
        {
            return;
        }

        Slider slider = this.gameObject.GetComponent<Slider>();
        if (slider != null)
        {
            slider.onValueChanged.AddListener((float value) =>
            {
                luaFunc.Call(value);
            });
        }
    }

    public void UnregisteSliderOnValueChanged()
    {
        Slider slider = this.gameObject.GetComponent<Slider>();
        if (slider != null)
        {
            slider.onValueChanged.RemoveAllListeners();
        }
    }

    public void RegisteDropdownOnValueChanged(LuaFunction luaFunc)
    {
        if (luaFunc == null)
        {
            return;
        }

        Dropdown dropdown = this.gameObject.GetComponent<Dropdown>();
        if (dropdown != null)
        {
            // The Lua function gets the zero-based index of the chosen option.
            dropdown.onValueChanged.AddListener((int index) =>
            {
                luaFunc.Call(index);
            });
        }
    }

    public void UnregisteDropdownOnValueChanged()
    {
        Dropdown dropdown = this.gameObject.GetComponent<Dropdown>();
        if (dropdown != null)
        {
            dropdown.onValueChanged.RemoveAllListeners();
        }
    }

    public void RegisteInputFieldOnEndEdit(LuaFunction luaFunc)
    {
        if (luaFunc == null)
        {
            return;
        }

        InputField input = this.gameObject.GetComponent<InputField>();
        if (input != null)
        {
            // onEndEdit is a separate event from onValueChanged: it fires when editing ends, and
            // UnregisteInputFieldOnValueChanged does not touch it.
            input.onEndEdit.AddListener((string value) =>
            {
                luaFunc.Call(value);
            });
        }
    }

    public void UnregisteInputFieldOnEndEdit()
    {
        InputField input = this.gameObject.GetComponent<InputField>();
        if (input != null)
        {
            input.onEndEdit.RemoveAllListeners();
        }
    }
}
