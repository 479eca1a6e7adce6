/*
 * Plays this object's AudioSource once, waiteTime seconds after its ParticleSystem is first seen
 * playing; First is cleared as soon as the coroutine starts, so Update launches it only once.
 */
using System.Collections;
using UnityEngine;

public class Burst : MonoBehaviour
{
    ParticleSystem ps;
    [SerializeField]
    private float waiteTime;

    bool First;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        First = true;
    }

    void Update()
    {
        if (ps.isPlaying && First)
        {
            StartCoroutine(Action(waiteTime));
        }
    }

    IEnumerator Action(float time)
    {
        First = false;
        yield return new WaitForSeconds(time);
        GetComponent<AudioSource>().Play();
    }
}
