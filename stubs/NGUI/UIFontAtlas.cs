// Stand-in for NGUI 2's UIFont and UIAtlas: placeholders for the bitmap font and the sprite atlas (art is missing); they are known by their object names.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    /// <summary>Line height in pixels, used by UILabel.MakePixelPerfect.</summary>
    public int size = 20;
}

public class UIAtlas : MonoBehaviour
{
}
