/*
 * Turns pointer hover into a dwell timer shown on a slider. Time builds up while the pointer is
 * over the object and drains while it is away. Select is set once the fill reaches the slider
 * maximum of 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClearButtonDwell : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] Slider slider;
    ButtonSound buttonSound;
    public bool Select { get; private set; }
    
    public bool OnMouce { get; private set; }
    float delta;

    void Start()
    {
        buttonSound = FindObjectOfType<ButtonSound>();
        delta = 0;
        slider.maxValue = 1.5f;
    }

    // Update is called once per frame
    void Update()
    {

        if (OnMouce) delta += Time.deltaTime;
        else if (!OnMouce) delta -= Time.deltaTime;
        // Clamping keeps delta between 0 and 1.5, so leaving and coming back resumes from the
        // current fill instead of starting over.
        delta = Mathf.Clamp(delta, 0, slider.maxValue);
        slider.value = delta;
        // Nothing here ever resets Select, so it stays true after the first full dwell.
        if (delta >= slider.maxValue) Select = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        buttonSound.SoundSelectSE();
        OnMouce = true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        buttonSound.SoundSelectSE();
        OnMouce = false;
    }
}
