/*
 * Quits the application one second after a decision sound. A full dwell on the ClearButtonDwell of
 * this object triggers it, and so does the E key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClearExit : MonoBehaviour
{
    ButtonSound buttonSound;
    ClearButtonDwell dwell;
    /// <summary>
    /// Select stays true once it is reached, so this flag lets the dwell path schedule only one
    /// Invoke. The E key path has no guard and schedules another call with each press.
    /// </summary>
    bool first = true;
    // Start is called before the first frame update
    void Start()
    {
        dwell = GetComponent<ClearButtonDwell>();
        buttonSound = FindObjectOfType<ButtonSound>();
    }

    // Update is called once per frame
    void Update()
    {
        if (dwell.Select && first)
        {
            buttonSound.SoundDecisionSE();
            Invoke("GoScene", 1);
            first = false;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            buttonSound.SoundDecisionSE();
            Invoke("GoScene", 1);
        }
    }
    public void GoScene()
    {
        Application.Quit();
    }
}
