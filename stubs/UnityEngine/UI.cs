// Stands in for the Unity engine's UnityEngine.UI: the Image, Text and Button that the scripts use.
// Not Unity itself; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;

        /// <summary>
        /// How much of a filled image shows, kept within 0..1.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Button : Component
    {
        /// <summary>
        /// The handler that a click calls, as wired in the scene.
        /// </summary>
        public Action onClick;
    }
}
