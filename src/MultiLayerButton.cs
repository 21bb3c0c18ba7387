/*
 * Shows one of three layer objects (normal, pressed, disabled) on a Button by switching their
 * active flags. Start registers handlers through EventTriggerListener: a click handler if isClick
 * is set, otherwise separate down and up handlers. It then shows the normal layer. Each state
 * change first hides all layers through HideAllState and then activates one, so only the chosen
 * layer stays active. Subclasses override the virtual OnPress, OnRelease and OnClick to change
 * what input does.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class MultiLayerButton : MonoBehaviour
{
    [SerializeField]
    public GameObject normalLayer;
    [SerializeField]
    public GameObject pressLayer;
    [SerializeField]
    public GameObject disableLayer;
    [SerializeField]
    public bool      isClick;

    private Button selfBtn;

    public void SetActive(GameObject go, bool active)
    {
        // Null layers are skipped, so any of the three may be left unassigned.
        if (go == null) return;

        go.SetActive(active);
    }

    public virtual void Start()
    {
        selfBtn = gameObject.GetComponent<Button>();
        if (selfBtn == null) return;

        // GetComponent followed by AddComponent makes sure a listener exists on this object before
        // EventTriggerListener.Get is used on it below.
        EventTriggerListener listen = gameObject.GetComponent<EventTriggerListener>();
        if (listen == null)
        {
            listen = gameObject.AddComponent<EventTriggerListener>();
        }

        if (isClick)
        {
            EventTriggerListener.Get(selfBtn.gameObject).onClick = OnButtonClick;
        }
        else
        {
            EventTriggerListener.Get(selfBtn.gameObject).onUp = OnButtonUp;
            EventTriggerListener.Get(selfBtn.gameObject).onDown = OnButtonDown;           
        }


        HideAllState();
        SetActive(normalLayer, true);
    }

    private void OnButtonUp(GameObject go)
    {
        // Each handler checks that the sender is this button's own object before changing the
        // layers.
        if (selfBtn != null && go == selfBtn.gameObject)
            OnRelease();
    }

    private void OnButtonDown(GameObject go)
    {
        if (selfBtn != null && go == selfBtn.gameObject)
            OnPress();

    }

    private void OnButtonClick(GameObject go)
    {
        if (selfBtn != null && go == selfBtn.gameObject)
            OnClick();
    }

    public void HideAllState()
    {
        SetActive(normalLayer, false);
        SetActive(pressLayer, false);
        SetActive(disableLayer, false);
    }

    public virtual void OnRelease()
    {
        HideAllState();
        SetActive(normalLayer, true);
    }

    public virtual void OnPress()
    {
        HideAllState();
        SetActive(pressLayer, true);

    }

    public virtual void OnClick()
    {
        HideAllState();
        SetActive(pressLayer, true);
    }
    public virtual void SetDisableState()
    {
        HideAllState();
        SetActive(disableLayer, true);
    }
}
