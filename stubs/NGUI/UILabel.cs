// Stand-in for NGUI 2's UILabel: holds its text, font and effect; the size is estimated from the text (nothing is drawn).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    [SerializeField] UIFont mFont;
    [SerializeField] string mText = "";
    [SerializeField] int mLineWidth;
    [SerializeField] bool mPassword;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public UIFont font { get { return mFont; } set { mFont = value; } }
    public int lineWidth { get { return mLineWidth; } set { mLineWidth = value; } }
    public bool password { get { return mPassword; } set { mPassword = value; } }
    public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

    /// <summary>The text as it would be printed: color symbols stripped, asterisks for a password.</summary>
    public string processedText
    {
        get { return mPassword ? new string('*', mText.Length) : NGUITools.StripSymbols(mText); }
    }

    /// <summary>Printed size in units of the font size: wide glyphs count 1, narrow 0.5; one unit per line.</summary>
    public override Vector2 relativeSize
    {
        get
        {
            string[] lines = processedText.Split('\n');
            float width = 0f;
            foreach (string line in lines)
            {
                float w = 0f;
                foreach (char c in line) w += c >= 0x2E80 ? 1f : 0.5f;
                if (w > width) width = w;
            }
            float scale = cachedTransform.localScale.x;
            if (mLineWidth > 0 && scale > 0f && width * scale > mLineWidth) width = mLineWidth / scale;
            return new Vector2(Mathf.Max(width, 1f), Mathf.Max(lines.Length, 1));
        }
    }

    public override void MakePixelPerfect()
    {
        if (mFont != null)
        {
            Vector3 s = cachedTransform.localScale;
            cachedTransform.localScale = new Vector3(mFont.size, mFont.size, s.z);
        }
        base.MakePixelPerfect();
    }
}
