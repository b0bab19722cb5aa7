// Stand-in for NGUI 2's UITexture: a widget showing a whole texture; holds the texture and its UV rect.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Rect uvRect { get { return mRect; } set { mRect = value; } }

    public override void MakePixelPerfect()
    {
        Texture tex = mainTexture;
        if (tex != null)
        {
            Vector3 s = cachedTransform.localScale;
            cachedTransform.localScale = new Vector3(tex.width * mRect.width, tex.height * mRect.height, s.z);
        }
        base.MakePixelPerfect();
    }
}
