using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Keeps OnMouce true only while the pointer is over this object.
/// </summary>
public class TItleReturnButton : MonoBehaviour,IPointerClickHandler,IPointerEnterHandler,IPointerExitHandler
{
    bool OnMouce;
    float delta;
    // Start is called before the first frame update
    void Start()
    {
        delta = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        OnMouce = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        OnMouce = false;
    }
}
