// Stand-in for the asset store's Outline effect, which draws an outline around a renderer: it keeps
// the width it is given and draws nothing.
using UnityEngine;

public class Outline : MonoBehaviour
{
    public float OutlineWidth { get; set; }
}
