// Stand-in for the Unity engine: the UI components the game uses (UnityEngine.UI), with the
// Canvas, Animator and AudioSource components. They hold their state; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false again here, unlike Unity, where it does once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        float remplissage = 1;
        public Sprite sprite;
        public float fillAmount { get { return remplissage; } set { remplissage = Mathf.Clamp01(value); } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public Scrollbar verticalScrollbar;
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        int choix;
        public List<OptionData> options = new List<OptionData>();
        public Text captionText;

        // Choosing an option shows its label in the caption.
        public int value
        {
            get { return choix; }
            // Unity clamps the index to the options and skips a null caption; this stub does
            // neither, so both throw.
            set { choix = value; captionText.text = options[value].text; }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
