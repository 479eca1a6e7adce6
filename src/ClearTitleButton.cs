/*
 * Loads the Title scene one second after a decision sound. A full dwell on the sibling
 * ClearButtonDwell triggers it, and so does the T key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClearTitleButton : MonoBehaviour
{
    ButtonSound buttonSound;
    ClearButtonDwell dwell;
    /// <summary>
    /// Select stays true after the dwell fills, so without this flag the dwell path would schedule
    /// a load every frame. The T key can still schedule more than one load.
    /// </summary>
    private bool first = true;
    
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
        if (Input.GetKeyDown(KeyCode.T))
        {
            buttonSound.SoundDecisionSE();
            Invoke("GoScene", 1);
        }
    }
    public void GoScene()
    {
        SceneManager.LoadScene("Title");
    }
}
