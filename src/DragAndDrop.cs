/*
 * Makes the object follow the mouse from pointer down to pointer up. A coroutine copies the
 * screen-space mouse position into transform.position each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class DragAndDrop : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    bool onPush;
    // Start is called before the first frame update
    void Start()
    {
        onPush = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onPush = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        onPush = true;
        StartCoroutine(DropDrag());
    }

    IEnumerator DropDrag()
    {
        // The do-while moves the object at least once and ends on the frame after OnPointerUp
        // clears onPush. Each press starts its own coroutine.
        do
        {
            transform.position = Input.mousePosition;
            yield return null;
        } while (onPush);
    }
}
