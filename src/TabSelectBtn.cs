/*
 * Makes a MultiLayerButton act as one tab in a group, where the group is the siblings under the
 * same parent that share its groupId. Pressing does nothing. A release or click goes to
 * DoTabClick, which unchecks every tab in the group and checks this one; with reverse set, it
 * toggles this tab alone. The check flag marks the selected tab. _disableCheck keeps a tab on its
 * disabled layer and makes it ignore clicks until Check, SetNormalCheck or SetNormal clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TabSelectBtn : MultiLayerButton
{
    [SerializeField]
    public int groupId;

    [SerializeField]
    public bool reverse = false;

    [SerializeField]
    public bool check = false;

    bool _disableCheck = false;
    public bool DisableCheck
    {
        get { return _disableCheck; }
        set { _disableCheck = value; }
    }

    public override void Start()
    {
        base.Start();

        // This runs after base.Start has shown the normal layer, so a disabled tab replaces that
        // layer here. A checked tab then goes through Check, which also clears the disable flag.
        if(DisableCheck && disableLayer != null)
        {
            HideAllState();
            SetActive(disableLayer, true);
        }
        
        if (check)
            Check();
    }

    public void SetDisableCheck(bool disable)
    {
        _disableCheck = disable;
        if (disableLayer != null)
        {
            HideAllState();
            // Example: disable false with check true shows the press layer, so a selected tab
            // keeps its selected look when it is enabled again.
            SetActive(disable ? disableLayer : (check ? pressLayer : normalLayer), true);
        }
    }

    List<TabSelectBtn> FindTabSelectBtns()
    {
        List<TabSelectBtn> tabSelectBtns = new List<TabSelectBtn>();

        // With no parent an empty list is returned, and Check then changes only this tab. With a
        // parent, the list includes this button itself.
        if (transform.parent == null)
            return tabSelectBtns;

        GameObject parent = transform.parent.gameObject;
        if (parent == null)
            return tabSelectBtns;

        var childCount = parent.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            GameObject go = parent.transform.GetChild(i).gameObject;
            if (go == null)
                continue;

            TabSelectBtn content = go.GetComponent<TabSelectBtn>();
            if(content != null && content.groupId == this.groupId)
            {
                tabSelectBtns.Add(content);
            }
        }
        return tabSelectBtns;
    }

    public void Check()
    {
        List<TabSelectBtn> tabSelectBtns = FindTabSelectBtns();
        foreach (var content in tabSelectBtns)
        {
            content._Uncheck();
        }

        HideAllState();
        SetActive(pressLayer, true);
        _disableCheck = false;
        check = true;
    }

    /// <summary>
    /// Works like Check but shows the normal layer, while still marking this tab as the checked
    /// one.
    /// </summary>
    public void SetNormalCheck()
    {
        List<TabSelectBtn> tabSelectBtns = FindTabSelectBtns();
        foreach (var content in tabSelectBtns)
        {
            content._Uncheck();
        }

        HideAllState();
        SetActive(normalLayer, true);
        _disableCheck = false;
        check = true;
    }

    public void SetNormal()
    {
        HideAllState();        
        SetActive(normalLayer, true);
        _disableCheck = false;
    }

    /// <summary>
    /// A disabled tab returns to its disabled layer rather than the normal one, and keeps its
    /// disable flag.
    /// </summary>
    void _Uncheck()
    {
        HideAllState();
        if (DisableCheck)
        {
            SetActive(disableLayer, true);
        }
        else
        {
            SetActive(normalLayer, true);
        }
        
        check = false;
    }

    public override void OnPress()
    {
    }

    public override void OnRelease()
    {
        DoTabClick();
    }

    public override void OnClick()
    {
        DoTabClick();
    }

    public void DoTabClick()
    {
        if (_disableCheck)
            return;

        if (reverse)
        {
            // With reverse set, a second click on a checked tab unchecks it, so a group can end up
            // with no tab selected.
            if (check)
            {
                _Uncheck();
            }
            else
            {
                Check();
            }
        }
        else
        {
            List<TabSelectBtn> tabSelectBtns = FindTabSelectBtns();
            foreach (var content in tabSelectBtns)
            {
                content._Uncheck();
            }
            Check();
        }
    }
}
