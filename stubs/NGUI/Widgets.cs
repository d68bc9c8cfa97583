// Stand-in for the NGUI UI library (not a rebuild): widgets, sprites, labels, panels, root, atlas. Nothing is drawn.
using UnityEngine;

// A rectangle of width x height centred on its transform. Keeps what is set on it and reports it back.
public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public int width { get => mWidth; set { if (mWidth != value) { mWidth = value; mChanged = true; } } }
    public int height { get => mHeight; set { if (mHeight != value) { mHeight = value; mChanged = true; } } }
    public int depth { get => mDepth; set { if (mDepth != value) { mDepth = value; mChanged = true; } } }
    public Color color { get => mColor; set { if (mColor != value) { mColor = value; mChanged = true; } } }
    public override float alpha { get => mColor.a; set { if (mColor.a != value) { mColor.a = value; mChanged = true; } } }

    public void SetDirty() { mChanged = true; }
    public void AdjustDepth(int delta) { depth += delta; }

    // src's own names for the size and depth accessors.
    public void SetWidth(int w) { width = w; }
    public void SetDiagWidth(int w) { width = w; }
    public void Resize(int w) { width = w; }
    public void SetHeight(int h) { height = h; }
    public void SetDiagHeight(int h) { height = h; }
    public void SetDimensions(int h) { height = h; }
    public void MarkAsChanged(int h) { height = h; }
    public int GetHeight() => height;
    public int GetScaledHeight() => height;
    public void SetDepth(int d) { depth = d; }

    public override float CalculateFinalAlpha(int frameID)
    {
        UIRect p = parent;
        finalAlpha = (p != null ? p.CalculateFinalAlpha(frameID) : 1f) * mColor.a;
        return finalAlpha;
    }

    // Corners in NGUI order: bottom-left, top-left, top-right, bottom-right.
    public override Vector3[] localCorners => Corners(0f, 0f, mWidth, mHeight, null);
    public override Vector3[] worldCorners => Corners(0f, 0f, mWidth, mHeight, cachedTransform);

    internal static Vector3[] Corners(float cx, float cy, float w, float h, Transform toWorld)
    {
        float x0 = cx - w * 0.5f, y0 = cy - h * 0.5f, x1 = x0 + w, y1 = y0 + h;
        Vector3[] c = { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        if (toWorld != null) for (int i = 0; i < 4; ++i) c[i] = toWorld.TransformPoint(c[i]);
        return c;
    }

    // Midpoints of the left, top, right and bottom edges.
    public override Vector3[] GetSides(Transform relativeTo)
    {
        Vector3[] c = worldCorners;
        Vector3[] s = { (c[0] + c[1]) * 0.5f, (c[1] + c[2]) * 0.5f, (c[2] + c[3]) * 0.5f, (c[3] + c[0]) * 0.5f };
        if (relativeTo != null) for (int i = 0; i < 4; ++i) s[i] = relativeTo.InverseTransformPoint(s[i]);
        return s;
    }

    public Bounds CalculateBounds(Transform relativeParent)
    {
        Vector3[] c = worldCorners;
        Bounds b = new Bounds();
        for (int i = 0; i < 4; ++i)
        {
            Vector3 p = relativeParent != null ? relativeParent.InverseTransformPoint(c[i]) : c[i];
            if (i == 0) b = new Bounds(p, Vector3.zero); else b.Encapsulate(p);
        }
        return b;
    }

    // x, y: the bottom-left corner in the parent's space.
    public override void SetRect(float x, float y, float width, float height)
    {
        Vector3 lp = cachedTransform.localPosition;
        cachedTransform.localPosition = new Vector3(x + width * 0.5f, y + height * 0.5f, lp.z);
        this.width = Mathf.RoundToInt(width);
        this.height = Mathf.RoundToInt(height);
    }

    protected override void OnAnchor()
    {
        Vector3 lp = cachedTransform.localPosition;
        AnchorTo(this, lp.x - mWidth * 0.5f, lp.y - mHeight * 0.5f, mWidth, mHeight);
    }

    // Moves each anchored edge to its target's edge (relative 0..1 between the target's sides) plus the offset.
    internal static void AnchorTo(UIRect r, float x, float y, float w, float h)
    {
        Transform parent = r.cachedTransform.parent;
        float l = Edge(r.leftAnchor, parent, x, true), rt = Edge(r.rightAnchor, parent, x + w, true);
        float b = Edge(r.bottomAnchor, parent, y, false), t = Edge(r.topAnchor, parent, y + h, false);
        r.SetRect(l, b, rt - l, t - b);
    }

    static float Edge(AnchorPoint a, Transform parent, float current, bool horizontal)
    {
        if (!a.target) return current;
        Camera cam = a.rect == null ? a.target.GetComponent<Camera>() : null;
        Vector3[] s = a.rect != null ? a.rect.GetSides(parent) : cam != null ? NGUITools.GetSides(cam, parent) : null;
        if (s != null) return (horizontal ? Mathf.Lerp(s[0].x, s[2].x, a.relative) : Mathf.Lerp(s[3].y, s[1].y, a.relative)) + a.absolute;
        Vector3 p = parent != null ? parent.InverseTransformPoint(a.target.position) : a.target.position;
        return (horizontal ? p.x : p.y) + a.absolute;
    }

    protected override void OnStart() { }
}

