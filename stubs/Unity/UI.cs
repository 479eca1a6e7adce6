// A plain stand-in for Unity's events, event system, UI and TextMesh Pro components. Nothing is
// drawn; each keeps what it would show.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToList()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Carries no data in this stub, unlike Unity's PointerEventData, which holds the pointer's
    /// position, button and hovered object and is built with an EventSystem.
    /// </summary>
    public class PointerEventData { }
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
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
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }
        float min, max = 1, current;
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        // Kept within minValue..maxValue; a change is sent to onValueChanged.
        public float value
        {
            get => current;
            set
            {
                // The value is only clamped here, while Unity's Slider also rounds it to a whole
                // number when wholeNumbers is set, a setting this stub lacks.
                var v = Mathf.Clamp(value, min, max);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = "";
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        int current;
        public List<OptionData> options { get; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();
        public void ClearOptions() { options.Clear(); current = 0; }
        public void AddOptions(List<string> options) => this.options.AddRange(options.Select(o => new OptionData(o)));
        // Kept within the options; a change is sent to onValueChanged.
        public int value
        {
            get => current;
            set
            {
                int v = value < 0 ? 0 : value >= options.Count ? options.Count - 1 : value;
                if (v == current || v < 0) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
