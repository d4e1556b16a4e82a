// Stand-in for Unity's UI package (UnityEngine.UI) and its click event: only the members the project calls.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;

        public void AddListener(Action call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            if (listeners != null) listeners();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Sprite overrideSprite;
    }
}
