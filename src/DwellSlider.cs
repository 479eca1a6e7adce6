/*
 * Turns hovering into a timed selection. Pointer enter and exit set OnMouce and each play the
 * select sound. Update then moves delta up or down by frame time, keeps it between 0 and 1.5, and
 * copies it into the slider. When the slider reaches its maximum, the decision sound plays and a
 * scene is loaded.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DwellSlider : MonoBehaviour
, IPointerClickHandler
, IEventSystemHandler
, IPointerEnterHandler
, IPointerExitHandler

{
    enum SceneMode
    {
        NomalMode,
        DarknessMode
    }

    [SerializeField] SceneMode mode;
    [SerializeField] Slider slider;

    private float delta;

    bool OnMouce;

    TitleManager titleManager;
    ButtonSound buttonSound;
    

    // Start is called before the first frame update
    void Start()
    {
        OnMouce = false;
        // delta changes by one per second of frame time, so 1.5 seconds of unbroken hover fills
        // the slider.
        slider.maxValue = 1.5f;
        slider.value = 0.0f;
        delta = 0;
        titleManager = FindObjectOfType<TitleManager>();
        buttonSound = FindObjectOfType<ButtonSound>();

    }

    // Update is called once per frame
    void Update()
    {
        if (OnMouce)
            delta += Time.deltaTime;
        else if(OnMouce == false)
            delta -= Time.deltaTime;
        
        // Clamp returns maxValue itself once delta passes it, which makes the exact equality test
        // below reliable: 1.49 + 0.02 = 1.51 clamps to 1.5.
        delta = Mathf.Clamp(delta, 0, slider.maxValue);


        slider.value = delta;


        if(slider.value == slider.maxValue)
        {
            buttonSound.SoundDecisionSE();
            // The scene name is the enum member's name, so the scene names must match that
            // spelling exactly.
            SceneManager.LoadScene(mode.ToString());
            delta = 0;
        }
    }

   

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        
        buttonSound.SoundSelectSE();
        OnMouce = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("Play");
        OnMouce = false;
                buttonSound.SoundSelectSE();
    }
}
