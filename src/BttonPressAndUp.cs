/*
 * Forwards pointer-down and pointer-up on this UI object to LuaFunSet.FireUIEvent, passing the
 * stored onPress or onUp handle as its only argument.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BttonPressAndUp : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    public double onPress { get; set; }

    public double onUp { get; set; }

    static object[] args1 = new object[1];
    public void OnPointerDown(PointerEventData data)
    {
        args1[0] = onPress;
        LuaFunSet.FireUIEvent(args1);
    }

    public void OnPointerUp(PointerEventData data)
    {
        args1[0] = onUp;
        LuaFunSet.FireUIEvent(args1);
    }

}
