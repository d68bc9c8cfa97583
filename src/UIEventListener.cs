/*
 * Lets callers attach callbacks for UI input events to a GameObject, and forwards each incoming
 * event to the matching delegate field with the object itself as the first argument. Callers get
 * the component through Get or one of its three same-behaving static twins, then assign delegates
 * to the public fields. Each private handler checks its delegate for null and, for most events,
 * first runs one of the collider checks, so delivery depends on the collider state when the event
 * arrives. The drag start, drag and drag end handlers skip the collider check entirely.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Internal/Event Listener")]
public class UIEventListener : MonoBehaviour {
  /// <summary>
  /// Every delegate takes the source GameObject first; the second parameter, where present, carries
  /// the payload: a state flag, a drag delta, a scroll amount, a key or another object.
  /// </summary>
  public delegate void DIPBPJLHIEE (GameObject go, bool state);

  public delegate void GHJJJEFFEPC (GameObject go, Vector2 delta);

  public delegate void KBMINAJDGIC (GameObject go, float delta);

  public delegate void ODALFKOMPEB (GameObject go);

  public delegate void PANIMOAMPGM (GameObject go, KeyCode key);

  public delegate void PPCCKNDDACN (GameObject go, GameObject obj);

  /// <summary>
  /// Holds arbitrary data that a caller attaches to this listener.
  /// </summary>
  public object parameter;

  /// <summary>
  /// These callback fields are plain multicast delegates: assigning with = replaces earlier
  /// handlers, += adds one, and each stays null until set.
  /// </summary>
  public ODALFKOMPEB onSubmit;

  public ODALFKOMPEB onClick;

  public ODALFKOMPEB onDoubleClick;

  public DIPBPJLHIEE onHover;

  public DIPBPJLHIEE onPress;

  public DIPBPJLHIEE onSelect;

  public KBMINAJDGIC onScroll;

  public ODALFKOMPEB onDragStart;

  public GHJJJEFFEPC onDrag;

  public ODALFKOMPEB onDragOver;

  public ODALFKOMPEB onDragOut;

  public ODALFKOMPEB onDragEnd;

  public PPCCKNDDACN onDrop;

  public PANIMOAMPGM onKey;

  public DIPBPJLHIEE onTooltip;

  /// <summary>
  /// Returns the listener already on go or adds a new one, so repeated calls on one object yield
  /// the same instance and handlers from several callers accumulate there. A null go throws at
  /// GetComponent.
  /// </summary>
  static public UIEventListener Get (GameObject go) {
    UIEventListener uieventListener = go.GetComponent<UIEventListener>();
    if (uieventListener == null) {
        uieventListener = go.AddComponent<UIEventListener>();
    }
    return uieventListener;
  }

  /// <summary>
  /// Same lookup-or-add behaviour as Get.
  /// </summary>
  static public UIEventListener HHBDIMILINO (GameObject go) {
    UIEventListener uieventListener = go.GetComponent<UIEventListener>();
    if (uieventListener == null) {
        uieventListener = go.AddComponent<UIEventListener>();
    }
    return uieventListener;
  }

  /// <summary>
  /// Same lookup-or-add behaviour as Get.
  /// </summary>
  static public UIEventListener NPLONMKHMLD (GameObject go) {
    UIEventListener uieventListener = go.GetComponent<UIEventListener>();
    if (uieventListener == null) {
        uieventListener = go.AddComponent<UIEventListener>();
    }
    return uieventListener;
  }

  /// <summary>
  /// Same lookup-or-add behaviour as Get.
  /// </summary>
  static public UIEventListener BCGAPJPENFG (GameObject go) {
    UIEventListener uieventListener = go.GetComponent<UIEventListener>();
    if (uieventListener == null) {
        uieventListener = go.AddComponent<UIEventListener>();
    }
    return uieventListener;
  }

  /// <summary>
  /// A 3D Collider takes precedence: if one exists, its enabled flag decides and no Collider2D is
  /// consulted. Otherwise the result is true only when a Collider2D exists and is enabled, so an
  /// object with no collider at all gives false.
  /// </summary>
  bool isColliderEnabled {
    get
    {    
        var collider = GetComponent<Collider>();
        if (collider != null)
        {
            return collider.enabled;
        }
        
        var collider2d = GetComponent<Collider2D>();
        return collider2d != null && collider2d.enabled;
    }
  }

  /// <summary>
  /// Same rule as isColliderEnabled: with no collider of either kind the result is false.
  /// </summary>
  bool CheckColliderEnabled () {
    var collider = GetComponent<Collider>();
    if (collider != null)
    {
        return collider.enabled;
    }
    var collider2d = GetComponent<Collider2D>();
    return collider2d != null && collider2d.enabled;
  }

  /// <summary>
  /// Differs from CheckColliderEnabled only when there is no 3D collider and no Collider2D: that
  /// case counts as true. Handlers gated by this check therefore fire on collider-less objects,
  /// while a present but disabled Collider2D still gives false.
  /// </summary>
  bool CheckColliderEnabledOrAbsent () {
    var collider = GetComponent<Collider>();
    if (collider != null)
    {
        return collider.enabled;
    }
    var collider2d = GetComponent<Collider2D>();
    return collider2d == null || collider2d.enabled;
  }

  /// <summary>
  /// Same rule as isColliderEnabled; an object with no collider yields false.
  /// </summary>
  bool HasEnabledCollider () {
    var collider = GetComponent<Collider>();
    if (collider != null)
    {
        return collider.enabled;
    }
    var collider2d = GetComponent<Collider2D>();
    return collider2d != null && collider2d.enabled;
  }

  /// <summary>
  /// Same rule as CheckColliderEnabledOrAbsent; a missing collider yields true.
  /// </summary>
  bool IsColliderEnabledOrAbsent () {
    var collider = GetComponent<Collider>();
    if (collider != null)
    {
        return collider.enabled;
    }
    
    var collider2d = GetComponent<Collider2D>();
    return collider2d == null || collider2d.enabled;
  }

  /// <summary>
  /// Forwards the press flag unchanged. For example, an object with only a disabled BoxCollider
  /// drops pressed=true, and enabling the collider lets the next call through.
  /// </summary>
  void HLPMKEDEILP (bool pressed) {
    if (isColliderEnabled && onPress != null) {
        onPress(gameObject, pressed);
    }
  }

  void PHJOBJKFMGG (bool pressed) {
    if (isColliderEnabled && onPress != null) {
        onPress(gameObject, pressed);
    }
  }

  void OCLPCIILLML (bool pressed) {
    if (CheckColliderEnabled() && onPress != null) {
        onPress(gameObject, pressed);
    }
  }

  void KOKMODICJNF (bool pressed) {
    if (isColliderEnabled && onPress != null) {
        onPress(gameObject, pressed);
    }
  }

  /// <summary>
  /// This hover variant requires a collider; the three after it use the enabled-or-absent check and
  /// so also fire on objects with no collider.
  /// </summary>
  void MAIPGHDJCCB (bool isOver) {
    if (isColliderEnabled && onHover != null) {
        onHover(gameObject, isOver);
    }
  }

  void BKDOPELLKOO (bool isOver) {
    if (IsColliderEnabledOrAbsent() && onHover != null) {
        onHover(gameObject, isOver);
    }
  }

  void FELMJOJDBDB (bool isOver) {
    if (IsColliderEnabledOrAbsent() && onHover != null) {
        onHover(gameObject, isOver);
    }
  }

  void JHEMLIGNBGN (bool isOver) {
    if (IsColliderEnabledOrAbsent() && onHover != null) {
        onHover(gameObject, isOver);
    }
  }

  void BKFGJFPMLMO (bool isOver) {
    if (CheckColliderEnabledOrAbsent() && onHover != null) {
        onHover(gameObject, isOver);
    }
  }

  /// <summary>
  /// Select forwarding that needs an existing enabled collider; the later variants from GLMBIKGLBAO
  /// on accept a missing one.
  /// </summary>
  void HKJNCMPLOKG (bool selected) {
    if (isColliderEnabled && onSelect != null) {
        onSelect(gameObject, selected);
    }
  }

  void OEDBKFLNICC (bool selected) {
    if (isColliderEnabled && onSelect != null) {
        onSelect(gameObject, selected);
    }
  }

  void GLMBIKGLBAO (bool selected) {
    if (IsColliderEnabledOrAbsent() && onSelect != null) {
        onSelect(gameObject, selected);
    }
  }

  void BCLCINMDAJM (bool selected) {
    if (CheckColliderEnabledOrAbsent() && onSelect != null) {
        onSelect(gameObject, selected);
    }
  }

  void LGJLAHNEKLL (bool selected) {
    if (IsColliderEnabledOrAbsent() && onSelect != null) {
        onSelect(gameObject, selected);
    }
  }

  void FMCBIDDIIIN (bool selected) {
    if (IsColliderEnabledOrAbsent() && onSelect != null) {
        onSelect(gameObject, selected);
    }
  }

  /// <summary>
  /// The callback receives show as given, so one handler must branch on it to tell showing from
  /// hiding.
  /// </summary>
  void JBLKJGCMFPM (bool show) {
    if (CheckColliderEnabledOrAbsent() && onTooltip != null) {
        onTooltip(gameObject, show);
    }
  }

  void MCGPKEJALEB (bool show) {
    if (CheckColliderEnabledOrAbsent() && onTooltip != null) {
        onTooltip(gameObject, show);
    }
  }

  void NOPCAOEGDOC (bool show) {
    if (isColliderEnabled && onTooltip != null) {
        onTooltip(gameObject, show);
    }
  }

  void PBEFGJFILHB (bool show) {
    if (HasEnabledCollider() && onTooltip != null) {
        onTooltip(gameObject, show);
    }
  }

  void BAFHKIFNHJA (bool show) {
    if (IsColliderEnabledOrAbsent() && onTooltip != null) {
        onTooltip(gameObject, show);
    }
  }

  void KDFNBKNHILO (bool show) {
    if (IsColliderEnabledOrAbsent() && onTooltip != null) {
        onTooltip(gameObject, show);
    }
  }

  /// <summary>
  /// Scroll forwarding that needs an enabled collider; with no collider the delta is discarded.
  /// </summary>
  void ABABIBOMFFO (float delta) {
    if (HasEnabledCollider() && onScroll != null) {
        onScroll(gameObject, delta);
    }
  }

  void PKHDALOAIEC (float delta) {
    if (CheckColliderEnabled() && onScroll != null) {
        onScroll(gameObject, delta);
    }
  }

  /// <summary>
  /// delta passes through untouched, including zero and negative values, so any filtering is left
  /// to the callback.
  /// </summary>
  void OnScroll (float delta) {
    if (isColliderEnabled && onScroll != null) {
        onScroll(gameObject, delta);
    }
  }

  /// <summary>
  /// Drag-out forwarding that requires an enabled collider.
  /// </summary>
  void NHCKPJPPLJM () {
    if (HasEnabledCollider() && onDragOut != null) {
        onDragOut(gameObject);
    }
  }

  void EJLBJIEOKNM () {
    if (CheckColliderEnabled() && onDragOut != null) {
        onDragOut(gameObject);
    }
  }

  /// <summary>
  /// This drag-out variant also fires when the object has no collider at all.
  /// </summary>
  void LNLIKIHEOAP () {
    if (CheckColliderEnabledOrAbsent() && onDragOut != null) {
        onDragOut(gameObject);
    }
  }

  void EAKENBEKCJG () {
    if (isColliderEnabled && onDragOut != null) {
        onDragOut(gameObject);
    }
  }

  /// <summary>
  /// Submit forwarding; the variants below differ only in which collider check gates them.
  /// </summary>
  void AEAJOCCLJOI () {
    if (isColliderEnabled && onSubmit != null) {
        onSubmit(gameObject);
    }
  }

  void HIANFKEKNFO () {
    if (CheckColliderEnabled() && onSubmit != null) {
        onSubmit(gameObject);
    }
  }

  void HOBNHPGCNGJ () {
    if (HasEnabledCollider() && onSubmit != null) {
        onSubmit(gameObject);
    }
  }

  void PGGIEOCKEIE () {
    if (CheckColliderEnabled() && onSubmit != null) {
        onSubmit(gameObject);
    }
  }

  void OEKLEJLFONG () {
    if (CheckColliderEnabled() && onSubmit != null) {
        onSubmit(gameObject);
    }
  }

  void ODLECJICOCB () {
    if (CheckColliderEnabledOrAbsent() && onSubmit != null) {
        onSubmit(gameObject);
    }
  }

  void OFEHJHHNOLN () {
    if (isColliderEnabled && onSubmit != null) {
        onSubmit(gameObject);
    }
  }

  /// <summary>
  /// Has no collider check, so drag start is reported whatever the collider state is.
  /// </summary>
  void CHKHIKOOHIN () {
    if (onDragStart != null) {
        onDragStart(gameObject);
    }
  }

  void PNIOJDFLCGJ () {
    if (onDragStart != null) {
        onDragStart(gameObject);
    }
  }

  void HMHEPJBLPMB () {
    if (onDragStart != null) {
        onDragStart(gameObject);
    }
  }

  void KMLNEJJACEI () {
    if (onDragStart != null) {
        onDragStart(gameObject);
    }
  }

  void AGLPLKBFPBH () {
    if (CheckColliderEnabled() && onDragOver != null) {
        onDragOver(gameObject);
    }
  }

  void LJBCOFPDIKK () {
    if (IsColliderEnabledOrAbsent() && onDragOver != null) {
        onDragOver(gameObject);
    }
  }

  void IBOGHILBOFA () {
    if (HasEnabledCollider() && onDragOver != null) {
        onDragOver(gameObject);
    }
  }

  void HLDGELEDKGH () {
    if (isColliderEnabled && onDragOver != null) {
        onDragOver(gameObject);
    }
  }

  /// <summary>
  /// Drag deltas are forwarded with no collider check, so a drag keeps reporting after its collider
  /// is disabled.
  /// </summary>
  void OIICNGHHGON (Vector2 delta) {
    if (onDrag != null) {
        onDrag(gameObject, delta);
    }
  }

  void PJLLPPKNBBP (Vector2 delta) {
    if (onDrag != null) {
        onDrag(gameObject, delta);
    }
  }

  void MAIEGPDIPMA (Vector2 delta) {
    if (onDrag != null) {
        onDrag(gameObject, delta);
    }
  }

  void CPGMBDNGBPB (Vector2 delta) {
    if (onDrag != null) {
        onDrag(gameObject, delta);
    }
  }

  void KBCBCMGJCMB (Vector2 delta) {
    if (onDrag != null) {
        onDrag(gameObject, delta);
    }
  }

  void OnDrag (Vector2 delta) {
    if (onDrag != null) {
        onDrag(gameObject, delta);
    }
  }

  /// <summary>
  /// The first argument is this listener's object; go, the other object, is passed second exactly
  /// as received, even if null.
  /// </summary>
  void KGBEHJDAHLE (GameObject go) {
    if (isColliderEnabled && onDrop != null) {
        onDrop(gameObject, go);
    }
  }

  void CONEMCIBDHO (GameObject go) {
    if (HasEnabledCollider() && onDrop != null) {
        onDrop(gameObject, go);
    }
  }

  /// <summary>
  /// The drop is delivered when no collider exists as well.
  /// </summary>
  void FFKOCCMFJCM (GameObject go) {
    if (IsColliderEnabledOrAbsent() && onDrop != null) {
        onDrop(gameObject, go);
    }
  }

  void MBPMEMOHDFO (GameObject go) {
    if (CheckColliderEnabledOrAbsent() && onDrop != null) {
        onDrop(gameObject, go);
    }
  }

  /// <summary>
  /// Drag end is reported with no collider check, so a callback can still react after the collider
  /// has been turned off.
  /// </summary>
  void EMCPOEHAEOD () {
    if (onDragEnd != null) {
        onDragEnd(gameObject);
    }
  }

  void IGPJPLHPGPC () {
    if (onDragEnd != null) {
        onDragEnd(gameObject);
    }
  }

  void PHFOAHEEGBL () {
    if (onDragEnd != null) {
        onDragEnd(gameObject);
    }
  }

  void JAPMDIGCGIK () {
    if (onDragEnd != null) {
        onDragEnd(gameObject);
    }
  }

  /// <summary>
  /// Double-click forwarding that requires an existing enabled collider.
  /// </summary>
  void FOJKBGDFMNG () {
    if (HasEnabledCollider() && onDoubleClick != null) {
        onDoubleClick(gameObject);
    }
  }

  void EMPAPKGJCKN () {
    if (CheckColliderEnabled() && onDoubleClick != null) {
        onDoubleClick(gameObject);
    }
  }

  void MLHJLMOKLJL () {
    if (CheckColliderEnabled() && onDoubleClick != null) {
        onDoubleClick(gameObject);
    }
  }

  void KIKMFLIIBHI () {
    if (isColliderEnabled && onDoubleClick != null) {
        onDoubleClick(gameObject);
    }
  }

  void CLPLEKKAHKI () {
    if (isColliderEnabled && onDoubleClick != null) {
        onDoubleClick(gameObject);
    }
  }

  /// <summary>
  /// This double-click variant also fires on objects without any collider.
  /// </summary>
  void ELMAJGMMLCC () {
    if (IsColliderEnabledOrAbsent() && onDoubleClick != null) {
        onDoubleClick(gameObject);
    }
  }

  /// <summary>
  /// Invokes onDragOut, not onDoubleClick, and requires an enabled collider.
  /// </summary>
  void PEGBOJGLGKD () {
    if (HasEnabledCollider() && onDragOut != null) {
        onDragOut(gameObject);
    }
  }

  void JEIMDBBKCAM () {
    if (CheckColliderEnabled() && onDoubleClick != null) {
        onDoubleClick(gameObject);
    }
  }

  /// <summary>
  /// Invokes onDragOut, gated like the surrounding handlers by an existing enabled collider.
  /// </summary>
  void AKEOBAEHLID () {
    if (isColliderEnabled && onDragOut != null) {
        onDragOut(gameObject);
    }
  }

  /// <summary>
  /// The KeyCode is forwarded unchanged; any key, including KeyCode.None, reaches the callback.
  /// </summary>
  void CNOEEEPLGIH (KeyCode key) {
    if (HasEnabledCollider() && onKey != null) {
        onKey(gameObject, key);
    }
  }

  void FKDOAMIKDPI (KeyCode key) {
    if (isColliderEnabled && onKey != null) {
        onKey(gameObject, key);
    }
  }

  void OnKey (KeyCode key) {
    if (isColliderEnabled && onKey != null) {
        onKey(gameObject, key);
    }
  }

  /// <summary>
  /// Click forwarding; with only a disabled Collider2D present, the click is dropped.
  /// </summary>
  void DGGIDNIEJPF () {
    if (HasEnabledCollider() && onClick != null) {
        onClick(gameObject);
    }
  }

  void MCHEFGDKNKD () {
    if (isColliderEnabled && onClick != null) {
        onClick(gameObject);
    }
  }

  void OnClick () {
    if (isColliderEnabled && onClick != null) {
        onClick(gameObject);
    }
  }

  /// <summary>
  /// This click variant fires on collider-less objects, since a missing collider counts as enabled.
  /// </summary>
  void EKMCFCADMDP () {
    if (IsColliderEnabledOrAbsent() && onClick != null) {
        onClick(gameObject);
    }
  }

  /// <summary>
  /// Same gating as EKMCFCADMDP: absent colliders count as enabled, disabled ones block the click.
  /// </summary>
  void FLHAGPPEADD () {
    if (CheckColliderEnabledOrAbsent() && onClick != null) {
        onClick(gameObject);
    }
  }
}
