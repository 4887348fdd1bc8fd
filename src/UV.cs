using UnityEngine;

/// <summary>
/// One look of a texture. While enabled, it puts its own offset onto its object's material, so
/// the renderer shows its region of the texture.
/// </summary>
public class UV : MonoBehaviour
{
    public Vector2 offset;

    void Update()
    {
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
