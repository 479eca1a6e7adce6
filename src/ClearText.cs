/*
 * Plays a two-stage pop-in scale. StartAnima starts a coroutine that grows x and y from 0 to 1.2,
 * then eases them back to 1. The two-argument Vector3 sets z scale to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClearText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartAnima()
    {
        StartCoroutine(Animation());
    }

    IEnumerator Animation()
    {
        float time = 1;
        // With time = 1, this curve rises from 0 to 1.2 over about 0.667 s. Evaluate holds 1.2 for
        // any later delta.
        AnimationCurve anima1 = new AnimationCurve(new Keyframe(0,0f),new Keyframe(time*2/3,1.2f));
        AnimationCurve anima2 = new AnimationCurve(new Keyframe(0, 1.2f), new Keyframe(time * 1 / 3, 1f));
        float delta=0;
        Vector3 scale;
        do
        {
            delta += Time.deltaTime;
            scale = new Vector3(anima1.Evaluate(delta), anima1.Evaluate(delta));
            transform.localScale = scale;
            yield return null;
        } while (delta < time * 2 / 3);
        delta = 0;

        do
        {
            delta += Time.deltaTime;
            scale = new Vector3(anima2.Evaluate(delta), anima2.Evaluate(delta));
            transform.localScale = scale;
            // Both loops run for 2/3 s, but the second curve reaches 1 at 1/3 s and holds there,
            // so the scale stays at 1 for the last third.
            yield return null;
        } while (delta < time * 2 / 3);
    }
}
