using UnityEngine;

public class TargetAngle : MonoBehaviour
{
    GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        // Turns the object once to face away from the main camera along the camera-to-object line;
        // it is not updated later.
        target = Camera.main.gameObject;
        Quaternion targetRotation = Quaternion.LookRotation(this.transform.position - target.transform.position, Vector3.up);
        this.transform.localRotation = targetRotation;

    }

    // Update is called once per frame
    void Update()
    {
    }
}
