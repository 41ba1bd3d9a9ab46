// Stand-in for the Unity engine's UI components: sliders, images, buttons, input fields and texts.
// Not Unity: only what the game's scripts and its host call.
using System;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        float current;

        // Held between the slider's minimum 0 and maximum 1
        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, 0, 1);
        }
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
