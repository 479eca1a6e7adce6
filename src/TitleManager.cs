/*
 * Runs the title screen. It shows the cursor and finds the scene's ButtonSound. Its public methods
 * load mode scenes by name or quit, and all except GoHiddenMode_360 play the decision sound first.
 * Pressing Escape calls GameExit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour
{
    ButtonSound buttonSound;
    // Start is called before the first frame update
    void Start()
    {
        // The title screen always starts with the cursor shown, whatever visibility the previous
        // scene left.
        Cursor.visible = true;
        buttonSound = FindObjectOfType<ButtonSound>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            GameExit();
        }
    }

    public void GoVisibleMode_360()
    {
                buttonSound.SoundDecisionSE();
        SceneManager.LoadScene("NomalMode");
    }

    public void GoDarknessMode()
    {
        buttonSound.SoundDecisionSE();
        SceneManager.LoadScene("DarknessMode");
    }

    IEnumerator VisibleMode_360_coroutine()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            bool playing = buttonSound.PlayingSE;
            yield return null;
        }
        
    }

    public void GoHiddenMode_360()
    {
        // Unlike the other scene loaders, this one plays no sound.
        SceneManager.LoadScene("HiddenMode_360");
    }

    public void GameExit()
    {
                buttonSound.SoundDecisionSE();
        Application.Quit();
    }
}
