using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A drop-down list of text items. Choosing an item (Select) raises onEndEnter with this object and
/// the item's text; a click on the list raises onEndClick.
/// </summary>
public class UISelectList : MonoBehaviour, IPointerClickHandler
{
    public delegate void EndEnterDelegate(GameObject go, string text);
    public delegate void EndClickDelegate();

    public event EndEnterDelegate onEndEnter;
    public event EndClickDelegate onEndClick;

    public List<string> items = new List<string>();
    public int selectedIndex = -1;

    /// <summary>
    /// An index outside the items is ignored and raises nothing.
    /// </summary>
    public void Select(int index)
    {
        if (index < 0 || index >= items.Count)
            return;
        selectedIndex = index;
        if (onEndEnter != null) onEndEnter(gameObject, items[index]);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onEndClick != null) onEndClick();
    }
}
