// Stand-in for NGUI 2's UIWidget: the base of every drawn element; holds color, depth, pivot, texture and material (nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mDepth;
    [SerializeField] protected Material mMat;
    [SerializeField] protected Texture mTex;
    Transform mTrans;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    public GameObject cachedGameObject { get { return gameObject; } }

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public virtual Material material { get { return mMat; } set { mMat = value; } }
    public virtual Texture mainTexture { get { return mTex; } set { mTex = value; } }

    /// <summary>Size in local units before the transform's scale (1×1 for sprites and textures).</summary>
    public virtual Vector2 relativeSize { get { return new Vector2(1f, 1f); } }

    /// <summary>Offset of the widget's rect from its pivot, as NGUI 2 defines it (x in [-1,0], y in [0,1]).</summary>
    public Vector2 pivotOffset
    {
        get
        {
            float x = 0f, y = 0f;
            if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) x = -0.5f;
            else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) x = -1f;
            if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) y = 0.5f;
            else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) y = 1f;
            return new Vector2(x, y);
        }
    }

    /// <summary>Rounds the local position to whole pixels; subclasses also set the scale to their pixel size.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = cachedTransform.localPosition;
        cachedTransform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
    }
}
