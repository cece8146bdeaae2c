// Stand-in for the game engine's UI parts (UnityEngine.UI): only the members that the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get; } = new RectTransform();
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}
