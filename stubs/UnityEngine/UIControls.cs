// Stand-in for the Unity engine (UnityEngine.UI): controls that keep their values and raise their UnityEvents on change.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
    }

    public class InputField : UIBehaviour
    {
        string current = string.Empty;

        public UnityEvent<string> onValueChanged = new UnityEvent<string>();

        /// <summary>Raised when editing ends; the stand-in has no keyboard focus, so hosts and tests invoke it.</summary>
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        public string text
        {
            get { return current; }
            set { Change(ref current, value ?? string.Empty, onValueChanged); }
        }
    }

    public class Toggle : UIBehaviour
    {
        bool on = true;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set { Change(ref on, value, onValueChanged); }
        }
    }

    public class Slider : UIBehaviour
    {
        float current;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// No clamping happens here; Unity's Slider clamps the value to its minimum and maximum,
        /// which are 0 and 1 by default.
        /// </summary>
        public float value
        {
            get { return current; }
            set { Change(ref current, value, onValueChanged); }
        }
    }

    public class Dropdown : UIBehaviour
    {
        int selected;

        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        /// <summary>Index of the selected option, from 0.</summary>
        public int value
        {
            get { return selected; }
            // Any int is kept here; Unity's Dropdown clamps the value to the indices of its
            // options.
            set { Change(ref selected, value, onValueChanged); }
        }
    }

    public class Mask : UIBehaviour
    {
    }

    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout;
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;

        public bool Equals(SpriteState other)
        {
            return highlightedSprite == other.highlightedSprite && pressedSprite == other.pressedSprite && disabledSprite == other.disabledSprite;
        }
    }
}
