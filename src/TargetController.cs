/*
 * Drives one target object. Unity's visibility callbacks track whether it is on screen and adjust
 * the shared SensorController.CameraNum count. While it is visible, Strenge is recomputed each
 * frame from its horizontal screen offset. rayManager sets DwellTarget. While it stays set,
 * DwellMotion pulses the scale six times with a sound each time. If the flag clears partway,
 * DwellMotion restores the scale and stops. After the sixth pulse, FoundMethod dips and then lifts
 * the object, reports to CountMoniter and destroys it.
 */
using UnityEngine;
using System.Collections;

public class TargetController : MonoBehaviour
{

    enum PuyoColor
    {
        blue,
        green,
        purple,
        red,
        yellow
    }




    [SerializeField] PuyoColor puyoColor;
    Camera cam;
    public bool InScreen = false;

    private bool InCoroutine;


    /// <summary>
    /// Strenge is set every frame from SensorCategory while the target is on screen, else 0.
    /// </summary>
    public int SensorStrengh { get; private set; }
    public int Strenge { get; private set; }

    public bool DwellTarget;
    SoundAudio soundAudio;

    void Start()
    {
        cam = FindObjectOfType<Camera>();
        soundAudio = FindObjectOfType<SoundAudio>();
    }

    // Update is called once per frame
    void Update()
    {
        Strenge = InScreen ? SensorCategory(transform.position) : 0;

        // InCoroutine keeps a single DwellMotion running. It is reset only when a dwell is
        // abandoned; a completed dwell ends with the object destroyed.
        if (DwellTarget == true && !InCoroutine)
        {
            StartCoroutine(DwellMotion());

        }

    }

    IEnumerator FoundMethod()
    {
        var manager = FindObjectOfType<GameManager>();
        var countMoniter = FindObjectOfType<CountMoniter>();

        float standardPos_y = this.transform.position.y;
        float time = 0.3F;
        float delta = 0;

        // anima1 sinks the object 2 units in 0.3 s. anima2 then raises it 30 units from the sunken
        // height.
        AnimationCurve anima1 = new AnimationCurve(new Keyframe(0, 0), new Keyframe(time, -2.0f));
        AnimationCurve anima2 = new AnimationCurve(new Keyframe(0, 0), new Keyframe(time, 30.0f));
        soundAudio.PlayFoundSE();

        while (delta < time)
        {

            delta += Time.deltaTime;
            float value = anima1.Evaluate(delta) + standardPos_y;
            transform.position = new Vector3(transform.position.x, value, transform.position.z);

            yield return null;
        }

        delta = 0;
        // The base height is taken again, so the rise starts from where the dip ended.
        standardPos_y = this.transform.position.y;

        while (delta < time)
        {

            delta += Time.deltaTime;
            float value = anima2.Evaluate(delta) + standardPos_y;
            transform.position = new Vector3(transform.position.x, value, transform.position.z);

            yield return null;
        }
        // CountMoniter is notified before the object is destroyed.
        countMoniter.application();
        Destroy(this.gameObject);
    }

    IEnumerator DwellMotion()
    {
        InCoroutine = true;
        Vector3 standardScall = this.transform.localScale;
        Vector3 newScall = this.transform.localScale;


        float time = 0.25f;
        
        float delta = 0;

        float s = 0.25f;                //周期[sec]                       
        float f = 1f / s;               //周波数[Hz]        

        // A 0.25 s period gives f = 4 Hz and theta = 8π rad/s. Over one 0.25 s pass, -cos goes
        // from -1 through +1 at 0.125 s and back to -1: exactly one pulse.
        float theta = 2 * Mathf.PI * f;

        
        // Six pulses of 0.25 s each mean 1.5 s of unbroken dwell before the target counts as
        // found.
        for(int i = 0; i < 6; i ++)
        {
            soundAudio.PlayDwellSE();
            while (delta < time)
            {

                delta += Time.deltaTime;
                float value = -Mathf.Cos(theta * delta);
                // Scale is twice the base plus 40·value on x, and half that swing on y and z. At
                // value = 1, x = 2·sx + 40 and y = 2·sy + 20.
                newScall = new Vector3(standardScall.x * 2.0f + value * 40, standardScall.y * 2.0f + value / 2 * 40, standardScall.z * 2.0f + value / 2 * 40);

                this.transform.localScale = newScall;

                yield return null;
                // The flag is checked after each frame's yield. Losing the dwell restores the
                // original scale and clears InCoroutine, so a later dwell starts fresh.
                if (DwellTarget == false)
                {
                    delta = 0;
                    InCoroutine = false;
                    this.transform.localScale = standardScall;
                    yield break;
                }
            }
            delta = 0;
        }

        StartCoroutine(FoundMethod());


    }

    void OnBecameVisible()
    {
        InScreen = true;
        // CameraNum is static, so it counts every target currently on screen.
        SensorController.CameraNum++;
    }

    void OnBecameInvisible()
    {
        InScreen = false;
        SensorController.CameraNum--;
    }

    int SensorCategory(Vector3 targetPos)
    {
        Vector3 screenPos = cam.WorldToScreenPoint(targetPos);
        screenPos = new Vector3(screenPos.x - Screen.width / 2, screenPos.y - Screen.width / 2, 0);

        // Only x is used: Mag = 11 − |20·x/width|, clamped to 0..10 and truncated. At the centre
        // this gives 11, clamped to 10. A quarter-width offset gives 11 − 5 = 6. At the screen
        // edge it gives 1, and anything further out gives 0.
        float Mag = (screenPos.x * 20 / Screen.width);
        Mag = Mathf.Abs(Mag);
        Mag = 11 - Mag;
        Mag = Mathf.Clamp(Mag, 0, 10);

        return (int)Mag;
    }

}
