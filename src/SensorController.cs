/*
 * Each frame reads the Strenge of every TargetController on objects tagged Target and exposes the
 * largest as SensorStrenge. That value is shown in a text, which is left blank at zero. A reaction
 * message shows while the static CameraNum is positive. Targets are collected once in Start, so
 * objects tagged later are not read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SensorController : MonoBehaviour
{
    GameObject[] TargetObjects;
    TargetController[] targetControllers;
    [SerializeField] GameObject textObject;
    /// <summary>
    /// Static, so every instance shares it. Nothing in this class writes it.
    /// </summary>
    public static int CameraNum;
    [SerializeField] GameObject SensorStrengeTextObject;
    Text text;
    Text SensorStrengeText;

    int sensorStrenge;
    public int SensorStrenge { get { return sensorStrenge; } private set { sensorStrenge = value; } }
    void Start()
    {
        text = textObject.GetComponent<Text>();
        SensorStrengeText = SensorStrengeTextObject.GetComponent<Text>();
        TargetObjects = GameObject.FindGameObjectsWithTag("Target");
        targetControllers = new TargetController[TargetObjects.Length];
        for (int i = 0; i < TargetObjects.Length; i++)
        {
            targetControllers[i] = TargetObjects[i].GetComponent<TargetController>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CameraNum > 0) text.text = "反応アリ！！";
        else if(CameraNum==0)text.text = "";

        int[] strenges = new int[targetControllers.Length];
        for(int i = 0; i < targetControllers.Length; i++)
        {
            strenges[i] = targetControllers[i].Strenge;
        }
        // Mathf.Max returns 0 for an empty array, so with no targets the strength is 0 and the
        // text is cleared.
        sensorStrenge = Mathf.Max(strenges);
        // A negative maximum matches neither branch and leaves the previous text on screen.
        if(sensorStrenge>0)SensorStrengeText.text=sensorStrenge.ToString();
        else if(sensorStrenge==0)SensorStrengeText.text = "";

    }
}
