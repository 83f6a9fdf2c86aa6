// Stand-in for the Unity engine's UI controls and events: setting a control's value fires its
// onValueChanged with the new value when it changes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T>(T value);

    public class UnityEvent<T>
    {
        event UnityAction<T> listeners;
        public void AddListener(UnityAction<T> call) => listeners += call;
        public void Invoke(T value) => listeners?.Invoke(value);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { }

    public class Toggle : MonoBehaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public bool isOn { get => on; set { if (on != value) { on = value; onValueChanged.Invoke(value); } } }
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        /// <summary>Kept between 0 and 1.</summary>
        public float value
        {
            get => current;
            // Clamps to a fixed 0 to 1, unlike Unity's Slider, which clamps to its minValue and
            // maxValue.
            set { value = Math.Clamp(value, 0f, 1f); if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }
    }
}

namespace TMPro
{
    public class TMP_Dropdown : MonoBehaviour
    {
        int current;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        /// <summary>Kept to the index of an option.</summary>
        public int value
        {
            get => current;
            set { value = Math.Max(0, Math.Min(value, options.Count - 1)); if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }

        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
    }
}
