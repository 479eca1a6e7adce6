/*
 * Widens and then restores a spot light's cone when L is pressed. The press starts two coroutines.
 * One grows spotAngle to ScaleUpSize over half a second. The other waits 2 seconds, plays Alert,
 * waits 1 more second, and shrinks the angle back to the angle recorded in Start. Both changes go
 * through Sizechange_Coroutine, which plays its clip and then steps spotAngle along a two-key
 * curve once per frame.
 */
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class Right_Range : MonoBehaviour
{
    public float defaultSize;

    [SerializeField] AudioClip se_SizeUP;
    [SerializeField] AudioClip se_SizeDown;
    [SerializeField] AudioClip Alert;
    [SerializeField] float ScaleUpSize;

    private Light _light;

    private AudioSource audio;

    // Use this for initialization
    void Start()
    {
        _light = GetComponent<Light>();
        // The light's starting angle becomes the size that LightSmole restores.
        defaultSize = _light.spotAngle;

        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.L))
        {
            StartCoroutine(Sizechange_Coroutine(_light, ScaleUpSize, se_SizeUP));
            StartCoroutine(LightSmole());
        }
    }


    public IEnumerator Sizechange_Coroutine(Light light ,float size, AudioClip SE)
    {
        float startAngle = light.spotAngle;

        float time = 0.5f;
        float delta = 0;

        // The curve runs from the current angle at 0 to the target angle at 0.5 s. Past its last
        // key, Evaluate gives the end value, so the last loop pass, where delta can exceed 0.5,
        // lands on size.
        AnimationCurve anima = new AnimationCurve(new Keyframe(0, startAngle), new Keyframe(time, size));

        audio.PlayOneShot(SE);
        while (delta <= time)
        {
            delta += Time.deltaTime;
            light.spotAngle =  anima.Evaluate(delta);
            yield return null;
        }
    }

    public void ChangeLightSize(float size)
    {
        _light.spotAngle = size;
    }

    IEnumerator LightSmole()
    {
        yield return new WaitForSeconds(2);
        audio.PlayOneShot(Alert);
        yield return new WaitForSeconds(1);
        // This shrink begins 3 seconds after the key press, well after the 0.5 s grow has
        // finished.
        StartCoroutine(Sizechange_Coroutine(_light, defaultSize , se_SizeDown));
    }
    
}
