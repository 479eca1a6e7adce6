using UnityEngine;

/// <summary>
/// One AudioSource shared by the target sounds; PlayOneShot lets the dwell and found clips overlap.
/// </summary>
public class SoundAudio : MonoBehaviour
{
    AudioSource audioSources;

    [SerializeField] AudioClip DwellSE;
    [SerializeField] AudioClip FoundSE;

    // Start is called before the first frame update
    void Start()
    {
        audioSources = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayDwellSE()
    {
        audioSources.PlayOneShot(DwellSE);
    }

    public void PlayFoundSE()
    {
        audioSources.PlayOneShot(FoundSE);
    }

    public void Play(AudioClip clip)
    {
        audioSources.PlayOneShot(clip);
    }

}
