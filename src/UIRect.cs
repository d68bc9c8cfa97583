/*
 * Lets a UI rectangle have each of its four sides follow a target transform, with subclasses
 * supplying the geometry through OnAnchor, SetRect, the corner arrays and alpha. ResetAnchors must
 * run before any anchor math. It caches each side's target UIRect or, failing that, a camera for
 * the target's layer, and anchorCamera and Update trigger it lazily when mAnchorsCached is false.
 * Update runs an anchor pass through CDJMMCJHAGG, which first updates any target UIRect not yet
 * stamped with the current frame and then calls OnAnchor. Each rect finds its parent UIRect up the
 * hierarchy and joins that parent's mChildren list, which Start, OnEnable, OnDisable and
 * ParentHasChanged keep current and Invalidate walks. The nested AnchorPoint holds one side's
 * target, relative weight and integer offset, plus helpers that set them, fetch the target's
 * sides, or keep the smallest of three offsets.
 */
using System;
using UnityEngine;

/// <summary>
/// Every rect starts with no anchor target, so isAnchored is false and CDJMMCJHAGG skips OnAnchor
/// until a target is set. The left and bottom AnchorPoints start with relative 0 and right and top
/// with relative 1, the same split the integer-offset SetAnchor overload writes.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>
    /// How the widget's anchors will be updated.
    /// OnEnable = once when the widget is enabled.
    /// OnUpdate = every update, but only if something has actually changed.
    /// OnStart = once on start.
    /// </summary>

    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    /// <summary>
    /// Target used to anchor the left side.
    /// </summary>

    public AnchorPoint leftAnchor = new AnchorPoint();

    /// <summary>
    /// Target used to anchor the right side.
    /// </summary>

    public AnchorPoint rightAnchor = new AnchorPoint(1f);

    /// <summary>
    /// Target used to anchor the bottom.
    /// </summary>

    public AnchorPoint bottomAnchor = new AnchorPoint();

    /// <summary>
    /// Target used to anchor the top.
    /// </summary>

    public AnchorPoint topAnchor = new AnchorPoint(1f);

    /// <summary>
    /// Filled in Awake and refilled on demand by cachedGameObject and cachedTransform.
    /// NonSerialized keeps these runtime caches out of Unity's saved data.
    /// </summary>
    [NonSerialized]
    protected GameObject mGo;
    [NonSerialized]
    protected Transform mTrans;
    /// <summary>
    /// Set by Invalidate and FBHFNDHBNGJ. Nothing in this class clears it, so it stays raised for
    /// whatever reads it.
    /// </summary>
    [NonSerialized]
    protected bool mChanged = true;
    /// <summary>
    /// Cleared in Awake and set in Start. OnEnable calls FBHFNDHBNGJ only once this is true, so the
    /// enable that comes before Start leaves parent registration to Start instead of doing it
    /// twice.
    /// </summary>
    protected bool mStarted = false;
    /// <summary>
    /// Cached result of the root search. It only matters for a rect with no parent, since root asks
    /// the parent chain first.
    /// </summary>
    [NonSerialized]
    private UIRoot mRoot;
    /// <summary>
    /// The parent found by the parent getter, and the rect whose mChildren list this one sits in.
    /// OnDisable removes this rect from that list and nulls it.
    /// </summary>
    [NonSerialized]
    private UIRect mParent;
    /// <summary>
    /// Separates "searched and found none" from "not searched", so a null mRoot is not looked up
    /// again until ParentHasChanged, FBHFNDHBNGJ or OnDisable clears this flag.
    /// </summary>
    [NonSerialized]
    private bool mRootSet = false;
    /// <summary>
    /// Camera that draws this rect's layer, set by ResetAnchors. GetLocalPos and GetSides treat
    /// null as no camera and fall back to plain positions.
    /// </summary>
    [NonSerialized]
    protected Camera mCam;
    /// <summary>
    /// False means mCam and the AnchorPoint rect and targetCam caches may be stale. anchorCamera
    /// and Update call ResetAnchors when they see it, and OnEnable clears it in OnEnable mode.
    /// </summary>
    [NonSerialized]
    private bool mAnchorsCached = false;
    /// <summary>
    /// Rects that registered this one as their parent. Invalidate(true) walks it, and children add
    /// and remove themselves in FBHFNDHBNGJ, OnDisable and ParentHasChanged.
    /// </summary>
    [NonSerialized]
    protected BetterList<UIRect> mChildren = new BetterList<UIRect>();
    /// <summary>
    /// Pending request for an anchor pass, needed in the OnEnable and OnStart modes, where Update
    /// does not run one every frame. ResetAnchors and UpdateAnchors raise it and CDJMMCJHAGG clears
    /// it.
    /// </summary>
    [NonSerialized]
    private bool mUpdateAnchors = true;
    /// <summary>
    /// Frame number of the last anchor pass, where -1 means none, so the next Update runs whatever
    /// the frame. Other rects anchored to this one read it so they do not update it twice in a
    /// frame.
    /// </summary>
    [NonSerialized]
    private int mUpdateFrame = -1;
    [NonSerialized]
    public float finalAlpha = 1f;

    public abstract float alpha { get; set; }

    /// <summary>
    /// Game object gets cached at the first request.
    /// </summary>

    public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }

    /// <summary>
    /// Transform gets cached at the first request.
    /// </summary>

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    /// <summary>
    /// Camera used to draw widgets using this panel.
    /// </summary>

    public Camera anchorCamera { get { if (!mAnchorsCached) ResetAnchors(); return mCam; } }

    /// <summary>
    /// Whether this panel has been anchored to specific scene widgets.
    /// </summary>

    public bool isFullyAnchored
    {
        get
        {
            // Each target goes through Unity's object-to-bool check, so a destroyed target counts
            // as missing, the same as null.
            return leftAnchor.target && rightAnchor.target && topAnchor.target && bottomAnchor.target;
        }
    }

    /// <summary>
    /// Whether there are any anchors set for the widget.
    /// </summary>

    public virtual bool isAnchoredHorizontally { get { return leftAnchor.target || rightAnchor.target; } }

    public virtual bool isAnchoredVertically { get { return bottomAnchor.target || topAnchor.target; } }

    /// <summary>
    /// Always true here. isAnchored, and through it UpdateAnchors, consult it, so a subclass can
    /// refuse anchoring by overriding it.
    /// </summary>
    public virtual bool canBeAnchored { get { return true; } }

    /// <summary>
    /// Parent rectangle, if any.
    /// </summary>
    public UIRect parent
    {
        get
        {
            // mParentFound caches the lookup, including a null result, until ParentHasChanged,
            // FBHFNDHBNGJ or OnDisable clears it, so the hierarchy is not searched on every read.
            if (!mParentFound)
            {
                mParentFound = true;
                mParent = NGUITools.FindInParents<UIRect>(cachedTransform.parent);
            }
            return mParent;
        }
    }

    /// <summary>
    /// Root rectangle (usually the panel) that's used to anchor the widget, if any.
    /// </summary>

    public UIRoot root
    {
        get
        {
            // With a parent, the root comes from the end of the parent chain, so every rect under
            // the same topmost UIRect reports the same root. Only that topmost rect searches,
            // starting from its own transform.
            if (parent != null)
                return mParent.root;
            if (!mRootSet)
            {
                mRootSet = true;
                mRoot = NGUITools.FindInParents<UIRoot>(cachedTransform);
            }
            return mRoot;
        }
    }

    /// <summary>
    /// Whether this anchored rectangle should be repositioned.
    /// </summary>

    public bool isAnchored
    {
        get
        {
            // True when any side has a target, gated by the virtual canBeAnchored.
            return (leftAnchor.target ||
                rightAnchor.target ||
                topAnchor.target ||
                bottomAnchor.target) && canBeAnchored;
        }
    }

    /// <summary>
    /// Distance from the camera to the plane of this rectangle.
    /// </summary>
    protected float cameraRayDistance
    {
        get
        {
            // Reading anchorCamera may run ResetAnchors first. With no camera for this layer the
            // distance is 0.
            if (anchorCamera == null) return 0f;
            if (!mCam.orthographic)
            {
                Transform t = cachedTransform;
                Transform ct = mCam.transform;
                // The plane passes through the rect's position and faces along its back vector,
                // and the ray follows the camera's forward axis, so dist is how far along that
                // axis the rect's plane lies.
                Plane p = new Plane(t.rotation * Vector3.back, t.position);
                Ray r = new Ray(ct.position, ct.rotation * Vector3.forward);
                float dist;
                // Raycast fails when the ray is parallel to the plane or the plane is behind the
                // camera. Both cases fall through to the midpoint below.
                if (p.Raycast(r, out dist)) return dist;
            }
            // Orthographic cameras always land here and get the depth halfway between the clip
            // planes. For example, near 0.3 and far 1000 give 500.15.
            return Mathf.Lerp(mCam.nearClipPlane, mCam.farClipPlane, 0.5f);
        }
    }

    /// <summary>
    /// Force-update all anchors.
    /// </summary>

    public virtual void Invalidate(bool includeChildren)
    {
        mChanged = true;

        // With includeChildren the flag spreads depth-first to every registered descendant, since
        // each child recurses with true. Without it only this rect is marked.
        if (includeChildren)
        {
            for (int i = 0; i < mChildren.size; ++i)
            {
                mChildren.buffer[i].Invalidate(true);
            }
        }
    }

    /// <summary>
    /// Get the sides of the rectangle relative to the specified transform.
    /// </summary>

    public virtual Vector3[] GetSides(Transform relativeTo)
    {
        // With a camera, the sides come from NGUITools.GetSides. Without one, all four
        // entries are the rect's own position.
        if (anchorCamera != null)
            return NGUITools.GetSides(mCam, cameraRayDistance, relativeTo);

        Vector3 pos = cachedTransform.position;
        for (int i = 0; i < 4; ++i)
            mSides[i] = pos;
        // With relativeTo each side is converted into that transform's local space. With null the
        // sides stay in world space.
        if (relativeTo != null)
            for (int i = 0; i < 4; ++i)
                mSides[i] = relativeTo.InverseTransformPoint(mSides[i]);
        return mSides;
    }

    /// <summary>
    /// One array shared by every UIRect instance. A camera-less GetSides on any rect overwrites the
    /// result of the previous one, so callers must read it before the next call and must not keep
    /// it.
    /// </summary>
    protected static Vector3[] mSides = new Vector3[4];

    /// <summary>
    /// Convenience function that returns the anchor target's position in local coordinates.
    /// </summary>

    protected Vector3 GetLocalPos(AnchorPoint anchor, Transform trans)
    {
        // Returns the current local position, so the anchor leaves the rect where it is, when
        // either this rect's camera or the target's camera is missing. targetCam is only set for a
        // target that exists and has no UIRect, which is why target is not checked here, provided
        // ResetAnchors has run since the target was assigned.
        if (anchorCamera == null || anchor.targetCam == null)
            return cachedTransform.localPosition;

        // The target's viewport point is remapped through targetCam.rect so a camera that draws
        // only part of the screen is accounted for. For example, x 0.5 inside a rect with x 0.5
        // and width 0.5 becomes 0.75 of the full screen.
        Rect rect = anchor.targetCam.rect;
        Vector3 pos = anchor.targetCam.WorldToViewportPoint(anchor.target.position);
        Vector3 vp = new Vector3(pos.x * rect.width + rect.x, pos.y * rect.height + rect.y, pos.z);
        // This rect's own camera turns the screen-relative point back into world space, keeping
        // the target's depth in z.
        vp = mCam.ViewportToWorldPoint(vp);
        // With trans the result is local to it. With null it stays in world space.
        if (trans != null) vp = trans.InverseTransformPoint(vp);
        // x and y round half up to whole units, so 3.5 becomes 4 and -2.6 becomes -3. z is left
        // unrounded.
        vp.x = Mathf.Floor(vp.x + 0.5f);
        vp.y = Mathf.Floor(vp.y + 0.5f);
        return vp;
    }

    /// <summary>
    /// Set both anchor points to the same target.
    /// </summary>

    public void SetAnchor(Transform t)
    {
        // Changes only the targets and keeps each side's relative and absolute values.
        // ResetAnchors must come before UpdateAnchors so the pass reads the new target's UIRect
        // and camera, not the old ones. A null t clears all four targets, after which
        // UpdateAnchors does nothing.
        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;
        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// Set both anchor points to the same target.
    /// </summary>

    public void SetAnchor(GameObject go)
    {
        // A null GameObject is allowed and clears every target, the same as SetAnchor(null).
        Transform t = (go != null) ? go.transform : null;
        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;
        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// Set all 4 anchor points to the specified sides.
    /// </summary>

    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = (go != null) ? go.transform : null;

        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;

        // Left and bottom are measured from relative 0 and right and top from relative 1, so the
        // four integers become pure pixel offsets from those points.
        leftAnchor.relative = 0.0f;
        rightAnchor.relative = 1.0f;
        bottomAnchor.relative = 0.0f;
        topAnchor.relative = 1.0f;

        leftAnchor.absolute = left;
        rightAnchor.absolute = right;
        bottomAnchor.absolute = bottom;
        topAnchor.absolute = top;

        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// Set all 4 anchor points to the specified sides.
    /// </summary>

    public void SetAnchor(GameObject go, float left, float bottom, float right, float top)
    {
        Transform t = (go != null) ? go.transform : null;

        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;

        // The inverse of the integer overload: the relatives come from the caller and all offsets
        // are zeroed.
        leftAnchor.relative = left;
        rightAnchor.relative = right;
        bottomAnchor.relative = bottom;
        topAnchor.relative = top;

        leftAnchor.absolute = 0;
        rightAnchor.absolute = 0;
        bottomAnchor.absolute = 0;
        topAnchor.absolute = 0;

        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// Set all 8 anchor points to the specified sides.
    /// </summary>

    public void SetAnchor(GameObject go, float left, int leftOffset, float bottom, int bottomOffset, float right, int rightOffset, float top, int topOffset)
    {
        // Sets all three fields on every side. The parameters go left, bottom, right, top, each
        // relative followed by its offset.
        Transform t = (go != null) ? go.transform : null;

        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;

        leftAnchor.relative = left;
        rightAnchor.relative = right;
        bottomAnchor.relative = bottom;
        topAnchor.relative = top;

        leftAnchor.absolute = leftOffset;
        rightAnchor.absolute = rightOffset;
        bottomAnchor.absolute = bottomOffset;
        topAnchor.absolute = topOffset;

        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// Set all 8 anchor points to the specified sides.
    /// </summary>

    public void SetAnchor(float left, int leftOffset, float bottom, int bottomOffset, float right, int rightOffset, float top, int topOffset)
    {
        // Anchors to this rect's transform parent. At the top of the hierarchy that parent is
        // null, which clears every target, so UpdateAnchors does nothing.
        Transform t = cachedTransform.parent;
        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;

        leftAnchor.relative = left;
        rightAnchor.relative = right;
        bottomAnchor.relative = bottom;
        topAnchor.relative = top;

        leftAnchor.absolute = leftOffset;
        rightAnchor.absolute = rightOffset;
        bottomAnchor.absolute = bottomOffset;
        topAnchor.absolute = topOffset;

        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// Set the anchor rectangle according to the specified screen coordinates.
    /// </summary>

    public void SetScreenRect(int left, int top, int width, int height)
    {
        // Measures from the parent's top-left: horizontal sides use relative 0 and vertical sides
        // relative 1 with negated offsets. For example, left 10, top 20, width 100 and height 50
        // give left 10, right 110, top -20 and bottom -70, a span of 100 by 50.
        SetAnchor(0f, left, 1f, -top - height, 0f, left + width, 1f, -top);
    }

    /// <summary>
    /// Ensure that all cached values are in place, finding the parent, root and camera references.
    /// </summary>

    public void ResetAnchors()
    {
        // Set first and unconditionally, so the lazy callers stop retrying even when no camera is
        // found.
        mAnchorsCached = true;
        // Each side's target is checked for a UIRect. This must come before the FindCameraFor
        // calls, which choose a camera only when rect is null.
        leftAnchor.rect = leftAnchor.target ? leftAnchor.target.GetComponent<UIRect>() : null;
        bottomAnchor.rect = bottomAnchor.target ? bottomAnchor.target.GetComponent<UIRect>() : null;
        rightAnchor.rect = rightAnchor.target ? rightAnchor.target.GetComponent<UIRect>() : null;
        topAnchor.rect = topAnchor.target ? topAnchor.target.GetComponent<UIRect>() : null;
        // This rect's own camera comes from its own layer, whatever the targets are.
        mCam = NGUITools.FindCameraForLayer(cachedGameObject.layer);
        FindCameraFor(leftAnchor);
        FindCameraFor(bottomAnchor);
        FindCameraFor(rightAnchor);
        FindCameraFor(topAnchor);
        // Requests a pass so the next Update re-anchors even in the OnEnable and OnStart modes.
        mUpdateAnchors = true;
    }

    /// <summary>
    /// Recalculate the anchored rectangle.
    /// </summary>

    public void ResetAndUpdateAnchors()
    {
        // Uses the same reset-then-update order as SetAnchor. Use it after changing targets
        // directly on the AnchorPoints, so the cached rects and cameras match them.
        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// Find the camera used to draw the anchor's target.
    /// </summary>

    private void FindCameraFor(AnchorPoint ap)
    {
        // A target with a UIRect is measured through its own sides, so it gets no camera. A plain
        // transform gets the camera for its layer. GetLocalPos returns the current local position
        // whenever targetCam is null.
        if (ap.target == null || ap.rect != null)
        {
            ap.targetCam = null;
        }
        else
        {
            ap.targetCam = NGUITools.FindCameraForLayer(ap.target.gameObject.layer);
        }
    }

    /// <summary>
    /// Notification sent by UIRoot when the parent root has changed.
    /// </summary>
    public virtual void ParentHasChanged()
    {
        // The flag is cleared so the parent getter searches again on its next use. The search here
        // runs at once so its result can be compared with the cached mParent.
        mParentFound = false;
        UIRect p = NGUITools.FindInParents<UIRect>(cachedTransform.parent);
        // Only a real change moves this rect between child lists and forgets the cached root. When
        // the parent is unchanged, membership and root stay as they were.
        if (mParent != p)
        {
            // Unity's bool test skips an old parent that has been destroyed.
            if (mParent) mParent.mChildren.Remove(this);
            mParent = p;
            if (mParent) mParent.mChildren.Add(this);
            mRootSet = false;
        }
    }

    public enum AnchorUpdate
    {
        OnEnable,
        OnUpdate,
        OnStart,
    }

    /// <summary>
    /// Listener that can be used to do additional adjustments.
    /// </summary>
    protected virtual void OnUpdate() { }

    /// <summary>
    /// Called when the anchors have been updated.
    /// </summary>
    protected abstract void OnAnchor();

    public abstract void SetRect(float x, float y, float width, float height);

    /// <summary>
    /// Abstract Start functionality that must be defined.
    /// </summary>

    protected abstract void OnStart();

    public abstract float CalculateFinalAlpha(int frameID);

    public abstract UnityEngine.Vector3[] localCorners { get; }

    public abstract UnityEngine.Vector3[] worldCorners { get; }

    protected virtual void OnEnable()
    {
        // Clearing the stamp lets the next Update run even if a pass already happened this frame.
        mUpdateFrame = -1;

        // In OnEnable mode every enable forces ResetAnchors and an anchor pass on the next Update.
        if (updateAnchors == UIRect.AnchorUpdate.OnEnable)
        {
            mAnchorsCached = false;
            mUpdateAnchors = true;
        }

        // Before Start has run, registration is left to Start.
        if (mStarted)
            FBHFNDHBNGJ();
        // Reset again after FBHFNDHBNGJ, which is virtual, so the stamp is -1 whatever that call
        // did.
        mUpdateFrame = -1;
    }

    /// <summary>
    /// Clears the parent and root flags and registers this rect in its parent's child list. Reading
    /// parent here starts a fresh search, because mParentFound was just cleared.
    /// </summary>
    protected virtual void FBHFNDHBNGJ()
    {
        mChanged = true;
        mRootSet = false;
        mParentFound = false;
        if (parent != null)
            mParent.mChildren.Add(this);
    }

    /// <summary>
    /// Leaves the parent's child list and drops every hierarchy cache, so the next enable or parent
    /// read searches the hierarchy afresh.
    /// </summary>
    protected virtual void OnDisable()
    {
        if (mParent)
            mParent.mChildren.Remove(this);
        mParent = null;
        mRoot = null;
        mRootSet = false;
        mParentFound = false;
    }

    /// <summary>
    /// Caches gameObject and transform up front and marks the rect as not started, so the OnEnable
    /// that follows Awake does not register yet.
    /// </summary>
    protected virtual void Awake()
    {
        mStarted = false;
        mGo = gameObject;
        mTrans = transform;
    }

    /// <summary>
    /// Call this method to initialize anchored rectangle positions in the Start() function.
    /// </summary>

    protected void Start()
    {
        // mStarted is set before FBHFNDHBNGJ so a later OnEnable re-registers. OnStart runs
        // last, once the parent link is in place.
        mStarted = true;
        FBHFNDHBNGJ();
        OnStart();
    }

    /// <summary>
    /// Actual update call where anchors get updated if they have to.
    /// </summary>

    public void Update()
    {
        // The first Update after enabling, or after OnEnable mode cleared the cache, rebuilds the
        // AnchorPoint caches and the camera.
        if (!mAnchorsCached) ResetAnchors();
        int frame = UnityEngine.Time.frameCount;

        // mUpdateFrame is stamped only inside CDJMMCJHAGG. Once a pass has run this frame, this
        // guard stops further calls, including calls from rects anchored to this one. When no pass
        // runs, OnUpdate runs on every call.
        if (mUpdateFrame != frame)
        {
            // OnUpdate mode runs a pass every frame whether or not anything moved. The OnEnable
            // and OnStart modes run one only when ResetAnchors or UpdateAnchors has raised
            // mUpdateAnchors.
            if (updateAnchors == AnchorUpdate.OnUpdate || mUpdateAnchors)
                CDJMMCJHAGG(frame);
            // Runs after the pass, so overrides see the rect already re-anchored for this frame.
            OnUpdate();
        }
    }

    /// <summary>
    /// Tells the parent getter whether mParent already holds a search result, so a null parent is
    /// not searched for on every read.
    /// </summary>
    [NonSerialized]
    protected bool mParentFound = false;

    /// <summary>
    /// Update the anchor rectangle.
    /// </summary>

    protected void CDJMMCJHAGG(int frame)
    {
        // Stamping the frame before touching targets stops mutual anchoring from recursing. If A
        // anchors to B and B to A, A stamps itself and calls B.Update, and B's pass then sees A
        // already stamped and skips it.
        mUpdateFrame = frame;
        // Clears the pending request here, so the OnEnable and OnStart modes do not repeat the
        // pass on the next frame.
        mUpdateAnchors = false;
        bool left = false, bottom = false, right = false, top = false;

        if (leftAnchor.target)
        {
            left = true;
            // Update the target rect first so its sides are current for this frame when
            // OnAnchor reads them. The frame check keeps each target to one anchor pass per
            // frame, however many rects anchor to it.
            if (leftAnchor.rect != null && leftAnchor.rect.mUpdateFrame != frame)
                leftAnchor.rect.Update();
        }

        if (bottomAnchor.target)
        {
            bottom = true;
            if (bottomAnchor.rect != null && bottomAnchor.rect.mUpdateFrame != frame)
                bottomAnchor.rect.Update();
        }

        if (rightAnchor.target)
        {
            right = true;
            if (rightAnchor.rect != null && rightAnchor.rect.mUpdateFrame != frame)
                rightAnchor.rect.Update();
        }

        if (topAnchor.target)
        {
            top = true;
            if (topAnchor.rect != null && topAnchor.rect.mUpdateFrame != frame)
                topAnchor.rect.Update();
        }

        // OnAnchor runs only if at least one side has a target. The flags record presence only.
        if (left || bottom || right || top)
            OnAnchor();
    }

    /// <summary>
    /// Recalculate the anchored rectangle's bounds.
    /// </summary>

    public void UpdateAnchors()
    {
        // Should we update from anchors?
        if (isAnchored)
        {
            // Clearing the frame stamp forces a pass even if one already ran this frame. Nothing
            // happens without a target or when canBeAnchored is false.
            mUpdateFrame = -1;
            mUpdateAnchors = true;
            CDJMMCJHAGG(UnityEngine.Time.frameCount);
        }
    }

	/// <summary>
	/// Serializable lets Unity save target, relative and absolute with the owning rect. rect and
	/// targetCam are NonSerialized caches that ResetAnchors rebuilds, so after target changes the
	/// owner must call ResetAnchors before any anchor math uses them.
	/// </summary>
	[Serializable]
    public class AnchorPoint
    {
        /// <summary>
        /// Target used to calculate the anchor.
        /// </summary>

        public Transform target;

        /// <summary>
        /// Relative weight for the anchor.
        /// </summary>

        public float relative = 0f;

        /// <summary>
        /// Absolute pixel offset for the anchor.
        /// </summary>

        public int absolute = 0;

        /// <summary>
        /// Cached UIRect variable.
        /// </summary>

        [NonSerialized]
        public UIRect rect;

        /// <summary>
        /// Cached camera variable.
        /// </summary>

        [NonSerialized]
        public Camera targetCam;

        /// <summary>
        /// Set the anchor to the side closest to zero offset.
        /// </summary>

        public void FHJPFPDLDOH(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            // A pair wins only if its magnitude is strictly smaller than both others, so any tie
            // for smallest goes to the third pair. For offsets 3, -3 and 10, neither of the first
            // two wins, and the third is kept although it is farthest.
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // The chosen pair goes to FADOMPBHMIA, which rounds the offset half up. For example,
            // relatives 0, 0.5 and 1 with offsets -12, 40 and 90 keep the first pair: relative 0,
            // absolute -12.
            if (a < b && a < c) FADOMPBHMIA(rel0, abs0);
            else if (b < a && b < c) FADOMPBHMIA(rel1, abs1);
            else FADOMPBHMIA(rel2, abs2);
        }

        /// <summary>
        /// Stores rel, then floors abs plus a fixed constant into the integer offset. target, rect
        /// and targetCam are left unchanged.
        /// </summary>
        public void BHGAEJDEMLE(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 835f);
        }

        public void GLJIPMNBJBJ(float abs0, float abs1, float abs2)
        {
            // Runs OHAGIMCDHDP with three fixed relative values, so only the offsets come from the
            // caller.
            OHAGIMCDHDP(166f, 368f, 971f, abs0, abs1, abs2);
        }

        public void GGJMLJCODHJ(UnityEngine.Transform t, float rel, float abs)
        {
            // Replaces the target without refreshing rect or targetCam. Until the owning UIRect
            // calls ResetAnchors, side and position lookups still use the previous target's
            // caches.
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 989f);
        }

        public void FIIEKBGJCGG(float abs0, float abs1, float abs2)
        {
            LLOBILNAHON(1037f, 1048f, 212f, abs0, abs1, abs2);
        }

        /// <summary>
        /// Returns the target UIRect's sides, or a target camera's sides through
        /// NGUITools.GetSides. It returns null when there is no target, or when the target is a
        /// plain transform with neither.
        /// </summary>
        public UnityEngine.Vector3[] AAJPFCNMFEK(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void OHAGIMCDHDP(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // Same smallest-magnitude choice with ties going to the third pair, but each pair is
            // stored through a different setter with its own fixed constant.
            if (a < b && a < c) PMANMKGHGIO(rel0, abs0);
            else if (b < a && b < c) DBNCFIFMEHL(rel1, abs1);
            else EGIBMPKNKHH(rel2, abs2);
        }

        /// <summary>
        /// Same lookup as AAJPFCNMFEK. Callers must handle the null returned for a missing target
        /// or a plain transform.
        /// </summary>
        public UnityEngine.Vector3[] AEKGAOLMMHH(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// Same three-way side lookup. The UIRect path may return the shared mSides array of a
        /// camera-less rect, which must be read before the next such call.
        /// </summary>
        public UnityEngine.Vector3[] GDOEMBKGAKA(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// The setter that OHAGIMCDHDP, ADGBKLPCLHE, GBBNHPEOIEO, LLOBILNAHON and IFOIJJDHAFA use
        /// for one of their pairs.
        /// </summary>
        public void PMANMKGHGIO(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1558f);
        }

        public void ADGBKLPCLHE(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // As in the other choosers, a pair wins only with a strictly smaller magnitude than
            // both others. Equal magnitudes fall to PHCGBMCCFJB with the third pair.
            if (a < b && a < c) JGKOJNJGPEF(rel0, abs0);
            else if (b < a && b < c) PMANMKGHGIO(rel1, abs1);
            else PHCGBMCCFJB(rel2, abs2);
        }

        /// <summary>
        /// Works back to the offset that keeps the rect at localPos. With a UIRect target, d is a
        /// point between two of its sides chosen by relative, and absolute becomes floor(localPos -
        /// d + a fixed constant). Mathf.Lerp clamps relative to 0..1.
        /// </summary>
        public void KNAPBJJDCAO(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[4].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 61f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                // A plain-transform target uses its position, converted into parent space when
                // parent is given. This branch reads target directly, so target must be set
                // whenever rect is null.
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 1038f);
            }
        }

        /// <summary>
        /// Horizontal form of the same back-computation, using x of the sides and of the target
        /// position.
        /// </summary>
        public void KFOAEGDCOBF(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[7].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1879f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 836f);
            }
        }

        /// <summary>
        /// Overwrites relative and the offset but keeps the target.
        /// </summary>
        public void ADIMMPIKMJD(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1864f);
        }

        /// <summary>
        /// Vertical back-computation as in KNAPBJJDCAO. It differs only in which sides feed the
        /// Lerp and in the constants added before flooring.
        /// </summary>
        public void NLJFMCKBAAD(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[2].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 835f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 1069f);
            }
        }

        /// <summary>
        /// Target setter like GGJMLJCODHJ. rect and targetCam stay cached for whatever target was
        /// there before.
        /// </summary>
        public void MKGCBLMMBHM(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 310f);
        }

        /// <summary>
        /// Null means there is nothing to measure, so callers must branch on it before indexing the
        /// result.
        /// </summary>
        public UnityEngine.Vector3[] MJOCIBEAAMP(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// FloorToInt rounds down after the addition, so a fractional abs such as -0.2 ends one
        /// whole unit lower than abs 0 would.
        /// </summary>
        public void FCKPNJGGOGN(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 170f);
        }

        public void CFMEADGGFNN(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 117f);
            }
            else
            {
                // Without a UIRect target, the offset is measured from the target's y position in
                // parent space.
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 164f);
            }
        }

        /// <summary>
        /// Same vertical back-computation pattern. FloorToInt makes the stored offset an integer
        /// and drops any fraction of localPos.
        /// </summary>
        public void FJJJCJJAEDI(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1598f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 231f);
            }
        }

        /// <summary>
        /// Horizontal back-computation. Passing a null parent keeps everything in world space, so
        /// localPos must then be a world x for the difference to mean anything.
        /// </summary>
        public void NDEDDBOKEID(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[3].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1022f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1421f);
            }
        }

        /// <summary>
        /// Leaves target null and relative and absolute at 0. The left and bottom anchors use this
        /// form.
        /// </summary>
        public AnchorPoint()
        {
        }

        /// <summary>
        /// The setter that OHAGIMCDHDP, ABDONENHGNO and IFOIJJDHAFA use for their middle pair.
        /// </summary>
        public void DBNCFIFMEHL(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 239f);
        }

        /// <summary>
        /// rect is checked before the camera, so a target that carries both a UIRect and a Camera
        /// reports the UIRect's sides.
        /// </summary>
        public UnityEngine.Vector3[] HJGPFELCLED(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// Sets all three fields and rounds abs half up, so 7.5 becomes 8 and -7.5 becomes -7. rect
        /// and targetCam keep their previous values until ResetAnchors runs.
        /// </summary>
        public void FADOMPBHMIA(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 0.5f);
        }

        public UnityEngine.Vector3[] CKEJFHJOGBC(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// Passes fixed relatives to the six-argument FHJPFPDLDOH, so the winning pair is stored by
        /// FADOMPBHMIA with round-half-up.
        /// </summary>
        public void NFOBKCICBCK(float abs0, float abs1, float abs2)
        {
            FHJPFPDLDOH(1839f, 1056f, 1365f, abs0, abs1, abs2);
        }

        /// <summary>
        /// Fixed-relative wrapper around PHODINNDMNI. Only the three offsets come from the caller.
        /// </summary>
        public void FLGDKOOAEPI(float abs0, float abs1, float abs2)
        {
            PHODINNDMNI(1476f, 923f, 939f, abs0, abs1, abs2);
        }

        /// <summary>
        /// Fixed-relative wrapper around KBGEKEIAGAA. The three offsets still decide which pair
        /// wins.
        /// </summary>
        public void IFNLFPBCLOE(float abs0, float abs1, float abs2)
        {
            KBGEKEIAGAA(1116f, 884f, 79f, abs0, abs1, abs2);
        }

        public UnityEngine.Vector3[] OIBIGCMFDIF(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// Another KBGEKEIAGAA wrapper, with a different fixed set of relatives.
        /// </summary>
        public void OJLJIMEHIJF(float abs0, float abs1, float abs2)
        {
            KBGEKEIAGAA(106f, 1778f, 842f, abs0, abs1, abs2);
        }

        /// <summary>
        /// With a UIRect target, d lies between the x of sides 0 and 2. For example, -50 and 50 at
        /// relative 0.25 give -25, so localPos 10 stores 35 plus the added constant, floored.
        /// </summary>
        public void JNBNBAODIMI(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[2].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 294f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1594f);
            }
        }

        public void LCBFMDOAPPC(float abs0, float abs1, float abs2)
        {
            ABDONENHGNO(311f, 316f, 1357f, abs0, abs1, abs2);
        }

        /// <summary>
        /// Rel-and-offset setter used by ADGBKLPCLHE, HCNIOBNLLDI and IFOIJJDHAFA.
        /// </summary>
        public void JGKOJNJGPEF(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 652f);
        }

        public void CMLLELPOPFA(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].y, a[0].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1764f);
            }
            else
            {
                // Plain-transform path: the target's world position is brought into parent space
                // before its y is subtracted.
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 781f);
            }
        }

        public void GJLBAALFOKP(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1379f);
        }

        /// <summary>
        /// Setter that takes the third pair in ADGBKLPCLHE and HCNIOBNLLDI and the first pair in
        /// LLOBILNAHON.
        /// </summary>
        public void PHCGBMCCFJB(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 960f);
        }

        public UnityEngine.Vector3[] KIBPKGEAOKD(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void KLOONJKKGLN(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[7].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1140f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1553f);
            }
        }

        public void FKANKHAKNDC(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1331f);
        }

        public UnityEngine.Vector3[] OHHCOHJCLIF(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void PCIJHMLLMOB(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1415f);
        }

        public void GBBNHPEOIEO(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // Routes the first two pairs to EPDCBOKIPLI and the third to PMANMKGHGIO. As
            // elsewhere, equal magnitudes pick the third.
            if (a < b && a < c) EPDCBOKIPLI(rel0, abs0);
            else if (b < a && b < c) EPDCBOKIPLI(rel1, abs1);
            else PMANMKGHGIO(rel2, abs2);
        }

        public void PGEKHNLFIAK(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[5].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1766f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1068f);
            }
        }

        /// <summary>
        /// Setter for the first pair in ABDONENHGNO and GLPBCHMJFJP.
        /// </summary>
        public void BDKICDIAJNE(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 427f);
        }

        public UnityEngine.Vector3[] HIIJNMBGHLE(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void GHFNDOIGACN(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[4].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 174f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 1289f);
            }
        }

        /// <summary>
        /// Horizontal back-computation over sides 0 and 2 of the target UIRect. It matches
        /// FCCIMCJFNKE except for the constants added before flooring.
        /// </summary>
        public void AJDMNCFAIFC(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[2].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1295f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 227f);
            }
        }

        /// <summary>
        /// Fixed-relative wrapper around HCNIOBNLLDI.
        /// </summary>
        public void LKBLFCHOHOI(float abs0, float abs1, float abs2)
        {
            HCNIOBNLLDI(811f, 313f, 280f, abs0, abs1, abs2);
        }

        public void BAGLGOPCIPK(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[3].y, a[1].y, relative);
                // Vertical counterpart of FCCIMCJFNKE that rounds half up. d lies between the y of
                // sides 3 and 1 by relative; for example, -20 and 20 at 0.75 give 10, so localPos
                // 40.6 stores floor(31.1) = 31.
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 0.5f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 0.5f);
            }
        }

        /// <summary>
        /// Convenience function that retrieves the sides of the UI.
        /// </summary>

        public UnityEngine.Vector3[] DAGOJPCLNLB(UnityEngine.Transform relativeTo)
        {
            // Returns null for a missing target, or for a plain transform that has neither a
            // cached UIRect nor a Camera, so callers must check before indexing.
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void FEJGOLCOBCK(float abs0, float abs1, float abs2)
        {
            ADGBKLPCLHE(1982f, 351f, 1429f, abs0, abs1, abs2);
        }

        public void PKPDJDHCFKE(float abs0, float abs1, float abs2)
        {
            ABDONENHGNO(1477f, 317f, 1618f, abs0, abs1, abs2);
        }

        public void FHMDDIODFIK(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1650f);
        }

        public void OEGJGOGNPIG(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].x, a[2].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1280f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1571f);
            }
        }

        public void NPCCDLAKEBL(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].x, a[5].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1890f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1368f);
            }
        }

        /// <summary>
        /// Sets only relative. The right and top anchors use it with 1.
        /// </summary>
        public AnchorPoint(float rel)
        {
            relative = rel;
        }

        public void OOHLMJHGHGI(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[7].y, a[0].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 805f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 506f);
            }
        }

        public void NIFNMIOFGDP(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // Sends the three pairs to three different setters. The pair with the strictly
            // smallest magnitude wins; otherwise BHGAEJDEMLE gets the third pair.
            if (a < b && a < c) HDDMCNHJGHC(rel0, abs0);
            else if (b < a && b < c) AGJGPMPGMMC(rel1, abs1);
            else BHGAEJDEMLE(rel2, abs2);
        }

        public void BGHOEHGBJFP(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1773f);
        }

        public void JCNIIBBKCDJ(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].x, a[1].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 788f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 651f);
            }
        }

        public void KBGEKEIAGAA(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // Chooser routing its pairs to EPDCBOKIPLI, IMBDEAIEEAK and GGMPKOLNELM, with ties
            // going to the third.
            if (a < b && a < c) EPDCBOKIPLI(rel0, abs0);
            else if (b < a && b < c) IMBDEAIEEAK(rel1, abs1);
            else GGMPKOLNELM(rel2, abs2);
        }

        public void MKLINFMPOIH(float abs0, float abs1, float abs2)
        {
            FHJPFPDLDOH(744f, 1315f, 54f, abs0, abs1, abs2);
        }

        /// <summary>
        /// Set the anchor to the left, center or right side, whichever is closest.
        /// </summary>

        public void FHJPFPDLDOH(float abs0, float abs1, float abs2)
        {
            // Candidate relatives 0, 0.5 and 1 pair with the caller's three offsets, so the side
            // attaches to whichever of the three target points is nearest. For example, offsets
            // 30, -4 and -60 keep relative 0.5 with absolute -4.
            FHJPFPDLDOH(0f, 0.5f, 1f, abs0, abs1, abs2);
        }

        public void GOFIHAOLIKI(float abs0, float abs1, float abs2)
        {
            IFOIJJDHAFA(467f, 117f, 1244f, abs0, abs1, abs2);
        }

        public UnityEngine.Vector3[] EKOINPIMAFE(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void LLOBILNAHON(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            if (a < b && a < c) PHCGBMCCFJB(rel0, abs0);
            else if (b < a && b < c) ADIMMPIKMJD(rel1, abs1);
            else PMANMKGHGIO(rel2, abs2);
        }

        public void NPKDDPLJNBM(float abs0, float abs1, float abs2)
        {
            CGCNDDNDOEB(1157f, 84f, 479f, abs0, abs1, abs2);
        }

        public void FCCIMCJFNKE(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[2].x, relative);
                // Finds the offset that reproduces localPos from the current relative. d lies
                // between the x of sides 0 and 2; for example, -50 and 50 at relative 0.5 give 0,
                // so localPos 12.4 stores floor(12.9) = 12.
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 0.5f);
            }
            else
            {
                // A target without a cached UIRect is measured by its position alone, so target
                // must be set here.
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 0.5f);
            }
        }

        public UnityEngine.Vector3[] KKLHCBEFOHM(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void AGNMJGEAKCB(float abs0, float abs1, float abs2)
        {
            FHJPFPDLDOH(903f, 286f, 922f, abs0, abs1, abs2);
        }

        public void NEDKBBGOJGH(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[3].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 433f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1300f);
            }
        }

        public void PCKONPFOLMG(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1310f);
        }

        public void NDMPBNGKHMI(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].y, a[0].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 954f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 1596f);
            }
        }

        public void DMKMHGMNMBA(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 760f);
        }

        public void PILMDJFMLGN(float abs0, float abs1, float abs2)
        {
            ADGBKLPCLHE(726f, 1159f, 657f, abs0, abs1, abs2);
        }

        public UnityEngine.Vector3[] JJAFFCNBACE(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void HHFHOGIKODP(float abs0, float abs1, float abs2)
        {
            GBBNHPEOIEO(122f, 688f, 1132f, abs0, abs1, abs2);
        }

        public void ABDONENHGNO(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // Chooser whose three pairs go to BDKICDIAJNE, DBNCFIFMEHL and EPDCBOKIPLI, with ties
            // going to the third.
            if (a < b && a < c) BDKICDIAJNE(rel0, abs0);
            else if (b < a && b < c) DBNCFIFMEHL(rel1, abs1);
            else EPDCBOKIPLI(rel2, abs2);
        }

        public void HONGIEBOOGL(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1488f);
        }

        public void IGFDKOODIPL(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1566f);
        }

        public void ELBHOLEEGLL(float abs0, float abs1, float abs2)
        {
            KBGEKEIAGAA(863f, 1036f, 488f, abs0, abs1, abs2);
        }

        public void DJFEFDJCGGK(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[4].y, a[0].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 764f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 444f);
            }
        }

        /// <summary>
        /// Setter for the middle pair of KBGEKEIAGAA and the first pair of CGCNDDNDOEB.
        /// </summary>
        public void IMBDEAIEEAK(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 853f);
        }

        public void FCBPOPOIJMO(float abs0, float abs1, float abs2)
        {
            HCNIOBNLLDI(1715f, 1342f, 1929f, abs0, abs1, abs2);
        }

        public void NKDGGBMJIEG(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[8].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 298f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 472f);
            }
        }

        public void PHODINNDMNI(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            if (a < b && a < c) FCKPNJGGOGN(rel0, abs0);
            else if (b < a && b < c) BHGAEJDEMLE(rel1, abs1);
            else EGIBMPKNKHH(rel2, abs2);
        }

        public void FMBNCJHGCAP(float abs0, float abs1, float abs2)
        {
            GLPBCHMJFJP(308f, 469f, 1227f, abs0, abs1, abs2);
        }

        public void KMAJLJGHHLL(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[8].y, a[0].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 781f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 115f);
            }
        }

        public void NMPJINJOIEB(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1215f);
        }

        /// <summary>
        /// Two-argument form of FADOMPBHMIA. It keeps the target and rounds abs half up, so 2.49
        /// stores 2 and 2.5 stores 3. The six-argument FHJPFPDLDOH uses it for every pair.
        /// </summary>
        public void FADOMPBHMIA(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 0.5f);
        }

        public void ADNKAIJPMGJ(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                // Vertical back-computation between the y of sides 0 and 1. A relative above 1 or
                // below 0 is clamped by Mathf.Lerp.
                float d = UnityEngine.Mathf.Lerp(a[0].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1459f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 1799f);
            }
        }

        public void GHAPEIJOKOD(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].x, a[7].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 578f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 687f);
            }
        }

        /// <summary>
        /// Third-pair setter in OHAGIMCDHDP, PHODINNDMNI and CGCNDDNDOEB.
        /// </summary>
        public void EGIBMPKNKHH(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 568f);
        }

        public UnityEngine.Vector3[] JHNFNOCKIFD(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// Setter used by GBBNHPEOIEO, KBGEKEIAGAA, ABDONENHGNO and GLPBCHMJFJP.
        /// </summary>
        public void EPDCBOKIPLI(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1200f);
        }

        public void FBEHJMJKOPK(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[8].y, a[0].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 241f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 1965f);
            }
        }

        public void HNOOOPDIOEC(float abs0, float abs1, float abs2)
        {
            ADGBKLPCLHE(701f, 424f, 1698f, abs0, abs1, abs2);
        }

        public void GLPBCHMJFJP(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            if (a < b && a < c) BDKICDIAJNE(rel0, abs0);
            else if (b < a && b < c) AGJGPMPGMMC(rel1, abs1);
            else EPDCBOKIPLI(rel2, abs2);
        }

        public void KADGBMBFKBK(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[5].y, a[0].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 614f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 990f);
            }
        }

        public void OBFIDDIPOCM(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 709f);
        }

        public UnityEngine.Vector3[] EDFGCIBLLFH(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        public void HCNIOBNLLDI(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            // Both of the first two pairs go to JGKOJNJGPEF, so between them only the stored
            // relative and offset differ.
            if (a < b && a < c) JGKOJNJGPEF(rel0, abs0);
            else if (b < a && b < c) JGKOJNJGPEF(rel1, abs1);
            else PHCGBMCCFJB(rel2, abs2);
        }

        public void FLNNFHHOCMF(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1674f);
        }

        /// <summary>
        /// Third-pair setter in KBGEKEIAGAA.
        /// </summary>
        public void GGMPKOLNELM(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1851f);
        }

        public UnityEngine.Vector3[] GDEMIDEFDBB(UnityEngine.Transform relativeTo)
        {
            if (target != null)
            {
                if (rect != null) return rect.GetSides(relativeTo);
                if (target.GetComponent<Camera>() != null)
                {
                    return NGUITools.GetSides(target.GetComponent<Camera>(), relativeTo);
                }
            }
            return null;
        }

        /// <summary>
        /// Middle-pair setter in NIFNMIOFGDP and GLPBCHMJFJP.
        /// </summary>
        public void AGJGPMPGMMC(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 892f);
        }

        public void CGCNDDNDOEB(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            if (a < b && a < c) IMBDEAIEEAK(rel0, abs0);
            else if (b < a && b < c) ADIMMPIKMJD(rel1, abs1);
            else EGIBMPKNKHH(rel2, abs2);
        }

        public void JLILHOPGDEH(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                // The Lerp runs from side 1 back to side 0, so relative 0 measures from side 1 and
                // relative 1 from side 0.
                float d = UnityEngine.Mathf.Lerp(a[1].x, a[0].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 1771f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1736f);
            }
        }

        public void NBHIMFICDJB(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 899f);
        }

        /// <summary>
        /// First-pair setter in NIFNMIOFGDP.
        /// </summary>
        public void HDDMCNHJGHC(float rel, float abs)
        {
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 210f);
        }

        public void KODKNKFJBKD(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[1].x, a[6].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 984f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1521f);
            }
        }

        public void IFOIJJDHAFA(float rel0, float rel1, float rel2, float abs0, float abs1, float abs2)
        {
            float a = UnityEngine.Mathf.Abs(abs0);
            float b = UnityEngine.Mathf.Abs(abs1);
            float c = UnityEngine.Mathf.Abs(abs2);

            if (a < b && a < c) JGKOJNJGPEF(rel0, abs0);
            else if (b < a && b < c) DBNCFIFMEHL(rel1, abs1);
            else PMANMKGHGIO(rel2, abs2);
        }

        public void FGONJCENKGG(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[7].y, a[1].y, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 173f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.y + 284f);
            }
        }

        public void MOIEDNCGGLE(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1005f);
        }

        /// <summary>
        /// Fixed-relative wrapper around NIFNMIOFGDP.
        /// </summary>
        public void IBBCIJGKOHP(float abs0, float abs1, float abs2)
        {
            NIFNMIOFGDP(1802f, 1354f, 595f, abs0, abs1, abs2);
        }

        public void GMANFFELEAG(UnityEngine.Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = UnityEngine.Mathf.FloorToInt(abs + 1690f);
        }

        public void FIKOMBALDLK(UnityEngine.Transform parent, float localPos)
        {
            if (rect != null)
            {
                UnityEngine.Vector3[] a = rect.GetSides(parent);
                float d = UnityEngine.Mathf.Lerp(a[0].x, a[6].x, relative);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - d + 631f);
            }
            else
            {
                UnityEngine.Vector3 vp = target.position;
                if (parent != null) vp = parent.InverseTransformPoint(vp);
                absolute = UnityEngine.Mathf.FloorToInt(localPos - vp.x + 1148f);
            }
        }

        /// <summary>
        /// Wrapper around HCNIOBNLLDI that passes one fixed set of relatives.
        /// </summary>
        public void NIDKGODDEEN(float abs0, float abs1, float abs2)
        {
            HCNIOBNLLDI(1769f, 1137f, 1154f, abs0, abs1, abs2);
        }

        public void IHKMHANGBOL(float abs0, float abs1, float abs2)
        {
            // Same as NIDKGODDEEN with another fixed set of relatives. The caller's offsets alone
            // decide which pair is kept.
            HCNIOBNLLDI(1540f, 1377f, 450f, abs0, abs1, abs2);
        }
    }
}
