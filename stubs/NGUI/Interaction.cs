// Stand-in for the NGUI UI library (not a rebuild): input events (UICamera), buttons, sliders, toggles, text input, tables, lists.
using System.Collections.Generic;
using UnityEngine;

// On a camera: raycasts the mouse each frame and sends OnHover, OnPress, OnSelect, OnDragStart, OnDrag, OnDragEnd and
// OnClick to the GameObject under it. Notify sends any such message to a GameObject directly.
public class UICamera : MonoBehaviour
{
    /// <summary>
    /// Turns left-mouse input under one camera into NGUI-style messages, and builds buttons,
    /// sliders, toggles, text fields and layout helpers on those messages and EventDelegate lists,
    /// setting each class's static current while its callbacks run.
    /// </summary>
    public class MouseOrTouch
    {
        public Vector2 pos, delta, totalDelta;
        public GameObject current, pressed, dragged;
        public bool dragStarted;
    }

    public delegate void OnScreenResize();

    public static OnScreenResize onScreenResize;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;
    public static GameObject hoveredObject;
    static GameObject mSelected;
    static readonly MouseOrTouch mMouse = new MouseOrTouch();

    public LayerMask eventReceiverMask = -1;
    Camera mCam;
    int mWidth, mHeight;

    public static GameObject selectedObject
    {
        get => mSelected;
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            if (old != null) Notify(old, "OnSelect", false);
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    public static bool IsHighlighted(GameObject go) => go != null && hoveredObject == go;

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (NGUITools.GetActive(go)) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    void Awake() { mCam = GetComponent<Camera>(); }

    void Update()
    {
        if (Screen.width != mWidth || Screen.height != mHeight)
        {
            bool first = mWidth == 0 && mHeight == 0;
            mWidth = Screen.width;
            mHeight = Screen.height;
            if (!first && onScreenResize != null) onScreenResize();
        }
        if (mCam == null) return;

        MouseOrTouch t = mMouse;
        Vector2 pos = Input.mousePosition;
        t.delta = pos - t.pos;
        t.pos = pos;
        currentTouch = t;
        currentTouchID = -1;

        RaycastHit hit;
        // Only a 3D physics raycast from the mouse position finds a receiver, and touches, other
        // mouse buttons and keys send nothing here, whereas NGUI's UICamera also handles touch and
        // keyboard input.
        GameObject over = Physics.Raycast(mCam.ScreenPointToRay(pos), out hit, mCam.farClipPlane, eventReceiverMask & mCam.cullingMask)
            ? hit.collider.gameObject : null;
        t.current = over;
        if (over != hoveredObject && t.pressed == null)
        {
            if (hoveredObject != null) Notify(hoveredObject, "OnHover", false);
            hoveredObject = over;
            if (over != null) Notify(over, "OnHover", true);
        }

        if (Input.GetMouseButtonDown(0))
        {
            t.pressed = t.dragged = over;
            t.totalDelta = Vector2.zero;
            t.dragStarted = false;
            if (over != null) Notify(over, "OnPress", true);
            selectedObject = over;
        }
        else if (t.pressed != null && Input.GetMouseButton(0) && t.delta != Vector2.zero)
        {
            t.totalDelta += t.delta;
            // A drag starts on the first frame the mouse moves while pressed, whereas NGUI waits
            // until the movement passes its drag threshold.
            if (!t.dragStarted) { t.dragStarted = true; Notify(t.dragged, "OnDragStart", null); }
            Notify(t.dragged, "OnDrag", t.delta);
        }

        if (Input.GetMouseButtonUp(0) && t.pressed != null)
        {
            GameObject p = t.pressed;
            Notify(p, "OnPress", false);
            if (t.dragStarted) Notify(p, "OnDragEnd", null);
            if (p == over && t.totalDelta.magnitude < 5f) Notify(p, "OnClick", null);
            t.pressed = t.dragged = null;
        }
        currentTouch = null;
        currentTouchID = -100;
    }
}

/// <summary>
/// No colour changes for hover, press or disabled states happen in this stub, unlike NGUI's
/// UIButton, which tweens them.
/// </summary>
public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public bool dragHighlight;

    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        EventDelegate.Execute(onClick);
        current = null;
    }
}

