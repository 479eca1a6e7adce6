using UnityEngine;

/// <summary>
/// Orbits the object around the camera's starting position by angle degrees every frame, so its
/// speed depends on frame rate.
/// </summary>
public class meteor : MonoBehaviour
{
    [SerializeField] GameObject Camera;
    [SerializeField] Vector3 axis;
    [SerializeField] float angle;

    Vector3 CameraPos;

    // Start is called before the first frame update
    void Start()
    {
        CameraPos = Camera.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(CameraPos, axis, angle);
    }
}
