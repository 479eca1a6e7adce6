using UnityEngine;
using UnityEngine.UI;

public class ShortCutMoniter : MonoBehaviour
{
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {
        // The label names the action that M would take, so it shows the opposite of the cursor's
        // current state.
        if(Cursor.visible == true)
        {
            text.text = "NoDisPlayCursor : [M]";
        }
        else if(Cursor.visible == false)
        {
            text.text = "DisPlayCursor : [M]";
        }
    }
}