public class UIBasicSprite : UIWidget
{
    [SerializeField] protected float mFillAmount = 1f;

    public float fillAmount { get => mFillAmount; set { float v = Mathf.Clamp01(value); if (mFillAmount != v) { mFillAmount = v; mChanged = true; } } }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] string mSpriteName;
    [SerializeField] UIAtlas mAtlas;

    public string spriteName { get => mSpriteName; set { if (mSpriteName != value) { mSpriteName = value; mChanged = true; } } }
    public UIAtlas atlas { get => mAtlas; set { if (mAtlas != value) { mAtlas = value; mChanged = true; } } }

    // The pixel size of a sprite lives in atlas data the stand-in does not load, so the size is left as set.
    public void MakePixelPerfect() { }

    // Members src's callers use on sprites that NGUI's sprite does not have; each keeps what is set.
    public string text;
    public string locStringKey;
    public float barFillFactor;
    public int currentRadarRange, currentTargetVelocity, indicatorPreferredSize, rangeVariability, selectedState, targetColourIndex;
    public int spriteHeight { get => height; set => height = value; }
    public void SetSelectedState(int state) { selectedState = state; }
    public void SetTargetColourIndex(int index) { targetColourIndex = index; }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    public string text { get => mText; set { string v = value ?? ""; if (mText != v) { mText = v; mChanged = true; } } }
    public Color effectColor = Color.black;
    public bool supportEncoding = true;
    // Fields src's callers use on labels that NGUI's label does not have; each keeps what is set.
    public string mTerm, locString;
    public int dubai_fix;

    public void SetColor(Color c) { color = c; }
}

public class UIPanel : UIRect
{
    float mAlpha = 1f;
    Vector4 mClip = new Vector4(0f, 0f, 300f, 200f);

    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    // How far a sliding panel has come in, 0..1; a panel that does not slide stays at 1.
    public float currXPos = 1f;

    public override float alpha { get => mAlpha; set { float v = Mathf.Clamp01(value); if (mAlpha != v) { mAlpha = v; mChanged = true; } } }

    // Centre x, y and size z, w of the clip area.
    public Vector4 clipRange { get => mClip; set { mClip = value; mChanged = true; } }
    public Vector4 finalClipRegion => clipping != UIDrawCall.Clipping.None ? mClip : new Vector4(0f, 0f, Screen.width, Screen.height);

    public override float CalculateFinalAlpha(int frameID)
    {
        UIRect p = parent;
        finalAlpha = (p != null ? p.CalculateFinalAlpha(frameID) : 1f) * mAlpha;
        return finalAlpha;
    }

    public override Vector3[] localCorners { get { Vector4 r = finalClipRegion; return UIWidget.Corners(r.x, r.y, r.z, r.w, null); } }
    public override Vector3[] worldCorners { get { Vector4 r = finalClipRegion; return UIWidget.Corners(r.x, r.y, r.z, r.w, cachedTransform); } }

    public override void SetRect(float x, float y, float width, float height) { clipRange = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height); }

    protected override void OnAnchor()
    {
        Vector4 r = finalClipRegion;
        UIWidget.AnchorTo(this, r.x - r.z * 0.5f, r.y - r.w * 0.5f, r.z, r.w);
    }

    protected override void OnStart() { }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    public int activeHeight => manualHeight;
    public float pixelSizeAdjustment => Screen.height > 0 ? (float)activeHeight / Screen.height : 1f;
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public float pixelSize = 1f;
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}
