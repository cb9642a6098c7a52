// Stand-in for Unity UI: Text, Image, Button, Toggle and Outline hold their state; the host
// presses buttons and flips toggles.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
        public int fillOrigin { get; set; }
        public Material material { get; } = new Material();
    }

    public class Outline : MonoBehaviour
    {
        /// <summary>
        /// Starts as clear here; Unity's Outline starts as black at half opacity.
        /// </summary>
        public Color effectColor { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
        public Image image => GetComponent<Image>();
    }

    public class Toggle : Selectable
    {
        bool on;
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; } = new ToggleEvent();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
