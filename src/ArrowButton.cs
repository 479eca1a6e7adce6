/*
 * Swaps this object's renderer material each frame between a pressed look and a normal look, based
 * on the GameManager's movement flags. Start caches the manager and components. Update then
 * chooses which flag to read from the serialized button type.
 */
using UnityEngine;

public class ArrowButton : MonoBehaviour
{
    [SerializeField] ButtonType buttonType;
    GameManager manager;
    [SerializeField] Material StandardMaterial;
    [SerializeField] Material PuchMaterial;
    AudioSource audio;

    Material Material;
    Renderer renderer;
    // Start is called before the first frame update
    void Start()
    {
        manager = FindObjectOfType<GameManager>();
        // Holds the renderer's own material instance as it was in Start. Update assigns
        // renderer.material directly and never reads or writes this field.
        Material = GetComponent<Renderer>().material;
        audio = GetComponent<AudioSource>();
        renderer = GetComponent<Renderer>();
    }

    public Material material
    {
        get => this.Material;
        set
        {
            this.Material = value;
        }
    }

    void Update()
    {
        // Button types other than the two arrows leave the material as it is.
        switch (buttonType)
            {
            case ButtonType.LeftArrow:
                if (manager.IsRightMove)
                {
                    renderer.material = PuchMaterial;
                }
                else
                {
                    renderer.material = StandardMaterial;
                }
                break;
            case ButtonType.RightArrow:
                if (manager.IsLeftMove)
                {
                    renderer.material = PuchMaterial;
                }
                else
                   renderer.material = StandardMaterial;
                break;
            }
    }
}
