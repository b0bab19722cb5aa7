// Stand-in for Unity's Standard Assets image effects (ImageEffectBase, ImageEffects, MotionBlur,
// GrayscaleEffect): the components keep their shader, material and settings; nothing is drawn.
using UnityEngine;

/// <summary>Base of the camera effects: a shader and the material made from it on first use.</summary>
public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material m_Material;

    /// <summary>An effect with no shader turns itself off.</summary>
    protected virtual void Start()
    {
        if (shader == null) enabled = false;
    }

    protected Material material
    {
        get
        {
            if (m_Material == null) m_Material = new Material(shader);
            return m_Material;
        }
    }
}

public class ImageEffects
{
    /// <summary>Blits source to destination through the twirl material (the blit draws nothing here).</summary>
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
    {
        Graphics.Blit(source, destination, material);
    }
}

public class MotionBlur : ImageEffectBase
{
    public float blurAmount = 0.8f;
}

public class GrayscaleEffect : ImageEffectBase
{
}
