// Stand-in for the Unity engine: the UI components that the game uses. Not Unity.
using System;

namespace UnityEngine.UI
{
    public class RawImage : Component
    {
        public Rect uvRect;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        float current;

        // Kept within minValue..maxValue.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}
