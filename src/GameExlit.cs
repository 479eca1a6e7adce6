using UnityEngine;

public class GameExlit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Application.Quit has no effect when running in the Editor.
    /// </summary>
    public void Exit()
    {
        Application.Quit();
    }
}
