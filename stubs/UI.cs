/*
 * A plain stand-in for Unity, written to let these scripts run without the engine: the UI
 * components (UnityEngine.UI and TextMesh Pro's text) with the state that the scripts read and set.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public int fontSize = 14;
        public Color color;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) => this.text = text;
        }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText = new Text();
        int chosen;

        /// <summary>Clamped to the options; the chosen option's text goes into captionText.</summary>
        public int value
        {
            get => chosen;
            set
            {
                chosen = Math.Clamp(value, 0, Math.Max(options.Count - 1, 0));
                if (options.Count > 0) captionText.text = options[chosen].text;
            }
        }
    }

    public class InputField : Component
    {
        public string text = string.Empty;
    }

    public class Scrollbar : Component
    {
        float current;
        public float value { get => current; set => current = Math.Clamp(value, 0, 1); }
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = string.Empty;
    }
}
