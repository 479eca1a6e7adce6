using UnityEngine;

public class Planet : MonoBehaviour
{
    [SerializeField] Vector3 axis;
    [SerializeField] float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Quaternion deltaRotation = Quaternion.AngleAxis(speed * Time.deltaTime, axis);
        // Multiplying on the left turns about axis in the parent's space, at speed degrees per
        // second.
        transform.localRotation = deltaRotation * transform.localRotation;
    }
}
