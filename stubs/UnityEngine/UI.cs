// Stand-in for the Unity engine (not Unity's code): the UI components and UnityEvent.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Color colorValue = new Color(1f, 1f, 1f, 1f);

        public virtual Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }
    }

    public class Text : Graphic
    {
        string textValue = "";

        public virtual string text
        {
            get { return textValue; }
            set { textValue = value; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        float current;
        float max = 1f;

        // Kept within 0..maxValue, as the slider clamps.
        public float value
        {
            get { return current; }
            // The lower end is fixed at 0 here. Unity's Slider clamps to its minValue, which this
            // stub lacks.
            set { current = Math.Clamp(value, 0f, Math.Max(0f, max)); }
        }

        public float maxValue
        {
            get { return max; }
            set
            {
                max = value;
                this.value = current;
            }
        }
    }

    public class Scrollbar : Selectable
    {
        float current;

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, 0f, 1f); }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        // Like a click: a throwing listener is reported and the others still run.
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try
                {
                    call();
                }
                catch (Exception ex)
                {
                    Engine.Report(ex);
                }
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Only makes the namespace exist.
    internal static class Placeholder
    {
    }
}