// Scales the target while hovered or pressed and puts it back after.
public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

    Vector3 mScale;
    bool mStarted;

    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    void OnDisable() { if (mStarted && tweenTarget != null) tweenTarget.localScale = mScale; }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Start();
        // The scale jumps straight to its new size here, where NGUI tweens it over a short
        // duration.
        tweenTarget.localScale = isPressed ? Vector3.Scale(mScale, pressed) : UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale;
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        Start();
        tweenTarget.localScale = isOver ? Vector3.Scale(mScale, hover) : mScale;
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] protected float mValue = 1f;

    // 0..1; a change runs onChange with current set to this bar.
    public float value
    {
        get => mValue;
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            // Only the stored number changes here, whereas NGUI's bar also redraws its foreground
            // and thumb to match.
            mValue = v;
            if (current != null) return;
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    public float fillAmount { get => value; set => this.value = value; }
}

public class UISlider : UIProgressBar
{
    public float sliderValue { get => value; set => this.value = value; }
}

// A check box; toggles in the same non-zero group act as radio buttons.
public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    static readonly List<UIToggle> mList = new List<UIToggle>();

    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mIsActive, mSet;

    public bool value
    {
        get => mSet ? mIsActive : startsActive;
        set
        {
            bool was = this.value;
            mSet = true;
            mIsActive = value;
            if (was == value) return;
            if (value && group != 0)
                foreach (UIToggle t in mList.ToArray()) if (t != this && t.group == group) t.value = false;
            UIToggle before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }

    void OnEnable() { mList.Add(this); }
    void OnDisable() { mList.Remove(this); }
    void OnClick() { if (enabled && (group == 0 || !value)) value = !value; }
}

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string mValue = "";

    public string value { get => mValue; set => Set(value, true); }
    public string text { get => value; set => this.value = value; }

    public bool isSelected
    {
        get => UICamera.selectedObject == gameObject;
        set { if (value) UICamera.selectedObject = gameObject; else if (isSelected) UICamera.selectedObject = null; }
    }

    public void Set(string value, bool notify)
    {
        value ??= "";
        if (mValue == value) return;
        mValue = value;
        if (label != null) label.text = value;
        if (!notify) return;
        current = this;
        EventDelegate.Execute(onChange);
        current = null;
    }

    public void Submit()
    {
        if (current != null) return;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = null;
    }

    /// <summary>
    /// Typed characters never reach value in this stub, so only code sets it and Enter submits
    /// while the field is selected, unlike NGUI's UIInput, which edits the text from the keyboard.
    /// </summary>
    void Update()
    {
        if (isSelected && (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) Submit();
    }
}

public class UIScrollView : MonoBehaviour
{
    // NGUI moves the scroll bars to match the content here; the stand-in has no scroll bars to move.
    public void UpdatePosition() { }
}

// Lays its active children out left to right in rows of `columns` (0: one row), top row first.
public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    void LateUpdate() { if (mReposition) Reposition(); }

    public void Reposition()
    {
        mReposition = false;
        float x = 0f, y = 0f, rowHeight = 0f;
        int col = 0;
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child);
            child.localPosition = new Vector3(x + padding.x - b.min.x, y - padding.y - b.max.y, child.localPosition.z);
            x += b.size.x + padding.x * 2f;
            rowHeight = Mathf.Max(rowHeight, b.size.y + padding.y * 2f);
            if (columns > 0 && ++col >= columns) { col = 0; x = 0f; y -= rowHeight; rowHeight = 0f; }
        }
    }
}

// Keeps the last paragraphHistory lines and shows them in textLabel.
public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public int paragraphHistory = 100;
    readonly List<string> mParagraphs = new List<string>();

    public void Add(string text)
    {
        mParagraphs.Add(text);
        while (mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
        if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
    }
}

// A camera moved by dragging (and the scroll wheel) over the UI.
public class UIDraggableCamera : MonoBehaviour
{
    public Vector2 scale = Vector2.one;
    public float scrollWheelFactor;

    public void Drag(Vector2 delta) { transform.localPosition += new Vector3(-delta.x * scale.x, -delta.y * scale.y, 0f); }

    public void Scroll(float delta) { if (enabled && scrollWheelFactor != 0f) Drag(new Vector2(0f, delta * scrollWheelFactor)); }
}
