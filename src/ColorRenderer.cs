using UnityEngine;

/// <summary>
/// Gives the colour of this object's mesh material.
/// </summary>
public class ColorRenderer : MonoBehaviour
{
    public Color Color => GetComponent<MeshRenderer>().material.color;
}
