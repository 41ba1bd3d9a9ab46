// Stand-in for Unity, not the engine: UI sliders, images, buttons, input fields and texts.
using System;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        /// <summary>
        /// This value is unclamped, whereas Unity's slider clamps to its range.
        /// </summary>
        public float value;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;

        // A press does nothing while the button is not interactable
        public void Press()
        {
            if (interactable)
            {
                onClick();
            }
        }
    }

    public class InputField : Component
    {
        public string text = "";
    }

    public class Text : Component
    {
        public string text = "";
    }
}
