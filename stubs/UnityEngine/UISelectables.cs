// Stand-in for Unity's uGUI controls (UnityEngine.UI): Selectable, Button, Toggle/ToggleGroup, Slider, Scrollbar,
// Dropdown and InputField as plain state whose events fire like Unity's.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, ISelectHandler, IDeselectHandler
    {
        bool interactableValue = true;

        protected Selectable()
        {
        }

        public bool interactable { get { return interactableValue; } set { interactableValue = value; } }
        public Graphic targetGraphic { get; set; }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }

        public virtual bool IsInteractable()
        {
            return interactableValue;
        }

        // Gives this object the focus of the current EventSystem.
        public virtual void Select()
        {
            EventSystem es = EventSystem.current;
            if (es == null || es.alreadySelecting)
            {
                return;
            }
            es.SetSelectedGameObject(gameObject);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent clicked = new ButtonClickedEvent();

        protected Button()
        {
        }

        public ButtonClickedEvent onClick { get { return clicked; } set { clicked = value; } }

        void Press()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            clicked.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            Press();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Press();
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        // Toggles register themselves while enabled, so the list is not copied by Instantiate.
        [NonSerialized]
        readonly List<Toggle> toggles = new List<Toggle>();

        protected ToggleGroup()
        {
        }

        public bool allowSwitchOff { get; set; }

        public void RegisterToggle(Toggle toggle)
        {
            if (!toggles.Contains(toggle))
            {
                toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            toggles.Remove(toggle);
        }

        // Turns every other toggle of the group off (their onValueChanged fires).
        public void NotifyToggleOn(Toggle toggle)
        {
            if (!toggles.Contains(toggle))
            {
                throw new ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", toggle, this));
            }
            foreach (Toggle t in toggles.ToArray())
            {
                if (t != toggle)
                {
                    t.isOn = false;
                }
            }
        }

        public bool AnyTogglesOn()
        {
            return toggles.Any(t => t != null && t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return toggles.Where(t => t != null && t.isOn).ToArray();
        }

        public void SetAllTogglesOff()
        {
            bool oldAllow = allowSwitchOff;
            allowSwitchOff = true;
            foreach (Toggle t in toggles.ToArray())
            {
                t.isOn = false;
            }
            allowSwitchOff = oldAllow;
        }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ToggleTransition { None = 0, Fade = 1 }

        public class ToggleEvent : UnityEvent<bool> { }

        bool on;
        ToggleGroup toggleGroup;

        protected Toggle()
        {
            onValueChanged = new ToggleEvent();
        }

        public ToggleEvent onValueChanged { get; set; }
        public Graphic graphic { get; set; }
        public ToggleTransition toggleTransition { get; set; }

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                if (toggleGroup != null)
                {
                    toggleGroup.UnregisterToggle(this);
                }
                toggleGroup = value;
                if (toggleGroup != null && IsActive())
                {
                    toggleGroup.RegisterToggle(this);
                    if (on && IsActive())
                    {
                        toggleGroup.NotifyToggleOn(this);
                    }
                }
            }
        }

        public bool isOn
        {
            get { return on; }
            set { Set(value, true); }
        }

        void Set(bool value, bool sendCallback)
        {
            if (on == value)
            {
                return;
            }
            on = value;
            // In an active group the last toggle on stays on unless the group allows switching off.
            if (toggleGroup != null && IsActive())
            {
                if (on || (!toggleGroup.AnyTogglesOn() && !toggleGroup.allowSwitchOff))
                {
                    on = true;
                    toggleGroup.NotifyToggleOn(this);
                }
            }
            if (graphic != null)
            {
                graphic.CrossFadeAlpha(on ? 1f : 0f, 0f, true);
            }
            // As in Unity this also fires (with true) when the group kept the last toggle on.
            if (sendCallback)
            {
                onValueChanged.Invoke(on);
            }
        }

        // As in Unity a toggle is a member of its group while enabled.
        void OnEnable()
        {
            if (toggleGroup != null)
            {
                toggleGroup.RegisterToggle(this);
            }
        }

        void OnDisable()
        {
            if (toggleGroup != null)
            {
                toggleGroup.UnregisterToggle(this);
            }
        }

        void InternalToggle()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            isOn = !isOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            InternalToggle();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            InternalToggle();
        }
    }

    public class Slider : Selectable
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }

        public class SliderEvent : UnityEvent<float> { }

        float min;
        float max = 1f;
        float current;
        bool whole;

        protected Slider()
        {
            onValueChanged = new SliderEvent();
        }

        public SliderEvent onValueChanged { get; set; }
        public Direction direction { get; set; }

        public float minValue { get { return min; } set { min = value; Set(current, true); } }
        public float maxValue { get { return max; } set { max = value; Set(current, true); } }
        public bool wholeNumbers { get { return whole; } set { whole = value; Set(current, true); } }

        public float value
        {
            get { return whole ? Mathf.Round(current) : current; }
            set { Set(value, true); }
        }

        public float normalizedValue
        {
            get { return Mathf.Approximately(min, max) ? 0f : Mathf.InverseLerp(min, max, value); }
            set { this.value = Mathf.Lerp(min, max, value); }
        }

        public void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp(input, Math.Min(min, max), Math.Max(min, max));
            if (whole)
            {
                v = Mathf.Round(v);
            }
            if (current == v)
            {
                return;
            }
            current = v;
            if (sendCallback)
            {
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }

        public class ScrollEvent : UnityEvent<float> { }

        float current;
        float handleSize = 0.2f;
        int steps;

        protected Scrollbar()
        {
            onValueChanged = new ScrollEvent();
        }

        public ScrollEvent onValueChanged { get; set; }
        public Direction direction { get; set; }
        public float size { get { return handleSize; } set { handleSize = Mathf.Clamp01(value); } }
        public int numberOfSteps { get { return steps; } set { steps = value; Set(current, true); } }

        public float value
        {
            get
            {
                float v = current;
                if (steps > 1)
                {
                    v = Mathf.Round(v * (steps - 1)) / (steps - 1);
                }
                return v;
            }
            set { Set(value, true); }
        }

        void Set(float input, bool sendCallback)
        {
            float old = value;
            current = Mathf.Clamp01(input);
            if (old == value)
            {
                return;
            }
            if (sendCallback)
            {
                onValueChanged.Invoke(value);
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        // A drag moves the value by the pointer delta against the screen size along the bar's axis.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable() || eventData == null)
            {
                return;
            }
            float travel = (1f - handleSize);
            if (travel <= 0f)
            {
                return;
            }
            float d;
            switch (direction)
            {
                case Direction.RightToLeft: d = -eventData.delta.x / Screen.width; break;
                case Direction.BottomToTop: d = eventData.delta.y / Screen.height; break;
                case Direction.TopToBottom: d = -eventData.delta.y / Screen.height; break;
                default: d = eventData.delta.x / Screen.width; break;
            }
            value = current + d / travel;
        }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }

            public string text { get; set; }
            public Sprite image { get; set; }
        }

        public class OptionDataList
        {
            public OptionDataList() { options = new List<OptionData>(); }
            public List<OptionData> options { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> optionList = new List<OptionData>();
        int selected;

        protected Dropdown()
        {
            onValueChanged = new DropdownEvent();
        }

        public DropdownEvent onValueChanged { get; set; }
        public Text captionText { get; set; }
        public Image captionImage { get; set; }
        public Text itemText { get; set; }
        public bool expanded { get; private set; }

        public List<OptionData> options
        {
            get { return optionList; }
            set { optionList = value ?? new List<OptionData>(); RefreshShownValue(); }
        }

        // Clamped to the options; a change updates the caption and fires onValueChanged.
        public int value
        {
            get { return selected; }
            set { Set(value, true); }
        }

        public void SetValueWithoutNotify(int input)
        {
            Set(input, false);
        }

        void Set(int input, bool sendCallback)
        {
            int v = Mathf.Clamp(input, 0, Math.Max(0, optionList.Count - 1));
            if (v == selected)
            {
                return;
            }
            selected = v;
            RefreshShownValue();
            if (sendCallback)
            {
                onValueChanged.Invoke(selected);
            }
        }

        public void RefreshShownValue()
        {
            OptionData data = selected >= 0 && selected < optionList.Count ? optionList[selected] : null;
            if (captionText != null)
            {
                captionText.text = data != null && data.text != null ? data.text : "";
            }
            if (captionImage != null)
            {
                captionImage.sprite = data != null ? data.image : null;
                captionImage.enabled = captionImage.sprite != null;
            }
        }

        public void AddOptions(List<OptionData> options)
        {
            optionList.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            optionList.AddRange(options.Select(s => new OptionData(s)));
            RefreshShownValue();
        }

        public void AddOptions(List<Sprite> options)
        {
            optionList.AddRange(options.Select(s => new OptionData(s)));
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            optionList.Clear();
            selected = 0;
            RefreshShownValue();
        }

        public void Show()
        {
            if (IsActive() && IsInteractable())
            {
                expanded = true;
            }
        }

        public void Hide()
        {
            expanded = false;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Show();
        }
    }

    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler, IUpdateSelectedHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }

        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        string value = "";
        int limit;

        protected InputField()
        {
            onValueChanged = new OnChangeEvent();
            onEndEdit = new SubmitEvent();
            asteriskChar = '*';
        }

        public OnChangeEvent onValueChanged { get; set; }
        public SubmitEvent onEndEdit { get; set; }
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public ContentType contentType { get; set; }
        public InputType inputType { get; set; }
        public LineType lineType { get; set; }
        public char asteriskChar { get; set; }
        public bool readOnly { get; set; }
        public bool isFocused { get; private set; }
        public int caretPosition { get; set; }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }

        public int characterLimit
        {
            get { return limit; }
            set { limit = Math.Max(0, value); if (limit > 0 && this.value.Length > limit) text = this.value.Substring(0, limit); }
        }

        // A change (cut to characterLimit) shows in textComponent and fires onValueChanged.
        public string text
        {
            get { return value; }
            set { SetText(value, true); }
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        void SetText(string input, bool sendCallback)
        {
            string v = input ?? "";
            if (lineType == LineType.SingleLine)
            {
                v = v.Replace("\n", "").Replace("\r", "");
            }
            if (limit > 0 && v.Length > limit)
            {
                v = v.Substring(0, limit);
            }
            if (v == value)
            {
                return;
            }
            value = v;
            caretPosition = v.Length;
            UpdateLabel();
            if (sendCallback)
            {
                onValueChanged.Invoke(v);
            }
        }

        void UpdateLabel()
        {
            if (textComponent != null)
            {
                bool hidden = contentType == ContentType.Password || contentType == ContentType.Pin || inputType == InputType.Password;
                textComponent.text = hidden ? new string(asteriskChar, value.Length) : value;
            }
            if (placeholder != null)
            {
                placeholder.enabled = value.Length == 0;
            }
        }

        public void ActivateInputField()
        {
            if (IsActive() && IsInteractable())
            {
                isFocused = true;
            }
        }

        // Ends editing: onEndEdit gets the text.
        public void DeactivateInputField()
        {
            if (!isFocused)
            {
                return;
            }
            isFocused = false;
            onEndEdit.Invoke(value);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            DeactivateInputField();
        }

        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
        }

        void OnDisable()
        {
            DeactivateInputField();
        }
    }
}
