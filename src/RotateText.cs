/*
 * Each frame, writes the camera's local Y rotation, in degrees, into this object's UI Text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RotateText : MonoBehaviour
{
    [SerializeField] private GameObject cam;
    private Text text;

    private void Start()
    {
        text = GetComponent<Text>();
    }

    private void Update()
    {
        Vector3 rotation = cam.transform.localEulerAngles;
        // N0 rounds to a whole number, so 359.6 shows as "360".
        text.text = rotation.y.ToString("N0");
    }
}
