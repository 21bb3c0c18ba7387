/*
 * Forwards the start and end of a drag on this object to LuaFunSet.FireUIEvent, passing
 * dragBeginFunc or dragEndFunc; UIHelper sets those handles.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public double dragBeginFunc { get; set; }
    public double dragEndFunc { get; set; }
    static object[] args1 = new object[1];
    public void OnBeginDrag(PointerEventData data)
    {
        args1[0] = dragBeginFunc;
        LuaFunSet.FireUIEvent(args1);
    }

    public void OnEndDrag(PointerEventData data)
    {
        args1[0] = dragEndFunc;
        LuaFunSet.FireUIEvent(args1);
    }
}
