/*
 * Each frame, casts a ray up to 100 units from this camera through the screen position of zyuuzi,
 * hitting only the Target layer. On a hit, the hit target's DwellTarget is set and every other
 * target's is cleared. With no hit, all are cleared. TargetController reads this flag to run its
 * dwell animation.
 */
using UnityEngine;

public class rayManager :MonoBehaviour {


    [SerializeField] GameObject zyuuzi;
    Camera cam;

    TargetController targetController;
    RaycastHit hitInfo;
    void Start()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        // zyuuzi's transform position is used directly as pixel coordinates for ScreenPointToRay.
        Vector3 mousePos = zyuuzi.transform.position;
        Ray ray = cam.ScreenPointToRay(mousePos);


        if(Input.GetMouseButtonDown(0))
        {
            // On a left click, the ray is drawn in the Scene view for 100 seconds, with depth
            // testing off.
            Debug.DrawRay(ray.origin, ray.direction * 100, Color.red, 100.0f ,false);
        }

        int layerNum = LayerMask.NameToLayer("Target");
        // This turns the layer index into a one-bit mask, so Raycast ignores every other layer.
        int layerMask = 1 << layerNum;

        bool isCollider = Physics.Raycast(ray, out hitInfo, 100, layerMask);
        if(isCollider)
        {
            var hitTarget = hitInfo.collider.GetComponent<TargetController>();
            // Only the hit target stays flagged, so moving straight from one target to another
            // clears the first.
            foreach(TargetController target in FindObjectsOfType<TargetController>())
            {
                target.DwellTarget = false;
            }
            // This is set after the clearing loop, so the hit target ends the frame flagged even
            // though the loop also cleared it.
            hitTarget.DwellTarget = true;
            
        }
        else
        {
            TargetController[] targetArray = FindObjectsOfType<TargetController>() ;
            foreach(TargetController target in targetArray)
            {
                target.DwellTarget = false;
            }
        }

       

    }
}
