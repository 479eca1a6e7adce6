using UnityEngine;

public class OutLineController : MonoBehaviour
{
    Outline outline;
    // Start is called before the first frame update
    void Start()
    {
        outline = GetComponent<Outline>();
        ChangeOutLine(0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Needs a collider on this object. The outline is 10 wide while hovered and 0 otherwise.
    /// </summary>
    private void OnMouseEnter()
    {
        ChangeOutLine(10f);
    }

    private void OnMouseExit()
    {
        ChangeOutLine(0);
    }
    private void ChangeOutLine(float width)
    {
        outline.OutlineWidth = width;
    }
}
