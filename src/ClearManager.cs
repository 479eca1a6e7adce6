/*
 * Runs the end of a round. Clear freezes the timer through First, hides the target cursor and
 * records the time gap. It also changes the music, starts the clear text, locks the cameras and
 * spawns fireworks. Four seconds later GoGazeView shows the clear canvas and builds the gaze heat
 * map. Start must run before Clear so that the canvas is hidden and the firework positions are
 * filled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class ClearManager : MonoBehaviour
{
    [SerializeField] GameObject ClearCanvas;
    [SerializeField] GameObject ClearTextObject;
    [SerializeField] GameObject recordTextImage;
    [SerializeField] AudioClip ClearBGM;
    [SerializeField] GameObject CameraParent;
    [SerializeField] GameObject TargetCursor;
    /// <summary>
    /// Only indices 0 and 1 are ever used, because the int overload of Random.Range excludes its
    /// upper bound.
    /// </summary>
    [SerializeField] GameObject[] FireWorks = new GameObject[2];
    /// <summary>
    /// Four local offsets relative to the camera parent, one firework for each entry.
    /// </summary>
    Vector3[] FireWorksPos = new Vector3[4];

    public bool First { get; private set; }
    public bool Cleared { get; private set; }
    RecordManager recordManager;
    Text recordText;
    // Start is called before the first frame update
    void Start()
    {
        First = true;
        Cleared = false;
        ClearCanvas.SetActive(false);
        recordTextImage.SetActive(false);
        FireWorksPos[0] = new Vector3(-4.5f, -3.5f, 7.5f);
        FireWorksPos[1] = new Vector3(-2f, -3.5f, 7.5f);
        FireWorksPos[2] = new Vector3(2, -3.5f, 7.5f);
        FireWorksPos[3] = new Vector3(4, -3.5f, 7.5f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Clear()
    {
        Cleared = true;
        // Clearing First stops ElapsedTime from adding time, so the value read below stays fixed.
        First = false;
        TargetCursor.SetActive(false);

        recordTextImage.SetActive(true);

        recordManager = FindObjectOfType<RecordManager>();
        ElapsedTime elapsedTime = FindObjectOfType<ElapsedTime>();

        // Passes the saved previous time and the current elapsed time. The call also saves the
        // current time as the new previous one.
        recordManager.Differencial_Calculation(recordManager.last_time, elapsedTime.time);

        // Depends on a scene object named BGMAudio that carries an AudioSource.
        GameObject.Find("BGMAudio").GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().PlayOneShot(ClearBGM);
        ClearTextObject.GetComponent<ClearText>().StartAnima();
        Cursor.visible = true;
        foreach (CameraController camera in FindObjectsOfType<CameraController>())
        {
            camera.enable = false;
        }

        for(int i=0;i<FireWorksPos.Length;i++)
        {
            GameObject FWparticle = Instantiate(FireWorks[Random.Range(0,2)]);
            // The parent is set before localPosition, so the offsets are measured from the camera
            // parent and the fireworks stay in view.
            FWparticle.transform.parent = CameraParent.transform;
            FWparticle.transform.localPosition = FireWorksPos[i];
        }

        // The 4-second delay lets the fireworks and the text animation play before the canvas
        // appears.
        Invoke("GoGazeView", 4f);
    }

    public void GoGazeView()
    {
        ClearCanvas.SetActive(true);
        FindObjectOfType<GazeView>().HeatMapCrateing();
    }
}
