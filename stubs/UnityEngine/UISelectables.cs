// Stand-in for Unity's uGUI controls (UnityEngine.UI): Selectable, Button, Toggle, Slider, Scrollbar,
// Dropdown and InputField as plain state whose events fire like Unity's.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        protected Selectable()
        {
        }

        // Gives this object the focus of the current EventSystem.
        public virtual void Select()
        {
            EventSystem es = EventSystem.current;
            if (es == null)
            {
                return;
            }
            es.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent clicked = new ButtonClickedEvent();

        protected Button()
        {
        }

        public ButtonClickedEvent onClick { get { return clicked; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive())
            {
                return;
            }
            clicked.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on;

        protected Toggle()
        {
            onValueChanged = new ToggleEvent();
        }

        public ToggleEvent onValueChanged { get; set; }

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class Slider : Selectable
    {
        float current;

        protected Slider()
        {
        }

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp01(value); }
        }
    }

    public class Scrollbar : Selectable
    {
        float current;

        protected Scrollbar()
        {
        }

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp01(value); }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text) { this.text = text; }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> optionList = new List<OptionData>();
        int selected;

        protected Dropdown()
        {
            onValueChanged = new DropdownEvent();
        }

        public DropdownEvent onValueChanged { get; set; }

        // Clamped to the options; a change fires onValueChanged.
        public int value
        {
            get { return selected; }
            set
            {
                int v = Mathf.Clamp(value, 0, Math.Max(0, optionList.Count - 1));
                if (v == selected)
                {
                    return;
                }
                selected = v;
                onValueChanged.Invoke(selected);
            }
        }

        public void AddOptions(List<string> options)
        {
            optionList.AddRange(options.Select(s => new OptionData(s)));
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        string currentText = "";

        protected InputField()
        {
            onValueChanged = new OnChangeEvent();
            onEndEdit = new SubmitEvent();
        }

        public OnChangeEvent onValueChanged { get; set; }
        public SubmitEvent onEndEdit { get; set; }
        public bool isFocused { get; private set; }

        // A change (single line) fires onValueChanged.
        public string text
        {
            get { return currentText; }
            set
            {
                string v = (value ?? "").Replace("\n", "").Replace("\r", "");
                if (v == currentText)
                {
                    return;
                }
                currentText = v;
                onValueChanged.Invoke(v);
            }
        }

        public void ActivateInputField()
        {
            if (IsActive())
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
            onEndEdit.Invoke(currentText);
        }

        void OnDisable()
        {
            DeactivateInputField();
        }
    }
}
