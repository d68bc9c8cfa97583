using UnityEngine;

/// <summary>
/// Resize the widget in order for its size to match the target. Doesn't work on a widget that has anchors set.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Stretch")]
public class UIStretch : MonoBehaviour
{
	public enum Style
	{
		None,		/// No stretching.
		Horizontal,	/// Stretch the width, keep the same height.
		Vertical,	/// Stretch the height, keep the same width.
		Both,		/// Stretch both horizontally and vertically.
		BasedOnHeight,	/// Keep height, stretch the width to always match the ratio
		FillKeepingRatio,//!< Fill keeping the ratio.
		FitInternalKeepingRatio, //!< Fit internal keeping the ratio.
	}

	/// <summary>
	/// Camera used to determine the anchor bounds. The object's parent is used if this value is left at 'None'.
	/// </summary>

	public Camera uiCamera;

	/// <summary>
	/// Container used as the target for the anchor points.
	/// </summary>
	
	public GameObject container;

	/// <summary>
	/// Resize just once, or every update?
	/// </summary>

	public bool runOnlyOnce = true;
	/// <summary>
	/// Choose whether the widget stretches on its own, or tries to touch all 4 sides of its container.
	/// </summary>

	public Style style = Style.None;

	/// <summary>
	/// Relative size multiplies the rectangle's size by this value. HUD textures work best with 640x480 here, as it matches the default size.
	/// </summary>

	public Vector2 relativeSize = Vector2.one;

	/// <summary>
	/// Initial size is used as a multiplier as well. Most of the time you want to use this value as (1,1).
	/// </summary>

	public Vector2 initialSize = Vector2.one;

	/// <summary>
	/// Border padding is subtracted from the rectangle's size. Useful for UISlicedSprite borders.
	/// </summary>

	public Vector2 borderPadding = Vector2.zero;
    //!< Legacy on components.
    [SerializeField] [HideInInspector] private UIWidget widgetContainer;

	// Cached components.
	Transform mTrans;
	UIWidget mWidget;
	UISprite mSprite;
	UIPanel mPanel;
    UIRoot root;
    Animation anim;

    Rect rect = new Rect();
    bool started;
    /// <summary>
    /// Stop listening to screen resize events.
    /// </summary>
    void OnDestroy()
    {
        UICamera.onScreenResize -= this.OnScreenResized;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // This moves the old serialized field into container once. Clearing it stops the move from
        // repeating.
        if (container == null && widgetContainer != null)
        {
            container = widgetContainer.gameObject;
            widgetContainer = null;
        }

        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }

