/*
 * Reloads the active scene one second after a decision sound. A full dwell on this object's
 * ClearButtonDwell triggers it, and so does the R key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReStart : MonoBehaviour
{
    ButtonSound buttonSound;
    ClearButtonDwell dwell;
    /// <summary>
    /// Because Select stays true once reached, this flag keeps the dwell path to a single reload.
    /// Each press of R still schedules its own reload.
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

        if (Input.GetKeyDown(KeyCode.R))
        {
            buttonSound.SoundDecisionSE();
            Invoke("GoScene", 1);         
        }
    }
    public void GoScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
