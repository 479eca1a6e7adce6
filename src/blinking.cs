/*
 * Blinks a renderer at a rate chosen by intervalMode. Mode 0 keeps it hidden. Modes 1 and 2 toggle
 * it whenever accumulated time passes the next deadline, and the deadline then advances by 1 s or
 * 0.3 s. When HasSE is set, the clip plays each time the renderer turns on.
 */
using UnityEngine;

public class blinking : MonoBehaviour
{
    [SerializeField] bool HasSE;
    [SerializeField] AudioClip SEClip;
    AudioSource audioSource;
    private float nextTime = 0;

    public int intervalMode;
    private new Renderer renderer;
    private float delta;

    // Use this for initialization
    void Start()
    {
        renderer = GetComponent<Renderer>();
        // The object always starts hidden in mode 0, whatever the inspector held, until
        // intervalMode is changed at runtime.
        intervalMode = 0;
        if (HasSE)
            audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        switch (intervalMode)
        {
            case 0://off
                renderer.enabled = false;
                break;
            case 1: //1測
                delta += Time.deltaTime;
                if (delta > nextTime)
                {
                    renderer.enabled = !renderer.enabled;
                    // The deadline advances from the previous deadline, not from the current time,
                    // so a late frame does not push later toggles back. With nextTime starting at
                    // 0, the first frame toggles and sets it to 1. The result is one second on and
                    // one second off.
                    nextTime += 1.0f;
                    if(HasSE && renderer.enabled)
                    {
                        audioSource.PlayOneShot(SEClip);
                    }
                }
                break;
            case 2: //3測
                delta += Time.deltaTime;
                if (delta > nextTime)
                {
                    renderer.enabled = !renderer.enabled;
                    nextTime += 0.3f;
                    if (HasSE && renderer.enabled)
                    {
                        audioSource.PlayOneShot(SEClip);
                    }
                }
                break;
        }
    }

}
