/*
 * Rotates the attached transform when the caller asks, but only while enable is true. Pitch steps
 * are allowed only inside a band around the horizontal; yaw has no limit.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public bool enable;
    // Start is called before the first frame update
    void Start()
    {
        enable = true;
    }

    public void AboveMove(float speed)
    {
        if (enable)
        {
            // localEulerAngles.x wraps to 0–360, so the test allows pitch from about -30 to 35
            // degrees. The check happens before the step, so one large step can go past the edge.
            if (transform.localEulerAngles.x >= 330 || transform.localEulerAngles.x <= 35)
                transform.Rotate(speed, 0, 0);
        }
    }

    public void UnderMove(float speed)
    {

        if (enable)
        {
            if (transform.localEulerAngles.x <= 30 || transform.localEulerAngles.x >= 325)
                transform.Rotate(speed, 0, 0);
        }
    }

    public void RightMove(float speed)
    {
        // RightMove and LeftMove are identical, so the sign of speed alone sets the direction.
        if (enable)
            transform.Rotate(0, speed, 0);
    }

    public void LeftMove(float speed)
    {
        if (enable)
            transform.Rotate(0, speed, 0);
    }
}
