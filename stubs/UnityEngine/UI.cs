// Stand-in for Unity's UI module (UnityEngine.UI.Text, Image, Slider and UnityEngine.Events.UnityEvent):
// each keeps what it shows; setting a Slider's value fires its onValueChanged.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) => listeners.Add(call);
        public void Invoke(T arg) { foreach (var l in listeners.ToArray()) l(arg); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        float current;
        /// <summary>
        /// Plain fields here, so changing a bound does not re-clamp value; Unity's Slider setters
        /// do re-clamp it.
        /// </summary>
        public float minValue, maxValue = 1;
        public readonly Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
