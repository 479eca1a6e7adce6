using UnityEngine;
using UnityEngine.UI;

public class ElapsedTime : MonoBehaviour
{
    Text text;
    public float time { get; private set; }
    ClearManager clear;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        time = 0;
        clear = FindObjectOfType<ClearManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Counts only until ClearManager sets First false. "f1" keeps one decimal, so 12.34 shows
        // as 12.3s.
        if(clear.First)time += Time.deltaTime;
        text.text = time.ToString("f1") + "s";
    }
}
