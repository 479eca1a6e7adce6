using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : MonoBehaviour
{
    [SerializeField] AudioClip DecisionSE;
    [SerializeField] AudioClip SelectSE;

    public bool PlayingSE;

    private AudioSource audioSource;


    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

        // Update is called once per frame
        void Update()
    {
        // Copied every frame so other scripts can poll whether a sound is still playing.
        PlayingSE = audioSource.isPlaying;
    }

     public void SoundDecisionSE()
    {
        audioSource.PlayOneShot(DecisionSE);
    }

    public void SoundSelectSE()
    {
        audioSource.PlayOneShot(SelectSE);
    }
}
