using UnityEngine;



public class senterPosTransform : MonoBehaviour
{
    GameManager manager;
    private bool OnMouceButton = false;

    // Start is called before the first frame update
    void Start()
    {
        manager = FindObjectOfType<GameManager>();
        OnMouceButton = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Keeps the GameManager centre and this object's position the same.
    /// </summary>
    void ChangeSentertPos(Vector3 cursorPos)
    {
        manager.senterPos = cursorPos;
        transform.position = manager.senterPos;
    }
}
