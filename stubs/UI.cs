// Stand-in for Unity's UI (not Unity itself): texts, images, buttons, toggles and sliders, with only
// the members that src/ and player/ call. Nothing is drawn; the player prints the texts.
using System.Collections.Generic;
using UnityEngine.Events;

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
    }

    public class Selectable : Behaviour { }

    /// <summary>onClick.Invoke() is a click.</summary>
    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        ToggleGroup toggleGroup;
        bool on;

        public ToggleGroup group
        {
            get => toggleGroup;
            set { toggleGroup = value; value?.toggles.Add(this); }
        }

        /// <summary>Fires onValueChanged on a change; turning on turns the group's others off.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (on && toggleGroup)
                    foreach (var t in toggleGroup.toggles.ToArray())
                        if (t != this && t && t.toggleGroup == toggleGroup) t.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal List<Toggle> toggles = new List<Toggle>();
    }

    public class Slider : Selectable
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float minValue = 0;
        float max = 1, current;

        public float maxValue
        {
            get => max;
            set { max = value; this.value = current; }
        }

        /// <summary>Clamps to min..max and fires onValueChanged when it changes.</summary>
        public float value
        {
            get => current;
            set
            {
                float v = System.Math.Clamp(value, minValue, System.Math.Max(minValue, max));
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
