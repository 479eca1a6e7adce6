using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The image is bright while Exe_Awake.X_Push is true and dimmed otherwise; a click is forwarded to
/// Exe_Awake.
/// </summary>
public class GazeViewButton : MonoBehaviour
{
    Exe_Awake exeAwake;
    Image image;
    private new Renderer renderer;


    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        exeAwake = FindObjectOfType<Exe_Awake>();
    }

    // Update is called once per frame
    void Update()
    {
        if(exeAwake.X_Push == true)
        {
            image.color = new Color(1, 1, 1);
        }
        else
        {
            image.color = new Color(0.5f, 0.5f, 0.5f);
        }
    }

    public void Click()
    {
        exeAwake.GazeViewButton();
    }
}
