// Stand-in for NGUI 2's UISprite and UISlicedSprite: hold the atlas and the sprite's name (nothing is drawn).
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
}

public class UISlicedSprite : UISprite
{
    /// <summary>Border of the sprite's nine-slice; the placeholder atlas holds no slicing, so it is zero.</summary>
    public Vector4 border { get { return new Vector4(0f, 0f, 0f, 0f); } }
}