        root = NGUITools.FindInParents<UIRoot>(gameObject);
        // Sizing runs once before started is set, so resize events act only after this.
        Update();
        started = true;
    }

    /// <summary>
    /// Init this instance.
    /// </summary>
    void Awake()
    {
        anim = GetComponent<Animation>();
        rect = new Rect();

        mTrans = transform;
        mWidget = GetComponent<UIWidget>();
        mSprite = GetComponent<UISprite>();
        mPanel = GetComponent<UIPanel>();
        // Paired with the removal in OnDestroy.
        UICamera.onScreenResize += this.OnScreenResized;
    }

    /// <summary>
    /// Listen resize event.
    /// </summary>
    void OnScreenResized()
    {
        // The component disables itself after one run in play mode, so this is what refreshes it
        // on a resize. When runOnlyOnce is false, Update already runs every frame. The started
        // check skips events that arrive before Start has set the camera and root.
        if (started && runOnlyOnce)
        {
            Update();
        }
    }

    void Update()
    {
        // While an animation plays, nothing is resized, so the size it drives is not overwritten.
        if (anim != null && anim.isPlaying)
        {
            return;
        }
        if (style != Style.None)
        {
            // Figure out the rectangle
            UIWidget wc = (container == null) ? null : container.GetComponent<UIWidget>();
            UIPanel pc = (container == null && wc == null) ? null : container.GetComponent<UIPanel>();
            float adjust = 1f;

            if (wc != null)
            {
                // Set the target rectangle to be the widget
                Bounds b = wc.CalculateBounds(transform.parent);

                rect.x = b.min.x;
                rect.y = b.min.y;
                rect.width = b.size.x;
                rect.height = b.size.y;
            }
            else if (pc != null)
            {
                // Set the target rectangle to be the panel
                UIDrawCall.Clipping clipType = pc.clipping;

                if (clipType == UIDrawCall.Clipping.None)
                {
                    // This is the screen's half-size in UI units. Example: activeHeight 720 and a
                    // 1920x1080 screen give a ratio of 0.333, so the rect runs from -640 to 640
                    // and from -360 to 360.
                    float ratio = (root != null) ? (float)root.activeHeight / Screen.height * 0.5f : 0.5f;
                    rect.xMin = -Screen.width * ratio;
                    rect.yMin = -Screen.height * ratio;
                    rect.xMax = -rect.xMin;
                    rect.yMax = -rect.yMin;
                }
                else
                {
                    Vector4 pos = pc.finalClipRegion;

                    // finalClipRegion holds the center in x,y and the size in z,w. The rect starts
                    // at the center minus half the size.
                    rect.x = pos.x - pos.z * 0.5f;
                    rect.y = pos.y - pos.w * 0.5f;
                    rect.width = pos.z;
                    rect.height = pos.w;
                }
            }
            else if (container != null)
            {
                // Set the container rectangle to be the widget
                Transform trans = transform.parent;
                Bounds b = (trans != null) ? NGUIMath.CalculateRelativeWidgetBounds(trans, container.transform) :
                    NGUIMath.CalculateRelativeWidgetBounds(container.transform);

                rect.x = b.min.x;
                rect.y = b.min.y;
                rect.width = b.size.x;
                rect.height = b.size.y;
            }
            // The container is just a camera
            else if (uiCamera != null)
            {
                rect = uiCamera.pixelRect;
                if (root != null) adjust = root.pixelSizeAdjustment;
            }
            else
            {
                return;
            }

            var width = rect.width;
            var height = rect.height;

            // Only the camera branch changes adjust, turning camera pixels into UI units. The
            // height check keeps the divisor above 1. Example: activeHeight 720 over a 1920x1080
            // camera gives a ratio of 0.667, so the size becomes 1280x720.
            if (adjust != 1f && height > 1f)
            {
                float ratio = (root != null) ? root.activeHeight / height : 1f;
                width *= ratio;
                height *= ratio;
            }

            // Figure out the new width/height
            Vector3 scale = (mWidget != null) ? new Vector3(mWidget.width, mWidget.height) : mTrans.localScale;

            if (style == Style.BasedOnHeight)
            {
                scale.x = relativeSize.x * height;
                scale.y = relativeSize.y * height;
            }
            else if (style == Style.FillKeepingRatio)
            {
                // Fill covers the whole target, so one side may overflow. Example: a 1280x720
                // target and a 1024x1024 initialSize give 1280x1280. Both initialSize components
                // are used as divisors.
                float screenRatio = width / height;
                float textureRatio = initialSize.x / initialSize.y;

                if (textureRatio < screenRatio)
                {
                    float textureResizeRatio = width / initialSize.x;
                    scale.x = width;
                    scale.y = initialSize.y * textureResizeRatio;
                }
                else
                {
                    float textureResizeRatio = height / initialSize.y;
                    scale.x = initialSize.x * textureResizeRatio;
                    scale.y = height;
                }
            }
            else if (style == Style.FitInternalKeepingRatio)
            {
                float screenRatio = width / height;
                float textureRatio = initialSize.x / initialSize.y;

                // The comparison is the reverse of Fill, so the whole image fits inside the
                // target. The same example gives 720x720.
                if (textureRatio > screenRatio)
                {
                    float textureResizeRatio = width / initialSize.x;
                    scale.x = width;
                    scale.y = initialSize.y * textureResizeRatio;
                }
                else
                {
                    float textureResizeRatio = height / initialSize.y;
                    scale.x = initialSize.x * textureResizeRatio;
                    scale.y = height;
                }
            }
            else
            {
                // Horizontal keeps the current height, Vertical keeps the current width, and Both
                // sets both.
                if (style != Style.Vertical) scale.x = relativeSize.x * width;
                if (style != Style.Horizontal) scale.y = relativeSize.y * height;
            }

            if (mSprite != null)
            {
                // For sprites, padding is scaled by the atlas pixel size. For plain widgets and
                // panels it is subtracted as given.
                var depth = mSprite.atlas != null ? mSprite.atlas.pixelSize : 1f;
                scale.x -= borderPadding.x * depth;
                scale.y -= borderPadding.y * depth;

                if (style != Style.Vertical) mSprite.width = Mathf.RoundToInt(scale.x);
                if (style != Style.Horizontal) mSprite.height = Mathf.RoundToInt(scale.y);
                // The size now lives in the sprite's width and height, so the transform scale is
                // reset to one below.
                scale = Vector3.one;
            }
            else if (mWidget != null)
            {
                if (style != Style.Vertical) mWidget.width = Mathf.RoundToInt(scale.x - borderPadding.x);
                if (style != Style.Horizontal) mWidget.height = Mathf.RoundToInt(scale.y - borderPadding.y);
                scale = Vector3.one;
            }
            else if (mPanel != null)
            {
                Vector4 pos = mPanel.clipRange;

                // clipRange z,w are the panel's clip width and height.
                if (style != Style.Vertical) pos.z = scale.x - borderPadding.x;
                if (style != Style.Horizontal) pos.w = scale.y - borderPadding.y;

                mPanel.clipRange = pos;
                scale = Vector3.one;
            }
            else
            {
                if (style != Style.Vertical) scale.x -= borderPadding.x;
                if (style != Style.Horizontal) scale.y -= borderPadding.y;
            }

            // Only works when the object doesn't have an animation on it
            if (mTrans.localScale != scale) mTrans.localScale = scale;
            // In edit mode the component stays enabled, so it keeps following the target while
            // editing.
            if (runOnlyOnce && Application.isPlaying) enabled = false;
        }
    }
}
