/*
 * On Awake takes the clip chosen in Selected_BGM and plays it on this object's AudioSource; the
 * static field refers to the source of the most recently awakened instance.
 */
using UnityEngine;

public class SetBGM : MonoBehaviour
{
    static AudioSource audiosource;

    public void Awake()
    {
        audiosource = GetComponent<AudioSource>();
        AudioChange();
        AudioPlay();
    }

    public void AudioChange()
    {
        audiosource.clip = Selected_BGM.SetAudioClip();
        if (audiosource.clip == null)
        {
            Debug.Log("Audio_null");
        }
    }

    public void AudioPlay()
    {
        audiosource.Play();
    }

    public void AudioStop()
    {
        audiosource.Stop();
    }
}
