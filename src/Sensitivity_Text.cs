using UnityEngine;
using UnityEngine.UI;

public class Sensitivity_Text : MonoBehaviour
{
    Text text;

    // Start is called before the first frame update
    public void Start()
    {
        GameManager gameManager = FindObjectOfType<GameManager>();
        text = GetComponent<Text>();
        TextChange(gameManager.standardization_function);
    }

    // Update is called once per frame
    void Update()
    {

    }

    //感度をテキストに表示する関数
    public void TextChange(float value)
    {
        // Shows the value times 10000, rounded. For example, 0.00123 shows as 12.
        value = value * 10000.0f;
        value = Mathf.Round(value);
        text.text = "sensitivity:" + value.ToString();
    }
}
