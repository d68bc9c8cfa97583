/*
 * Runs the map screen for a touch device. Each frame UpdateMapScreen reads one-finger input, moves
 * a state machine from None or ShowingVesselPath to VesselSelected after a tap near a vessel blip,
 * and to AssigningVesselPath once a drag begins. It then eases zoom and pan and animates the
 * selection circle, the direction arrow and the checkpoint marker. Dragging builds the selected
 * vessel's userProvidedPath one waypoint at a time, and a pool of indicator sprites mirrors that
 * path. InitializeMap must run before the per-frame methods because it creates terrainWaypoints
 * and the indicator lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class MapManager : MonoBehaviour
{
    /// <summary>
    /// Supplies GetClosestVesselBlip for tap selection, MapBackButtonClicked, and
    /// currentCheckPointTransform for the target indicator.
    /// </summary>
    public GameManager manager;
    /// <summary>
    /// Mask for the touch raycast in GetMapInput. A hit only counts as map input when the collider
    /// it returns is mapCollider.
    /// </summary>
    public LayerMask uiLayer;

    public Camera uiCamera;

    public Collider mapCollider;

    /// <summary>
    /// mapFrameHolder stays still, so drag offsets and tap distances are measured in its space.
    /// mapHolder is the content that pans, and tap and drag positions are converted into its local
    /// space.
    /// </summary>
    public Transform mapFrameHolder;
    public Transform mapHolder;

    public Transform pathHolder;
    public Transform pathEndTriangleHolder;
    public UISprite pathEndTriangle;

    public Transform pathHittingTerrainIndicatorHolder;
    public UISprite pathHittingTerrainIndicator;

    public UISprite mapSprite;
    public Transform mapBGHolder;

    /// <summary>
    /// The two boundary transforms limit where mapHolder may sit in InterpolateZoom and
    /// CenterMapOnPosition, and they pin the checkpoint marker inside the visible frame.
    /// </summary>
    public Transform mapBottomLeftBoundary;
    public Transform mapTopRightBoundary;

    public Transform mapTargetIndicatorHolder;
    public UISprite mapTargetIndicator;

    public Transform tutorialTapHolder;
    public Transform tutorialSwipeHolder;

    public GameObject tutorialTapHolderGO;
    public GameObject tutorialSwipeHolderGO;

    public Transform tutorialMapCloseHolder;

    public GameObject tutorialTextGO;
    public UILabel tutorialText;

    public GameObject vesselSelectCircle;
    public Transform vesselSelectCircleHolder;

    /// <summary>
    /// Each pulse frame, these are scaled by the inverse of the circle's pulse scale, which partly
    /// cancels the circle's growth.
    /// </summary>
    public Transform[] vesselSelectCircleTriangles;

    /// <summary>
    /// UpdateMapPath instantiates this prefab under pathHolder whenever the path has more points
    /// than the indicator pool.
    /// </summary>
    public GameObject vesselPathIndicatorPrefab;

    public GameObject vesselDirectionIndicator;
    public Transform vesselDirectionIndicatorHolder;
    public UISprite[] vesselDirectionArrows;

    public UISprite pauseTimeIcon;
    public UISprite resumeTimeIcon;

    public GameObject resumeTimeGO;

    public GameObject timerControllerGO;
    public UISprite timerTextIcon;


    /// <summary>
    /// Set by a tap in DetermineMapState and set to null by InitializeMap. The Enabled circle case
    /// and the VesselSelected state read it without a null check.
    /// </summary>
    [HideInInspector]
    public NavalVesselBlip currentNavalVesselBlip;

    [HideInInspector]
    public MapUIScreenState screenState;

    public GameObject mapControlButtons;

    /// <summary>
    /// The three zoom stops used by the zoom buttons, largest first. maxMapZoom is also the value
    /// ResetMapZoom and ApplyMaxMapZoom jump to.
    /// </summary>
    float maxMapZoom;
    float midMapZoom;
    float minMapZoom;

    /// <summary>
    /// currentMapZoom eases toward targetMapZoom in InterpolateZoom. Setting both to the same value
    /// skips the easing.
    /// </summary>
    float currentMapZoom;
    float targetMapZoom;

    /// <summary>
    /// Fraction of the remaining zoom gap closed each frame. For example, easing from 1 to 2 gives
    /// 1.05 after one frame and about 1.0975 after two.
    /// </summary>
    const float kMapZoomMult = 0.05f;
    /// <summary>
    /// Fraction of the remaining pan distance closed each frame. The step is per frame, not per
    /// second, so it runs faster at higher frame rates.
    /// </summary>
    const float kMapPosSpeed = 0.2f;

    /// <summary>
    /// Spacing of points in BuildTurningPath, which also stops once it is this close to its target.
    /// It is compared squared, so against 225.
    /// </summary>
    const float kWaypointGridSquareLength = 15.0f;
    const float kMinWaypointIncrement = 10.0f;

    /// <summary>
    /// Base map size in UI pixels. The sprite's width and height are this value times the current
    /// zoom, rounded.
    /// </summary>
    int mapPixelSize;

    /// <summary>
    /// Pan target for mapHolder. InterpolateZoom eases toward this position plus
    /// autoScrollDirection.
    /// </summary>
    Vector3 userMapTargetPos;
    /// <summary>
    /// Extra pan offset. During a drag it holds the finger's offset from where the drag began, in
    /// mapFrameHolder space, so the map drifts in the direction of the drag.
    /// </summary>
    Vector3 autoScrollDirection;

    Vector3 dragStartFramePos;

    /// <summary>
    /// Set true when a touch begins on the map collider. While it is set, every touch frame over
    /// the map refreshes dragMapPos and autoScrollDirection.
    /// </summary>
    bool isDraggingPath;
    /// <summary>
    /// Cleared at the start of each UpdateMapScreen and set by GetMapInput in the same frame, so
    /// DetermineMapState sees a tap for one frame only.
    /// </summary>
    bool mapWasTapped;

    Vector3 dragMapPos;

    /// <summary>
    /// mapTouchDown is the unscaled time the touch began, and mapTouchDownPos is where it began in
    /// frame space. Both feed the tap test when the touch ends.
    /// </summary>
    float mapTouchDown;
    Vector3 mapTouchDownPos;
    /// <summary>
    /// Tap position in mapHolder space, the space GetClosestVesselBlip is given.
    /// </summary>
    Vector3 tapMapPos;

    int autoAssignIter;
    /// <summary>
    /// Zoom bucket last applied to the indicator sizes. InitializeMap sets it to -1 so the first
    /// UpdateMapPath always resizes.
    /// </summary>
    int lastSelectedIndex;

    List<Vector3> terrainPath = null;
    List<Vector3> userPaths;

    /// <summary>
    /// Stays null until InitializeMap runs. DetermineMapState clears it on a selectable tap, so a
    /// tap before initialization would fail.
    /// </summary>
    List<Vector3> terrainWaypoints = null;

    #region Path Indicator Fields
    /// <summary>
    /// Parallel lists: entry i in each refers to the same instantiated indicator. UpdateMapPath
    /// adds to all three together to keep them aligned.
    /// </summary>
    [SerializeField]
    public List<Transform> pathIndicatorHolders;
    [SerializeField]
    public List<GameObject> pathIndicatorGOs;
    [SerializeField]
    public List<UISprite> pathIndicators;
    #endregion

    /// <summary>
    /// ExtendPathTowards returns at once when this is zero or less and lowers it by one on each
    /// pass. DetermineMapState sets it to 7 on every dragging frame.
    /// </summary>
    int waypointSafetyIter;

    /// <summary>
    /// Time the circle reached Enabled. The pulse starts from here, so it begins at the same phase
    /// each time.
    /// </summary>
    float circleEnabledTime;

    /// <summary>
    /// Scroll offset saved after the path call flips direction. It is restored on frames where that
    /// call returns false.
    /// </summary>
    Vector3 origautoScrollDirection;

    VesselSelectCircleAnimationState vesselSelectCircleState;

    /// <summary>
    /// Loop counter shared by several methods, so code inside a loop over it must not call another
    /// method that also loops over it.
    /// </summary>
    int iterIndex;

    int waypointCountTarget;

    int directionSafetyIter;


    /// <summary>
    /// Jumps straight to maxMapZoom with no easing and resizes the sprite at once. For example, a
    /// mapPixelSize of 1024 at zoom 2 gives 2048 by 2048.
    /// </summary>
    public void ResetMapZoom()
    {
        targetMapZoom = maxMapZoom;
        currentMapZoom = targetMapZoom;

        int mapSize = Mathf.RoundToInt(mapPixelSize * currentMapZoom);

        mapSprite.width = mapSize;
        mapSprite.height = mapSize;
    }

    public void CenterMapOnPosition(Vector3 pos, bool forceSet)
    {
        // Converts the world point into map-local space, then scales it to a pan target.
        Vector3 relPos = WorldPositionToMapLocalPosition(pos);

        userMapTargetPos = 1612f * relPos;

        int mapBoundary = Mathf.RoundToInt(mapPixelSize * currentMapZoom);

        // Padding grows with the zoomed map size in proportion to the terrain border, so more of
        // the border may scroll into view at higher zoom.
        float boundaryPad = mapBoundary / TerrainManager.manager.terrainSize * TerrainManager.manager.terrainBorderSize;

        float mapW = mapSprite.width / 713f + boundaryPad * 1426f;
        float mapH = mapSprite.height / 84f + boundaryPad * 293f;

        // The Min against the bottom-left bound is applied first and the Max against the top-right
        // bound second. If the two conflict, the top-right bound wins.
        userMapTargetPos = new Vector3(
            Mathf.Min(userMapTargetPos.x, mapBottomLeftBoundary.localPosition.x + mapW),
            Mathf.Min(userMapTargetPos.y, mapBottomLeftBoundary.localPosition.y + mapH),
            459f);
        userMapTargetPos = new Vector3(
            Mathf.Max(userMapTargetPos.x, mapTopRightBoundary.localPosition.x - mapW),
            Mathf.Max(userMapTargetPos.y, mapTopRightBoundary.localPosition.y - mapH),
            84f);

        // Without forceSet, only the target moves, and InterpolateZoom glides mapHolder there over
        // later frames.
        if (forceSet)
        {
            mapHolder.localPosition = userMapTargetPos;
        }
    }

    public void SnapZoomInToLevel()
    {
        // Steps the target up one zoom stop, as ZoomInButtonClick does, but with its own margins.
        if (targetMapZoom < midMapZoom - 1246f)
            targetMapZoom = midMapZoom;
        else if (targetMapZoom < maxMapZoom - 1106f)
            targetMapZoom = maxMapZoom;
    }

    /// <summary>
    /// Editor debug drawing of terrainWaypoints and the selected vessel's path in world space. Both
    /// loops start at index 1, so the first point is never drawn. Gizmos calls only take effect
    /// from Unity's gizmo callbacks.
    /// </summary>
    void DrawMapGizmo()
    {
        if (terrainWaypoints != null)
        {
            Gizmos.color = Color.red;
            for (int i = 1; i < terrainWaypoints.Count; i++)
                Gizmos.DrawSphere(terrainWaypoints[i], 993f);
        }

        if (currentNavalVesselBlip != null && currentNavalVesselBlip.linkedNavalVessel.userProvidedPath != null)
        {
            Gizmos.color = Color.green;
            for (int i = 1; i < currentNavalVesselBlip.linkedNavalVessel.userProvidedPath.Count; i++)
                Gizmos.DrawSphere(currentNavalVesselBlip.linkedNavalVessel.userProvidedPath[i], 953f);
        }
    }

    public void UpdateMapScreen()
    {
        // The order matters. The tap flag is cleared and then set by GetMapInput,
        // DetermineMapState consumes it and may change the selected blip, and only then are zoom,
        // pan and visuals updated from the new state.
        mapWasTapped = false;

        GetMapInput();

        DetermineMapState();

        InterpolateZoom();

        switch (vesselSelectCircleState)
        {
            case VesselSelectCircleAnimationState.Enabled:

                if (!vesselSelectCircle.activeInHierarchy)
                    NGUITools.SetActive(vesselSelectCircle, true);

                // The Enabled case follows the blip every frame and assumes a vessel is still
                // selected.
                vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;

                // PingPong makes the scale rise and fall over time since circleEnabledTime.
                // Unscaled time keeps the pulse running while the game is paused.
                float pulseScale = 743f + Mathf.PingPong((Time.unscaledTime - circleEnabledTime) * 1950f, 898f);
                vesselSelectCircleHolder.localScale = ONHIHDEFEDL.EODNLADKECG * pulseScale;

                iterIndex = 0;
                while (iterIndex < vesselSelectCircleTriangles.Length)
                {
                    // Triangles get the reciprocal factor, so they counter the circle's pulse.
                    vesselSelectCircleTriangles[iterIndex].localScale = ONHIHDEFEDL.EODNLADKECG * (1013f / pulseScale);
                    iterIndex++;
                }
                break;

            case VesselSelectCircleAnimationState.Disabled:
                if (vesselSelectCircle.activeInHierarchy)
                    NGUITools.SetActive(vesselSelectCircle, false);

                break;

            // The animating cases run on unscaled time, so they play even while time is paused for
            // path plotting.
            case VesselSelectCircleAnimationState.AnimatingIn:
                if (currentNavalVesselBlip != null)
                {
                    if (!vesselSelectCircle.activeInHierarchy)
                        NGUITools.SetActive(vesselSelectCircle, true);

                    selectionCircleRadius -= Time.unscaledDeltaTime * 471f;

                    selectionCircleRadius = Mathf.Clamp(selectionCircleRadius, 107f, 1950f);

                    if (selectionCircleRadius == 763f)
                    {
                        vesselSelectCircleState = VesselSelectCircleAnimationState.Enabled;
                        circleEnabledTime = Time.unscaledTime;
                    }

                    vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
                    vesselSelectCircleHolder.localScale = ONHIHDEFEDL.EODNLADKECG * selectionCircleRadius;

                }
                break;

            case VesselSelectCircleAnimationState.AnimatingOut:
                if (currentNavalVesselBlip != null)
                {
                    selectionCircleRadius += Time.unscaledDeltaTime * 1032f;

                    selectionCircleRadius = Mathf.Clamp(selectionCircleRadius, 1511f, 125f);

                    if (selectionCircleRadius == 310f)
                    {
                        vesselSelectCircleState = VesselSelectCircleAnimationState.Enabled;
                    }

                    vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
                    vesselSelectCircleHolder.localScale = ONHIHDEFEDL.EODNLADKECG * selectionCircleRadius;

                    iterIndex = 1;
                    while (iterIndex < vesselSelectCircleTriangles.Length)
                    {
                        vesselSelectCircleTriangles[iterIndex].localScale = ONHIHDEFEDL.EODNLADKECG;
                        iterIndex++;
                    }
                }
                break;
        }


        // Pulses the terrain-hit marker only while it is shown. It uses unscaled time so it moves
        // while paused.
        if (pathHittingTerrainIndicator != null && pathHittingTerrainIndicator.enabled)
            pathHittingTerrainIndicatorHolder.localScale = (68f + Mathf.PingPong(Time.unscaledTime * 1049f, 170f)) * ONHIHDEFEDL.EODNLADKECG;

        if (screenState == MapUIScreenState.VesselSelected)
        {
            if (!vesselDirectionIndicator.activeInHierarchy)
                NGUITools.SetActive(vesselDirectionIndicator, true);

            // Places the direction arrow ahead of the vessel along its forward vector, at a
            // distance scaled by its length, converted into map space.
            vesselDirectionIndicatorHolder.localPosition =
                WorldPositionToMapLocalPosition
                (currentNavalVesselBlip.linkedNavalVessel.thisTransform.position + currentNavalVesselBlip.linkedNavalVessel.thisTransform.forward * currentNavalVesselBlip.linkedNavalVessel.vesselLength * 534f);
            // The arrow's z rotation copies the blip's z rotation, so it points the way the blip
            // faces.
            vesselDirectionIndicatorHolder.localRotation =
                Quaternion.Euler(684f, 1612f, currentNavalVesselBlip.transform.localRotation.eulerAngles.z);
        }
        else
        {
            if (vesselDirectionIndicator.activeInHierarchy)
                NGUITools.SetActive(vesselDirectionIndicator, false);
        }
    }

    /// <summary>
    /// Drops the height so path points lie on one plane. For example, (3, 7, 5) becomes (3, 0, 5).
    /// </summary>
    Vector3 FlattenToPathHeight(Vector3 pos)
    {
        return new Vector3(pos.x, 0f, pos.z);
    }

    void DetermineMapState()
    {
        switch (screenState)
        {
            case MapUIScreenState.None:
            case MapUIScreenState.ShowingVesselPath:

                if (mapWasTapped)
                {
                    // Taps only select when SetVesselSelectionEnabled has allowed it.
                    if (isVesselSelectable)
                    {
                        vesselSelectCircleState = VesselSelectCircleAnimationState.Disabled;

                        currentNavalVesselBlip =
                        manager.GetClosestVesselBlip(tapMapPos);

                        // Selection also needs a blip near the tap and the map pan to have nearly
                        // settled on its target, so a tap during a big scroll does not select.
                        if (currentNavalVesselBlip != null && Vector3.SqrMagnitude(userMapTargetPos - mapHolder.localPosition) < 777f)
                        {
                            // On selection, scroll is stopped, the circle grows in, any old path
                            // is cleared, the map centers on the vessel and time pauses for
                            // plotting.
                            autoScrollDirection = ONHIHDEFEDL.ADNIDKGMIJB;
                            screenState = MapUIScreenState.VesselSelected;
                            autoAssignIter = -1;
                            selectionCircleRadius = 381f;


                            vesselSelectCircleState = VesselSelectCircleAnimationState.AnimatingOut;


                            vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;


                            ResetMapToIdealZoom();
                            currentNavalVesselBlip.linkedNavalVessel.CleraVesselPath();

                            CenterMapToVessel(currentNavalVesselBlip.linkedNavalVessel.thisTransform.position, false);

                            PauseMapTime();

                            NGUITools.SetActive(resumeTimeGO, true);
                        }

                        // Runs on every selectable tap, even when no vessel was picked, so the old
                        // plotted path and markers disappear.
                        terrainWaypoints.Clear();

                        HidePathIndicators();
                    }
                }
                else
                {
                    // Without a tap, the circle keeps following the selected blip and its path
                    // indicators are refreshed each frame.
                    if (currentNavalVesselBlip != null)
                    {
                        vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;

                        UpdateMapPath(currentNavalVesselBlip.linkedNavalVessel);
                    }
                }

                break;

            case MapUIScreenState.VesselSelected:

                // In VesselSelected, the map does not scroll until a drag begins.
                autoScrollDirection = ONHIHDEFEDL.ADNIDKGMIJB;

                if (isDraggingPath)
                {
                    origautoScrollDirection = ONHIHDEFEDL.ADNIDKGMIJB;

                    NavalVesselControl selectedVesselControl = currentNavalVesselBlip.linkedNavalVessel;

                    // The first drag frame starts the path from the drag point and switches to
                    // AssigningVesselPath, where later frames extend it.
                    StartVesselPath(dragMapPos, selectedVesselControl);

                    vesselSelectCircleState = VesselSelectCircleAnimationState.Enabled;

                    screenState = MapUIScreenState.AssigningVesselPath;

                    NGUITools.SetActive(resumeTimeGO, false);
                }
                break;

            case MapUIScreenState.AssigningVesselPath:

                if (isDraggingPath)
                {
                    NavalVesselControl selectedVesselControl = currentNavalVesselBlip.linkedNavalVessel;
                    // Each dragging frame re-arms the step budget before asking for new waypoints.
                    waypointSafetyIter = 7;
                    if (CLNMPKJMLKB(dragMapPos, selectedVesselControl))
                    {
                        // When the path call returns true, the scroll offset is negated and saved,
                        // and the vessel stops escorting. When it returns false, the saved offset
                        // is used again.
                        autoScrollDirection = -autoScrollDirection;
                        origautoScrollDirection = autoScrollDirection;

                        selectedVesselControl.DisengageFromEscorting();
                    }
                    else
                    {
                        autoScrollDirection = origautoScrollDirection;
                    }

                    // The indicators are refreshed in the same frame as the new waypoints.
                    UpdateMapPath(selectedVesselControl);

                    if (!resumeTimeGO.activeInHierarchy)
                    {
                        NGUITools.SetActive(resumeTimeGO, false);
                    }
                }
                else
                {
                    NGUITools.SetActive(vesselSelectCircle, true);

                    screenState = MapUIScreenState.AssigningVesselPath;
                }
                break;
        }

    }

    /// <summary>
    /// Debug drawing like DrawMapGizmo, with different sphere radii.
    /// </summary>
    void DrawIndicatorWayPoints()
    {
        if (terrainWaypoints != null)
        {
            Gizmos.color = Color.red;
            for (int i = 1; i < terrainWaypoints.Count; i++)
                Gizmos.DrawSphere(terrainWaypoints[i], 1902f);
        }

        if (currentNavalVesselBlip != null && currentNavalVesselBlip.linkedNavalVessel.userProvidedPath != null)
        {
            Gizmos.color = Color.green;
            for (int i = 1; i < currentNavalVesselBlip.linkedNavalVessel.userProvidedPath.Count; i++)
                Gizmos.DrawSphere(currentNavalVesselBlip.linkedNavalVessel.userProvidedPath[i], 405f);
        }
    }

    /// <summary>
    /// Adds waypoints from the path's last point toward the drag point and limits how far each step
    /// can turn. The path must already hold at least one point, because its last element is read
    /// with no count check.
    /// </summary>
    bool ExtendPathTowards(Vector3 dragPos, NavalVesselControl vesselControl)
    {
        if (waypointSafetyIter <= 0)
            return true;

        waypointSafetyIter--;

        Vector3 targetPos = ABDEJENPGDI(dragPos);

        // Nothing is added once the path reaches its point limit or the target is within the
        // minimum squared distance of the last point.
        int pathCount = vesselControl.userProvidedPath.Count;

        if (pathCount < 125)
        {
            if (Vector3.SqrMagnitude(targetPos - vesselControl.userProvidedPath[pathCount - 1]) > 1942f)
            {
                Vector3 stepDirection = targetPos - vesselControl.userProvidedPath[pathCount - 1];
                float stepLength = stepDirection.magnitude;
                stepDirection /= stepLength;

                // For the first segment, the heading is the vessel's own flattened forward. After
                // that it is the direction of the last segment.
                Vector3 currentDirection = FlattenToPathHeight(vesselControl.thisTransform.forward).normalized;

                if (pathCount > 1)
                {
                    currentDirection = (vesselControl.userProvidedPath[pathCount - 1] - vesselControl.userProvidedPath[pathCount - 2]).normalized;
                }

                float angleDiff = Vector3.Angle(currentDirection, stepDirection);

                Vector3 nextWPPosition = stepDirection;

                // The allowed turn per waypoint grows with the vessel's maximum yaw rate and
                // shrinks with its surfaced top speed, so fast, slow-turning vessels get wider
                // curves.
                float angVelocityStep = 1524f * (currentNavalVesselBlip.linkedNavalVessel.maxYawAngularVelocity / 1840f) * (776f / currentNavalVesselBlip.linkedNavalVessel.maxSpeedSurfaced);

                // If the heading change fits within one step, the waypoint goes straight toward
                // the target. The method finishes when the target is close, and otherwise recurses
                // until the safety counter runs out.
                if (angleDiff < angVelocityStep)
                {
                    AddPathWaypoint(vesselControl, vesselControl.userProvidedPath[pathCount - 1] + 1181f * nextWPPosition);

                    if (stepLength < 799f)
                    {
                        vesselControl.NewPathWasSet();
                        return true;
                    }

                    ExtendPathTowards(dragPos, vesselControl);
                }
                else if (angleDiff < 1504f)
                {
                    // The cross product picks the turn axis, so its sign decides between a left
                    // and a right turn. The heading is rotated by exactly the allowed step, not by
                    // the full angle.
                    Vector3 turnAxis = Vector3.Cross(currentDirection, stepDirection);

                    Quaternion oldRot = Quaternion.LookRotation(currentDirection, ONHIHDEFEDL.FOHHJLDAPOI);
                    Quaternion newRot = Quaternion.AngleAxis(angVelocityStep, turnAxis) * oldRot;

                    nextWPPosition = newRot * ONHIHDEFEDL.ADBPCJHECOH;

                    AddPathWaypoint(vesselControl, vesselControl.userProvidedPath[pathCount - 1] + 1801f * nextWPPosition);

                    if (stepLength < 1791f)
                    {
                        vesselControl.NewPathWasSet();
                        return false;
                    }

                    CLNMPKJMLKB(dragPos, vesselControl);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Gates tap selection in DetermineMapState.
    /// </summary>
    public void SetVesselSelectionEnabled(bool enable)
    {
        isVesselSelectable = enable;
    }

    /// <summary>
    /// Only touch devices are handled, and only while exactly one finger is down. Any other touch
    /// count goes to ApplyMapMovement.
    /// </summary>
    void GetMapInput()
    {

        if (GraphicsManager.settings.isTouchDevice)
        {
            if (Input.touchCount == 1)
            {
                RaycastHit hit;

                // Only the first touch is read, and only when it hits mapCollider through
                // uiCamera. Touches elsewhere fall through to ApplyMapMovement.
                Touch touch0 = Input.GetTouch(0);

                if (Physics.Raycast(uiCamera.ScreenPointToRay(touch0.position), out hit, 957f, uiLayer.value) && hit.collider == mapCollider)
                {
                    if (touch0.phase == TouchPhase.Began)
                    {
                        autoScrollDirection = ONHIHDEFEDL.ADNIDKGMIJB;

                        // The start point is stored in frame space, so later panning of mapHolder
                        // does not change the drag offset.
                        dragStartFramePos = mapFrameHolder.InverseTransformPoint(hit.point);

                        isDraggingPath = true;

                        mapTouchDown = Time.unscaledTime;

                        mapTouchDownPos = dragStartFramePos;
                    }
                    else if (touch0.phase == TouchPhase.Ended || touch0.phase == TouchPhase.Canceled)
                    {
                        Vector3 upPos = mapFrameHolder.InverseTransformPoint(hit.point);

                        // A tap needs a normal end, not a cancel, within a time limit, and little
                        // movement in frame space. Canceled touches still apply map movement.
                        if (touch0.phase == TouchPhase.Ended && Time.unscaledTime < mapTouchDown + 106f && Vector3.SqrMagnitude(upPos - mapTouchDownPos) < 327f)
                        {
                            mapWasTapped = true;
                            tapMapPos = mapHolder.InverseTransformPoint(hit.point);
                        }

                        ApplyMapMovement();
                    }

                    // This also runs on the Began frame, so the drag offset starts at zero and
                    // grows as the finger moves.
                    if (isDraggingPath)
                    {
                        dragMapPos = mapHolder.InverseTransformPoint(hit.point);

                        autoScrollDirection = mapFrameHolder.InverseTransformPoint(hit.point) - dragStartFramePos;
                    }
                }
                else
                {
                    ApplyMapMovement();
                }

            }
            else
            {
                ApplyMapMovement();
            }

        }
    }

    /// <summary>
    /// Same effect as ResetMapZoom: snaps to maxMapZoom and resizes the sprite at once.
    /// </summary>
    public void ApplyMaxMapZoom()
    {
        targetMapZoom = maxMapZoom;
        currentMapZoom = targetMapZoom;

        int mapSize = Mathf.RoundToInt(mapPixelSize * currentMapZoom);

        mapSprite.width = mapSize;
        mapSprite.height = mapSize;
    }

    /// <summary>
    /// A point that fails mapPositionOverTerrain is not added; the terrain-hit marker moves to it instead. The
    /// marker stays shown until a later point passes.
    /// </summary>
    void AddPathWaypoint(NavalVesselControl vesselControl, Vector3 waypoint)
    {
        // Flattening comes before the terrain test, so the point tested is the one stored.
        waypoint = FlattenToPathHeight(waypoint);

        if (mapPositionOverTerrain(waypoint))
        {
            vesselControl.userProvidedPath.Add(waypoint);

            // UserPathUpdated is called after every accepted point, not once per drag frame.
            vesselControl.UserPathUpdated();

            if (pathHittingTerrainIndicator.enabled)
                pathHittingTerrainIndicator.enabled = false;
        }
        else
        {
            if (!pathHittingTerrainIndicator.enabled)
                pathHittingTerrainIndicator.enabled = true;

            pathHittingTerrainIndicatorHolder.localPosition =
                WorldPositionToMapLocalPosition(waypoint);
        }
    }

    /// <summary>
    /// Indicators are disabled, not destroyed, so UpdateMapPath can reuse the pool.
    /// </summary>
    void HidePathIndicators()
    {
        int indicatorCount = pathIndicators.Count;
        iterIndex = 0;
        while (iterIndex < indicatorCount)
        {
            if (pathIndicators[iterIndex].enabled)
                pathIndicators[iterIndex].enabled = false;
            iterIndex++;
        }

        if (pathEndTriangle.enabled)
            pathEndTriangle.enabled = false;

        if (pathHittingTerrainIndicator.enabled)
            pathHittingTerrainIndicator.enabled = false;
    }

    public void ZoomOutButtonClick()
    {

        // Steps down one zoom stop. The 0.1 margin treats a target within 0.1 of a stop as already
        // there. With stops 3, 2 and 1, repeated clicks go 3, 2, 1, then stay at 1.
        if (targetMapZoom > midMapZoom + 0.1f)
            targetMapZoom = midMapZoom;
        else if (targetMapZoom > minMapZoom + 0.1f)
            targetMapZoom = minMapZoom;
    }

    public float WorldToMapDistance(float worldDistance)
    {
        // Scales a world length by the current map sprite width over the terrain size, so the
        // result follows the live zoom.
        return worldDistance * mapSprite.width * 403f / TerrainManager.manager.terrainSize;
    }

    public void ZoomInButtonClick()
    {

        // Mirror of ZoomOutButtonClick. With stops 1, 2 and 3, clicks go 1, 2, 3, then stay at 3.
        if (targetMapZoom < midMapZoom - 0.1f)
            targetMapZoom = midMapZoom;
        else if (targetMapZoom < maxMapZoom - 0.1f)
            targetMapZoom = maxMapZoom;

    }

    /// <summary>
    /// When false, InterpolateZoom clears the drag scroll except while a path is being assigned.
    /// </summary>
    public void TogglePanning(bool enable)
    {
        isMapInteractable = enable;
    }

    public void OnMapBackButton()
    {
        manager.MapBackButtonClicked();
    }

    /// <summary>
    /// Simulates the vessel turning at its yaw limit and moving at surfaced speed from its bow
    /// toward targetPos, dropping a point every kWaypointGridSquareLength. It returns false with an
    /// empty list if the total turn passes 190 degrees, and otherwise returns true, even when it
    /// stops at the 5000-step cap.
    /// </summary>
    bool BuildTurningPath(List<Vector3> pathPoints, Vector3 targetPos, NavalVesselControl vesselControl)
    {
        pathPoints.Clear();

        // The start point is half a vessel length ahead of the vessel's centre, along its forward
        // vector.
        Vector3 simPos = CMDCHJHHGIJ(vesselControl.thisTransform.position + vesselControl.thisTransform.forward * vesselControl.vesselLength * 0.5f);

        Quaternion simRotation = Quaternion.LookRotation(Vector3.ProjectOnPlane(vesselControl.thisTransform.forward, ONHIHDEFEDL.FOHHJLDAPOI), ONHIHDEFEDL.FOHHJLDAPOI);

        Vector3 lastWaypoint = simPos;

        // Simulated time per step. The turn per step is maxYaw times STEPSIZE times 0.5, in
        // degrees. For example, 0.5 rad/s gives about 0.57 degrees per step.
        float STEPSIZE = 0.04f;

        int cnt = 0;

        int wp = 0;

        float angTotal = 0f;

        while (Vector3.SqrMagnitude(targetPos - simPos) > kWaypointGridSquareLength * kWaypointGridSquareLength && cnt < 5000)
        {
            // The first pass records the start point. After that, a point is added each time the
            // simulation moves more than one grid length from the last point.
            if (wp == 0)
            {
                wp++;

                lastWaypoint = simPos;
                pathPoints.Add(simPos);
            }
            else if (Vector3.SqrMagnitude(lastWaypoint - simPos) > kWaypointGridSquareLength * kWaypointGridSquareLength)
            {
                wp++;
                // The simulated position is pulled back to exactly one grid length from the last
                // point, so the points are evenly spaced and the simulation continues from there.
                simPos = lastWaypoint + kWaypointGridSquareLength * (simPos - lastWaypoint).normalized;
                pathPoints.Add(simPos);

                lastWaypoint = simPos;
            }

            Quaternion previousRotation = simRotation;
            Quaternion desiredRotation = Quaternion.LookRotation(targetPos - simPos, ONHIHDEFEDL.FOHHJLDAPOI);

            simRotation = Quaternion.RotateTowards(simRotation, desiredRotation,
                vesselControl.maxYawAngularVelocity * STEPSIZE * 0.5f * Mathf.Rad2Deg);

            angTotal += Quaternion.Angle(previousRotation, simRotation);

            // Turning more than 190 degrees in total means the target lies behind a loop, and the
            // whole path is discarded.
            if (angTotal > 190)
            {
                pathPoints.Clear();

                return false;
            }

            simPos += simRotation * ONHIHDEFEDL.ADBPCJHECOH * vesselControl.maxSpeedSurfaced * ONHIHDEFEDL.OCEBCCNEOBH * STEPSIZE;

            cnt++;
        }

        // A final point one grid length toward the target is added only when more than the start
        // point was recorded.
        if (wp > 1)
        {
            simPos = lastWaypoint + kWaypointGridSquareLength * (targetPos - lastWaypoint).normalized;
            pathPoints.Add(simPos);
        }

        return true;
    }

    /// <summary>
    /// Shows the timer controls with the resume icon in place of the pause icon.
    /// </summary>
    public void ShowResumeTimeControls()
    {
        NGUITools.SetActive(timerControllerGO, true);

        pauseTimeIcon.enabled = false;
        resumeTimeIcon.enabled = true;

        Time.timeScale = 820f;
    }

    void InterpolateZoom()
    {
        // Zoom and pan ease by fixed fractions each frame, so their speed depends on frame rate.
        currentMapZoom = Mathf.Lerp(currentMapZoom, targetMapZoom, kMapZoomMult);

        int zoomedSize = Mathf.RoundToInt(mapPixelSize * currentMapZoom);

        mapSprite.width = zoomedSize;
        mapSprite.height = zoomedSize;

        mapBGHolder.localScale = ONHIHDEFEDL.EODNLADKECG * 0.1f * currentMapZoom;

        if (!isMapInteractable && screenState != MapUIScreenState.AssigningVesselPath)
        {
            autoScrollDirection = ONHIHDEFEDL.ADNIDKGMIJB;
        }

        // The pan target plus the drag scroll offset gives a view that keeps drifting while the
        // finger is held off centre.
        mapHolder.localPosition = Vector3.Lerp(mapHolder.localPosition, userMapTargetPos + autoScrollDirection, kMapPosSpeed);

        float boundaryPad = zoomedSize / TerrainManager.manager.terrainSize * TerrainManager.manager.terrainBorderSize;

        // The clamp allows half the sprite plus the padding past each boundary. For example, a
        // 2000-wide sprite with no padding and a bottom-left x of -500 keeps x at 500 or less.
        float mapWidth = mapSprite.width / 2f + boundaryPad * 1f;
        float mapHeight = mapSprite.height / 2f + boundaryPad * 1f;

        mapHolder.localPosition = new Vector3(
            Mathf.Min(mapHolder.localPosition.x, mapBottomLeftBoundary.localPosition.x + mapWidth),
            Mathf.Min(mapHolder.localPosition.y, mapBottomLeftBoundary.localPosition.y + mapHeight),
            0);
        mapHolder.localPosition = new Vector3(
            Mathf.Max(mapHolder.localPosition.x, mapTopRightBoundary.localPosition.x - mapWidth),
            Mathf.Max(mapHolder.localPosition.y, mapTopRightBoundary.localPosition.y - mapHeight),
            0);

        if (manager.currentCheckPointTransform != null)
        {
            if (!mapTargetIndicator.enabled)
                mapTargetIndicator.enabled = true;

            // Adding mapHolder's position moves the checkpoint into frame space, where it is
            // clamped to the visible bounds. Subtracting it again gives the marker's local
            // position, so an off-screen checkpoint sits on the frame edge.
            Vector3 targetIndicatorPos = WorldPositionToMapLocalPosition(manager.currentCheckPointTransform.position) + mapHolder.localPosition;

            targetIndicatorPos = new Vector3(
                Mathf.Clamp(targetIndicatorPos.x, mapBottomLeftBoundary.localPosition.x, mapTopRightBoundary.localPosition.x),
                Mathf.Clamp(targetIndicatorPos.y, mapBottomLeftBoundary.localPosition.y, mapTopRightBoundary.localPosition.y),
                0
                );

            mapTargetIndicatorHolder.localPosition = targetIndicatorPos - mapHolder.localPosition;
            // The marker pulses between 0.833 and about 1.166 scale.
            mapTargetIndicatorHolder.localScale = ONHIHDEFEDL.EODNLADKECG * (0.833f + Mathf.PingPong(Time.unscaledTime * 2, 0.333f));
        }
        else
        {
            if (mapTargetIndicator.enabled)
                mapTargetIndicator.enabled = false;
        }
    }

    public void InitializeMap()
    {
        // The first call creates all lists. Later calls only clear terrainWaypoints and keep the
        // indicator pool.
        if (terrainWaypoints == null)
        {
            terrainWaypoints = new List<Vector3>();
            pathIndicatorHolders = new List<Transform>();
            pathIndicatorGOs = new List<GameObject>();
            pathIndicators = new List<UISprite>();
            terrainPath = new List<Vector3>();
        }
        else
        {
            terrainWaypoints.Clear();
        }

        EnableTimeControls();

        lastSelectedIndex = -1;
        autoAssignIter = -1;

        // Resets to no selection, with panning and selection both off until TogglePanning and
        // SetVesselSelectionEnabled turn them on.
        screenState = MapUIScreenState.None;

        currentNavalVesselBlip = null;

        NGUITools.SetActive(vesselSelectCircle, true);

        HidePathIndicators();

        ResetMapToIdealZoom();

        isMapInteractable = false;
        isVesselSelectable = false;
    }

    // From MapManager.FrameUpdate.cs, which stays out of the build; DetermineMapState shows the plotted path with it.
    void UpdateMapPath(NavalVesselControl nvControl)
    {
        //first see if map size has changed
        //if so, clamp index from last mapsize to new map size
        var clampToIndex = 5;
        // Indicator size depends on the zoom target: 2 at or below the middle stop, 7 near the
        // maximum, and 5 otherwise. The sprites are resized only when this bucket changes.
        if (targetMapZoom <= midMapZoom + 0.1f) clampToIndex = 2;
        else if (targetMapZoom >= maxMapZoom - 0.1f) clampToIndex = 7;
        if (lastSelectedIndex != clampToIndex)
        {
            lastSelectedIndex = clampToIndex;
            var count = pathIndicators.Count;
            // The resize loop stops at the first null entry.
            for (iterIndex = 0; iterIndex < count && pathIndicators[iterIndex] != null; iterIndex++)
            {
                pathIndicators[iterIndex].width = clampToIndex;
                pathIndicators[iterIndex].height = clampToIndex;
            }
        }
        

        //now first add any extra indicators that are needed
        //and then without an else if just check to see if we have to remove some of the current ones
        List<Vector3> userProvidedPath = currentNavalVesselBlip.linkedNavalVessel.userProvidedPath;
        // Grows the pool until there is at least one indicator per path point.
        int pathCount = userProvidedPath.Count;
        int indicatorCount = pathIndicators.Count;
        for (iterIndex = 0; iterIndex < pathCount - indicatorCount; iterIndex++)
        {
            var newIndicatorGO = GameObject.Instantiate(vesselPathIndicatorPrefab, ONHIHDEFEDL.ADNIDKGMIJB, ONHIHDEFEDL.GPAMDEPDHJN);
            var newIndicatorHolder = newIndicatorGO.transform;
            var newIndicator = newIndicatorGO.GetComponent<UISprite>();

            newIndicatorHolder.SetParent(pathHolder);
            newIndicatorHolder.localPosition = ONHIHDEFEDL.ADNIDKGMIJB;
            newIndicatorHolder.localScale = ONHIHDEFEDL.EODNLADKECG;

            newIndicator.enabled = true;

            pathIndicatorGOs.Add(newIndicatorGO);
            pathIndicatorHolders.Add(newIndicatorHolder);
            pathIndicators.Add(newIndicator);
        }

        indicatorCount = pathIndicators.Count;
        for (iterIndex = 0; iterIndex < indicatorCount; iterIndex++)
        {
            // Indicators show only while timeScale is below 0.5, and each one is placed at its
            // path point in map space. Extra indicators are hidden.
            if (iterIndex < pathCount && Time.timeScale < 0.5f)
            {
                if (!pathIndicators[iterIndex].enabled)
                {
                    pathIndicators[iterIndex].enabled = true;
                }

                pathIndicatorHolders[iterIndex].localPosition = WorldPositionToMapLocalPosition(userProvidedPath[iterIndex]);
            }
            else if (pathIndicators[iterIndex].enabled)
            {
                pathIndicators[iterIndex].enabled = false;
            }
        }

        // The end arrow needs more than five points, no terrain warning and fully stopped time.
        // The first condition also keeps the index pathCount - 3 valid.
        if (pathCount > 5 && !pathHittingTerrainIndicator.enabled && Time.timeScale == 0f)
        {
            if (!pathEndTriangle.enabled)
            {
                pathEndTriangle.enabled = true;
            }

            pathEndTriangleHolder.localPosition = pathIndicatorHolders[pathCount - 1].localPosition;
            // The arrow's heading comes from the last indicator and the one two places before it,
            // passed through ABDEJENPGDI. The angle is atan2 of z over x, converted to degrees by
            // 180/π.
            var lastIndicatorPos = ABDEJENPGDI(pathIndicatorHolders[pathCount - 1].localPosition);
            var secondLastIndicatorPos = ABDEJENPGDI(pathIndicatorHolders[pathCount - 3].localPosition);
            var dir = lastIndicatorPos - secondLastIndicatorPos;
            pathEndTriangleHolder.localRotation = Quaternion.Euler(
                0f,
                0f,
                57.29578f * Mathf.Atan2(dir.z, dir.x)
            );
        }
        else if (pathEndTriangle.enabled)
        {
            pathEndTriangle.enabled = false;
        }

        // The first indicator is always hidden after the loop, whatever the loop set it to.
        if (pathIndicators.Count > 0 && pathIndicators[0].enabled)
        {
            pathIndicators[0].enabled = false;
        }
    }
}
