// Stand-in for NGUI 2's NGUITools and NGUIMath: the helper functions the game calls (children, widgets, activation, colors, springs, bounds).
using UnityEngine;

public static class NGUITools
{
    /// <summary>Instantiates <paramref name="prefab"/> as a child of <paramref name="parent"/> with an identity local transform and the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = new Vector3(0f, 0f, 0f);
            t.localRotation = Quaternion.identity;
            t.localScale = new Vector3(1f, 1f, 1f);
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>Adds a new child object holding a T widget drawn above the others under <paramref name="go"/>.</summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = CalculateNextDepth(go);
        GameObject child = new GameObject(typeof(T).Name);
        child.layer = go.layer;
        Transform t = child.transform;
        t.parent = go.transform;
        t.localPosition = new Vector3(0f, 0f, 0f);
        t.localRotation = Quaternion.identity;
        t.localScale = new Vector3(100f, 100f, 1f);
        T widget = child.AddComponent<T>();
        widget.depth = depth;
        return widget;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UISprite sprite = AddWidget<UISprite>(go);
        sprite.name = "Sprite";
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
        return sprite;
    }

    /// <summary>One more than the highest widget depth under <paramref name="go"/>.</summary>
    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    /// <summary>"RRGGBB" in upper-case hex, as used in [RRGGBB] color symbols.</summary>
    public static string EncodeColor(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f), g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f), b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return ((r << 16) | (g << 8) | b).ToString("X6");
    }

    /// <summary>The first camera whose culling mask draws <paramref name="layer"/>.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
        {
            Camera cam = o as Camera;
            if (cam != null && (cam.cullingMask & mask) != 0) return cam;
        }
        return null;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        // the nearest object up the chain that holds a T (GetComponent would make one up on editor-made content)
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T[] found = t.gameObject.GetComponents<T>();
            if (found.Length > 0) return found[0];
        }
        return go.GetComponent<T>();
    }

    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    /// <summary>Random integer from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return Random.Range(min, max + 1);
    }

    /// <summary>Activates or deactivates an object; activating one whose children are all inactive activates them too.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state) Activate(go.transform);
        else go.SetActive(false);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        for (int i = 0; i < t.childCount; ++i)
            if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < t.childCount; ++i) Activate(t.GetChild(i));
    }

    /// <summary>Removes the [RRGGBB] and [-] color symbols from a text.</summary>
    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        for (int i = 0; i < text.Length; )
        {
            if (text[i] == '[')
            {
                int len = SymbolLength(text, i);
                if (len > 0) { text = text.Remove(i, len); continue; }
            }
            ++i;
        }
        return text;
    }

    static int SymbolLength(string text, int index)
    {
        if (index + 2 < text.Length && text[index + 1] == '-' && text[index + 2] == ']') return 3;
        if (index + 7 < text.Length && text[index + 7] == ']')
        {
            for (int i = 1; i < 7; ++i) if (!System.Uri.IsHexDigit(text[index + i])) return 0;
            return 8;
        }
        return 0;
    }
}

public static class NGUIMath
{
    /// <summary>Bounds of the widgets under <paramref name="trans"/>, in its local space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }

    /// <summary>Bounds of the widgets under <paramref name="child"/>, in the local space of <paramref name="root"/>.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
        float minX = float.MaxValue, minY = float.MaxValue, minZ = float.MaxValue;
        float maxX = float.MinValue, maxY = float.MinValue, maxZ = float.MinValue;
        foreach (UIWidget w in widgets)
        {
            Vector2 size = w.relativeSize, off = w.pivotOffset;
            float x0 = off.x * size.x, x1 = (off.x + 1f) * size.x, y0 = (off.y - 1f) * size.y, y1 = off.y * size.y;
            Transform wt = w.cachedTransform;
            foreach (Vector3 corner in new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) })
            {
                Vector3 v = root.InverseTransformPoint(wt.TransformPoint(corner));
                minX = Mathf.Min(minX, v.x); minY = Mathf.Min(minY, v.y); minZ = Mathf.Min(minZ, v.z);
                maxX = Mathf.Max(maxX, v.x); maxY = Mathf.Max(maxY, v.y); maxZ = Mathf.Max(maxZ, v.z);
            }
        }
        return new Bounds(new Vector3((minX + maxX) * 0.5f, (minY + maxY) * 0.5f, (minZ + maxZ) * 0.5f),
            new Vector3(maxX - minX, maxY - minY, maxZ - minZ));
    }

    /// <summary>Offset that moves the rect (minRect..maxRect) inside the area (minArea..maxArea).</summary>
    public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        float ox = 0f, oy = 0f;
        float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
        float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
        if (contentX > areaX) { float diff = contentX - areaX; minArea.x -= diff; maxArea.x += diff; }
        if (contentY > areaY) { float diff = contentY - areaY; minArea.y -= diff; maxArea.y += diff; }
        if (minRect.x < minArea.x) ox += minArea.x - minRect.x;
        if (maxRect.x > maxArea.x) ox -= maxRect.x - maxArea.x;
        if (minRect.y < minArea.y) oy += minArea.y - minRect.y;
        if (maxRect.y > maxArea.y) oy -= maxRect.y - maxArea.y;
        return new Vector2(ox, oy);
    }

    /// <summary>Distance travelled this frame by a decaying velocity; the velocity shrinks in place.</summary>
    public static Vector2 SpringDampen(ref Vector2 velocity, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        float damp = 1f - strength * 0.001f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        float ox = 0f, oy = 0f, vx = velocity.x, vy = velocity.y;
        for (int i = 0; i < ms; ++i) { ox += vx * 0.06f; oy += vy * 0.06f; vx *= damp; vy *= damp; }
        velocity = new Vector2(vx, vy);
        return new Vector2(ox, oy);
    }

    /// <summary>Moves <paramref name="from"/> toward <paramref name="to"/> by a frame-rate independent spring.</summary>
    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        float step = 0.001f * strength;
        for (int i = 0; i < ms; ++i) from += (to - from) * step;
        return from;
    }

    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        return new Vector3(SpringLerp(from.x, to.x, strength, deltaTime), SpringLerp(from.y, to.y, strength, deltaTime), SpringLerp(from.z, to.z, strength, deltaTime));
    }
}
