// Stand-in for the Unity engine: Canvas, UnityEngine.UI (Text, Image, Button, Toggle, ToggleGroup, Slider, Dropdown, InputField) and UnityEngine.EventSystems (pointer events, EventTrigger).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        internal bool Usable => interactable && isActiveAndEnabled;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Usable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        ToggleGroup grp;

        public bool isOn
        {
            get => on;
            set
            {
                // Setting false here always turns the toggle off, even when it is the last one on
                // in a group that disallows switching off; Unity's setter turns it back on in that
                // case.
                if (on == value) return;
                on = value;
                if (on && grp) grp.NotifyOn(this);
                onValueChanged.Invoke(on);
            }
        }

        public ToggleGroup group
        {
            get => grp;
            set
            {
                grp = value;
                if (on && grp) grp.NotifyOn(this);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!Usable) return;
            if (on && grp && !grp.allowSwitchOff) return;
            isOn = !on;
        }
    }

    public class ToggleGroup : Behaviour
    {
        public bool allowSwitchOff;

        internal void NotifyOn(Toggle t)
        {
            foreach (var o in FindObjectsOfType<Toggle>()) if (o != t && o.group == this && o.enabled) o.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// Changing this field does not round the current value; Unity's property setter applies
        /// the new setting to the value at once.
        /// </summary>
        public bool wholeNumbers;
        float min, max = 1f, val;

        public float minValue { get => min; set { min = value; Set(val); } }
        public float maxValue { get => max; set { max = value; Set(val); } }
        public float value { get => val; set => Set(value); }

        void Set(float v)
        {
            v = Mathf.Clamp(v, min, max);
            if (wholeNumbers) v = Mathf.RoundToInt(v);
            if (v == val) return;
            val = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;
        }

        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>();
        int val;

        public int value
        {
            get => val;
            set
            {
                int v = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (v == val) return;
                val = v;
                onValueChanged.Invoke(v);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            val = 0;
        }

        // Nothing is drawn, so there is no caption to refresh.
        public void RefreshShownValue() { }
    }

    public class InputField : Selectable
    {
        /// <summary>
        /// Assigning text here raises no event; Unity's InputField notifies its listeners when text
        /// changes.
        /// </summary>
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    /// <summary>Calls the entries of the pointer event that reaches the object, as a scene wires them.</summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        void Execute(EventTriggerType id, BaseEventData e)
        {
            foreach (var t in triggers) if (t.eventID == id) t.callback.Invoke(e);
        }

        public void OnPointerEnter(PointerEventData e) => Execute(EventTriggerType.PointerEnter, e);
        public void OnPointerExit(PointerEventData e) => Execute(EventTriggerType.PointerExit, e);
        public void OnPointerDown(PointerEventData e) => Execute(EventTriggerType.PointerDown, e);
        public void OnPointerUp(PointerEventData e) => Execute(EventTriggerType.PointerUp, e);
        public void OnPointerClick(PointerEventData e) => Execute(EventTriggerType.PointerClick, e);
    }
}
