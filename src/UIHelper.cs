/*
 * Static helpers that let script code bind numeric handles to uGUI controls and read or set
 * control state. Most Bind methods add a listener that writes the handle into slot 0 of the shared
 * callbackArgs array and calls LuaFunSet.FireUIEvent. Where the event carries a value, the
 * listener writes it into slot 1. The scroll and press binders instead store the handle on a
 * ScrollRectDrag or BttonPressAndUp component, which fires it itself. A null object logs a warning
 * and returns, and a missing component makes a Bind call do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

class UIHelper
{
    /// <summary>
    /// One array is shared by every listener: slot 0 holds the handle, and slot 1 holds the event
    /// value for dropdown, select-list and toggle events.
    /// </summary>
    static object[] callbackArgs = new object[2];
    public static void BindClickEvent(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindClickEvent go=nil!");
            return;
        }

        Button btn = go.GetComponent<Button>();
        if (btn != null)
        {
            // Each call adds another listener, so binding the same button twice fires the handle
            // twice per click.
            btn.onClick.AddListener(() =>
            {
                callbackArgs[0] = luaCallBackHandle;
                LuaFunSet.FireUIEvent(callbackArgs);
            });
        }
    }

    public static void BindDropDownChangeEvent(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindClickEvent go=nil!");
            return;
        }

        Dropdown dropdown = go.GetComponent<Dropdown>();
        if (dropdown != null)
        {
            // value is the newly selected option index; for example, picking the third entry sends
            // 2 in slot 1.
            dropdown.onValueChanged.AddListener((int value) =>
                {
                    callbackArgs[0] = luaCallBackHandle;
                    callbackArgs[1] = value;
                    LuaFunSet.FireUIEvent(callbackArgs);
                });
        }
    }
    
    public static void BindEndEditEvent(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindEndEditEvent go=nil!");
            return;
        }

        InputField input = go.GetComponent<InputField>();
        if (input != null)
        {
            // Only the handle is sent; the entered text is not passed on.
            input.onEndEdit.AddListener((string text) =>
            {
                callbackArgs[0] = luaCallBackHandle;
                LuaFunSet.FireUIEvent(callbackArgs);
            });
        }
    }


    public static void BindDDLEndEditEvent(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindEndEditEvent go=nil!");
            return;
        }

        UISelectList uiSelect = go.GetComponent<UISelectList>();
        if (uiSelect != null)
        {
            // onEndEnter is an event on UISelectList, and += appends this handler. targetGo is
            // ignored and the text goes into slot 1.
            uiSelect.onEndEnter += 
                (
                GameObject targetGo, 
                string text) =>
            {
                callbackArgs[0] = luaCallBackHandle;
                callbackArgs[1] = text;
                LuaFunSet.FireUIEvent(callbackArgs);
            };
        }
    }

    public static void BindDDLEndClickEvent(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindEndEditEvent go=nil!");
            return;
        }

        UISelectList uiSelect = go.GetComponent<UISelectList>();
        if (uiSelect != null)
        {
            uiSelect.onEndClick +=() =>
            {
                callbackArgs[0] = luaCallBackHandle;
                LuaFunSet.FireUIEvent(callbackArgs);
            };
        }
    }

    public static void BindValueChangeEvent(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindChangeValueEvent go=nil!");
            return;
        }

        InputField input = go.GetComponent<InputField>();
        if (input != null)
        {
            // Fires on every change to the text, not only when editing ends, and still sends only
            // the handle.
            input.onValueChanged.AddListener((string text) =>
            {
                callbackArgs[0] = luaCallBackHandle;
                LuaFunSet.FireUIEvent(callbackArgs);
            });
        }
    }
    public static void BindScrollDragBegin(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindScrollBeginDrag go=nil!");
            return;
        }

        ScrollRectDrag scrollRect = go.GetComponent<ScrollRectDrag>();
        if (scrollRect != null)
        {
            // Replaces any earlier handle instead of adding a listener, so only the last binding
            // fires.
            scrollRect.dragBeginFunc = luaCallBackHandle;
        }
    }
    public static void BindScrollDragEnd(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindScrollBeginDrag go=nil!");
            return;
        }

        ScrollRectDrag scrollRect = go.GetComponent<ScrollRectDrag>();
        if (scrollRect != null)
        {
            scrollRect.dragEndFunc = luaCallBackHandle;
        }
    }

    public static void BindButtonPress(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        { 
            Log.Warning("UIHelper::BindButtonPress go=nil!");
            return;
        }

        BttonPressAndUp pressAndUp = go.GetComponent<BttonPressAndUp>();
        if (pressAndUp != null)
        {
            // Sets only onPress; BindButtonUp sets onUp on the same component, and the two can be
            // bound independently.
            pressAndUp.onPress = luaCallBackHandle;
        }
    }

    public static void BindToggleSelect(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindToggleSelect go=nil!");
            return;
        }

        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            // isOn is the new state, so the handle fires both when the toggle turns on and when it
            // turns off.
            toggle.onValueChanged.AddListener((bool isOn) => 
            {
                callbackArgs[0] = luaCallBackHandle;
                callbackArgs[1] = isOn;
                LuaFunSet.FireUIEvent(callbackArgs);
            });
        }
    }
    public static void BindButtonUp(GameObject go, double luaCallBackHandle)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindButtonExit go=nil!");
            return;
        }
        BttonPressAndUp pressAndUp = go.GetComponent<BttonPressAndUp>();
        if (pressAndUp != null)
        {
            pressAndUp.onUp = luaCallBackHandle;
        }
    }

    public static void ToggleSelect(GameObject go)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::ToggleSelect go=nil!");
            return;
        }
        Toggle toggle = go.GetComponent<Toggle>();
        // Select gives the toggle selection focus in the EventSystem; it does not change isOn.
        toggle.Select();
    }

    public static float GetScrollBarValue(GameObject go)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::BindScrollBeginDrag go=nil!");
            return 0f;
        }
        Scrollbar scrollbar = go.GetComponent<Scrollbar>();
        // A missing object and a missing Scrollbar both yield 0, the same value as a bar at its
        // start, since Scrollbar values run from 0 to 1.
        if (scrollbar == null ) return 0;
        return scrollbar.value;
    }


    public static void SetToggleIsOn(GameObject go, bool on)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::SetToggleIsOn go=nil!");
            return;
        }

        Toggle toggle = go.GetComponent<Toggle>();
        // Setting isOn through the property raises onValueChanged when the value changes, so
        // handles bound by BindToggleSelect fire from here too.
        toggle.isOn = on;
    }
    public static string GenImageRandomName(string suffix)
    {
        // Example: for suffix "png" the result is the GUID's 32 hex digits with hyphens removed,
        // then ".png"; the dot is added here.
        return string.Format("{0}.{1}",Guid.NewGuid().ToString().Replace("-",string.Empty),suffix);
    }

    public static bool GetToggleIsOn(GameObject go)
    {
        if (go == null)
        {
            Log.Warning("UIHelper::GetToggleIsOn go=nil!");
            return false;
        }

        Toggle toggle = go.GetComponent<Toggle>();
        return toggle.isOn;
    }

    public static void SetSiblingIndex(GameObject obj,  int depth)
    {
        // Unlike the other helpers, a null object returns here without a warning.
        if(obj == null) return;
        // depth is the position among siblings, with 0 first; uGUI draws later siblings on top of
        // earlier ones.
        obj.transform.SetSiblingIndex(depth);
    }
}
