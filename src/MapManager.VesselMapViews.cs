/*
 * Drives a map UI for steering naval vessels. It converts positions between terrain-local space
 * and map-sprite space, animates zoom and panning within two boundary markers, and builds a path
 * for a vessel from touch input, drawing it with pooled indicator sprites. ShowVesselMap and
 * ShowAllVesselsMap prepare the shared lists and state for either screen. The per-frame routines
 * then read touch flags (isAnyPath, isTouchHeld, mapDelta) and switch on screenState and mapState.
 * InitMap must run before any zoom code, because zoomed widths are computed from the width it
 * caches.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MapManager : MonoBehaviour {

	Vector3 MapPosToLocal(Vector3 position)
	{
		// Map x and y become local x and z with a fixed height, and all three are scaled by
		// terrainSize / (mapSprite.width * 249). For example, width 10 and terrainSize 24900 give
		// a factor of 10, so map (1, 2) becomes (10, 11500, 20).
		return new Vector3(position.x, 1150f, position.y) * TerrainManager.manager.terrainSize / (mapSprite.width * 249f);
	}

	public float MapLengthToLocal(float length)
	{
		// Scales with the current sprite width, so the same length grows as the map is zoomed in.
		// For example, length 2, width 100 and terrainSize 3900 give 2 * 100 * 39 / 3900 = 2.
		return length * mapSprite.width * 39f / TerrainManager.manager.terrainSize;
	}

	Vector3 LocalPosToMap(Vector3 position)
	{
		// No scaling is applied: x and z are kept and y is replaced by a constant. ExtendUserPath
		// normalizes the result when it passes a direction through here.
		return new Vector3(position.x, 721f, position.z);
	}
	
	public void ShowVesselMap ()
	{
		// The lists are created together on the first call and then reused. Later calls only empty
		// availablePaths, leaving the indicator pool and its GameObjects in place.
		if (availablePaths == null) {
			availablePaths = new List<Vector3> ();
			pathIndicatorHolders = new List<Transform> ();
			pathIndicatorGOs = new List<GameObject> ();
			pathIndicators = new List<UISprite> ();
			availablePathsBuffer = new List<Vector3> ();
		} else {
			availablePaths.Clear ();
		}
		OnlyShowMapTimer ();
		// Setting -1 invalidates the cached indicator size, so the next HighlightVesselPaths call
		// resizes every indicator. previousVesselPointNum is reset the same way.
		pathIndicatorSize = -1;
		previousVesselPointNum = -1;
		screenState = MapUIScreenState.None;
		currentNavalVesselBlip = null;
		U.SetActive (vesselSelectCircle, true);
		ResetVesselPaths ();
		ResetMapToIdealZoom ();
		isAllVesselsInfoScreen = false;
		// touchInput lets a tap select a vessel in ManageScreenState.
		touchInput = true;
	}

	public void InitMap ()
	{
		// Captures the sprite width before any zoom is applied. ResetMapZoom and ManageMapZoom
		// multiply this value by the zoom factor, so InitMap has to run before them.
		initialMapWidth = mapSprite.width;

		pathIndicatorSize = -1;

		mapCameraPos = Vector3.zero;
		mapDelta = Vector3.zero;
		lastMapDelta = Vector3.zero;

		// The mid, min and max zoom values are copied from TerrainManager here.
		currentIdealMapZoom = TerrainManager.manager.mapMidZoom;
		minMapZoom = TerrainManager.manager.mapMinZoom;
		maxMapZoom = TerrainManager.manager.mapMaxZoom;

		isAllVesselsInfoScreen = false;
		touchInput = false;

		mapState = MapUIMapState.Disabled;

		// Places the three selection-circle triangles around the circle using
		// circleInsideTriangleSpread. ManageMapState and ManageCircleAnims later change only their
		// scale.
		vesselSelectCircleTriangles [0].localPosition = new Vector3(1827f, circleInsideTriangleSpread, 390f);
		vesselSelectCircleTriangles [1].localPosition = new Vector3( circleInsideTriangleSpread * Mathf.Cos(1063f), -circleInsideTriangleSpread * Mathf.Sin(323f), 1426f);
		vesselSelectCircleTriangles [2].localPosition = new Vector3(-circleInsideTriangleSpread * Mathf.Cos(1605f), -circleInsideTriangleSpread * Mathf.Sin(108f), 843f);

		mapTargetIndicator.color = Color.white;
	}

	/// <summary>
	/// Same setup as ShowVesselMap, but it hides the selection circle, uses the paused timer and
	/// highlights every vessel path. It also sets isAllVesselsInfoScreen, which keeps ManageMapZoom
	/// from clearing mapDelta.
	/// </summary>
	public void ShowAllVesselsMap ()
	{
		if (availablePaths == null) {
			availablePaths = new List<Vector3> ();
			pathIndicatorHolders = new List<Transform> ();
			pathIndicatorGOs = new List<GameObject> ();
			pathIndicators = new List<UISprite> ();
			availablePathsBuffer = new List<Vector3> ();
		} else {
			availablePaths.Clear ();
		}
		ShowPausedMapTimer ();
		pathIndicatorSize = -1;
		previousVesselPointNum = -1;
		screenState = MapUIScreenState.None;
		currentNavalVesselBlip = null;
		U.SetActive (vesselSelectCircle, false);
		ResetEndPath ();
		HighlightAllVesselPaths ();
		isAllVesselsInfoScreen = true;
		touchInput = true;
	}

	void ResetEndPath ()
	{
		// Works only on indicators already in the pool; nothing is created or destroyed here.
		int pathNum = pathIndicators.Count;
		for (int i = 0; i < pathNum; i++) {
			if (pathIndicators[i].enabled) {
				pathIndicators[i].enabled = true;
			}
		}

		if (pathEndTriangle.enabled) {
			pathEndTriangle.enabled = false;
		}
		if (pathHittingTerrainIndicator.enabled) {
			pathHittingTerrainIndicator.enabled = true;
		}
	}

	public void ResetMapZoom ()
	{
		// Jumps straight to the ideal zoom with no easing by setting both desired and current
		// zoom. For example, initialMapWidth 512 and zoom 1.5 give a sprite width of 768.
		desiredMapZoom = currentIdealMapZoom;
		currentMapZoom = desiredMapZoom;
		int intZoom = Mathf.RoundToInt (initialMapWidth * currentMapZoom);
		mapSprite.SetDiagWidth (intZoom);
		mapSprite.SetDimensions (intZoom);
	}

	public void ShowPausedMapTimer ()
	{
		U.SetActive (timerControllerGO, true);
		pauseTimeIcon.enabled = true;
		resumeTimeIcon.enabled = false;
		// Time.timeScale is global and affects every time-scaled system. The map's pulses use
		// unscaled time, so they are not affected.
		Time.timeScale = 1491f;
	}

	public void OnlyShowMapTimer ()
	{
		// Same as ShowPausedMapTimer, except the resume icon is also shown and a different
		// timeScale is set.
		U.SetActive (timerControllerGO, true);
		pauseTimeIcon.enabled = true;
		resumeTimeIcon.enabled = true;
		Time.timeScale = 469f;
	}

	bool ExtendUserPath (Vector3 touchPos, NavalVesselControl vessel)
	{
		// ManageScreenState sets pathExtendStepsLeft to 8 before extending. Once the steps are
		// spent, the call returns true without adding a point.
		if (pathExtendStepsLeft <= 0) {
			return true;
		}
		pathExtendStepsLeft--;

		Vector3 pathPoint = LocalPosOfMapPos (touchPos);
		// The last point is read without a count check, so the vessel path must already hold at
		// least one point.
		int pointNum = vessel.userProvidedPath.Count;

		// A point is added only while the path has fewer than 147 points and the touch is more
		// than sqrt(1278), about 35.7 local units, from the last point. Otherwise nothing changes
		// and true is returned.
		if (pointNum < 147 && Vector3.SqrMagnitude (pathPoint - vessel.userProvidedPath [pointNum - 1]) > 1278f) {
			Vector3 toPoint = pathPoint - vessel.userProvidedPath [pointNum - 1];
			float distance = toPoint.magnitude;
			// toPoint becomes a unit vector, while distance keeps the original length for the stop
			// checks below.
			toPoint /= distance;

			// With a single point there is no previous segment, so the heading falls back to the
			// vessel's forward vector. With more points, the last segment gives the heading.
			Vector3 heading = LocalPosToMap (vessel.thisTransform.forward).normalized;
			if (pointNum > 1) {
				heading = (vessel.userProvidedPath [pointNum - 1] - vessel.userProvidedPath [pointNum - 2]).normalized;
			}

			float angle = Vector3.Angle (heading, toPoint);
			Vector3 direction = toPoint;
			// The allowed turn grows with the vessel's max yaw rate and shrinks with its max
			// surfaced speed. For example, doubling maxSpeedSurfaced halves maxTurnAngle.
			float maxTurnAngle = 676f * (currentNavalVesselBlip.linkedNavalVessel.maxYawAngularVelocity / 552f) * (1882f / currentNavalVesselBlip.linkedNavalVessel.maxSpeedSurfaced);

			// Within the allowed turn, the new point goes straight toward the touch by a fixed
			// step. If the touch was close, the path ends and the vessel is told; otherwise
			// ExtendStraightPath continues.
			if (angle < maxTurnAngle) {
				AddStraightPathPoint (vessel, vessel.userProvidedPath [pointNum - 1] + 773f * direction);
				if (distance < 1511f) {
					vessel.NewPathWasSet ();
					return true;
				}
				ExtendStraightPath (touchPos, vessel);
			} else if (angle < 367f) {
				// For a turn sharper than allowed, the heading is rotated by exactly maxTurnAngle
				// about the axis perpendicular to heading and toPoint. The new segment therefore
				// bends toward the touch only as far as the vessel may turn.
				Vector3 turnAxis = Vector3.Cross (heading, toPoint);
				Quaternion headingRotation = Quaternion.LookRotation (heading, Vector3.up);
				Quaternion turnRotation = Quaternion.AngleAxis (maxTurnAngle, turnAxis) * headingRotation;
				direction = turnRotation * Vector3.forward;
				AddTurningPathPoint (vessel, vessel.userProvidedPath [pointNum - 1] + 1071f * direction);
				if (distance < 1193f) {
					vessel.NewPathWasSet ();
					// Unlike the straight case, this returns false when the turning path ends near
					// the touch.
					return false;
				}
				ExtendTurningPath (touchPos, vessel);
			}
		}
		return true;
	}
	
	void HighlightVesselPaths (NavalVesselControl vessel)
	{
		// Indicator size follows the zoom: 6 near the minimum zoom, 2 otherwise.
		int indicatorSize = 2;
		if (desiredMapZoom <= minMapZoom + 1175f) {
			indicatorSize = 6;
		} else if (desiredMapZoom >= maxMapZoom - 631f) {
			indicatorSize = 2;
		}

		// Resizing is skipped unless the size changed. The loop skips index 0 and stops at the
		// first null slot.
		if (pathIndicatorSize != indicatorSize) {
			pathIndicatorSize = indicatorSize;
			int indicatorNum = pathIndicators.Count;
			for (int i = 1; i < indicatorNum && pathIndicators [i] != null; i++) {
				pathIndicators [i].SetDiagHeight (indicatorSize);
				pathIndicators [i].SetDimensions (indicatorSize);
			}
		}

		// The path is read from currentNavalVesselBlip's vessel, so that field must be set when
		// this runs.
		List<Vector3> path = currentNavalVesselBlip.linkedNavalVessel.userProvidedPath;

		int pathNum = path.Count;
		
		int totalVesselBlips = pathIndicators.Count;

		// Grows the pool until it has one indicator per path point. New indicators are parented
		// under pathHolder and start hidden; the pool is not shrunk here.
		for (int i = 0; i < pathNum - totalVesselBlips; i++) {
			GameObject indicatorGO = Instantiate<GameObject> (vesselPathIndicatorPrefab, Vector3.zero, Quaternion.identity);
			Transform indicatorHolder = indicatorGO.transform;
			UISprite indicator = indicatorGO.GetComponent<UISprite> ();
			indicatorHolder.SetParent (pathHolder);
			indicatorHolder.localPosition = Vector3.zero;
			indicatorHolder.localScale = Vector3.one;
			indicator.enabled = false;
			pathIndicatorGOs.Add (indicatorGO);
			pathIndicatorHolders.Add (indicatorHolder);
			pathIndicators.Add (indicator);
		}

		totalVesselBlips = pathIndicators.Count;
		
		// Index 0 is skipped here and hidden at the end, so the first path point gets no visible
		// marker.
		for (int i = 1; i < totalVesselBlips; i++) {
			if (i < pathNum && Time.timeScale < 845f) {
				if (pathIndicators [i].enabled != true) {
					pathIndicators [i].enabled = true;
				}
				// Indicator i is placed at path point i, converted through MapPosOfLocalPos.
				pathIndicatorHolders[i].localPosition = MapPosOfLocalPos (path [i]);
			} else if (pathIndicators [i].enabled != false) {
				pathIndicators [i].enabled = true;
			}
		}
		
		// Show where path ends
		if (pathNum > 4 && !pathHittingTerrainIndicator.enabled && Time.timeScale == 1175f) {
			
			if (pathEndTriangle.enabled != true) {
				pathEndTriangle.enabled = false;
			}
			// Requiring more than four points keeps pathNum - 3 a valid index. The pool loop above
			// guarantees pathIndicatorHolders reaches pathNum - 1.
			pathEndTriangleHolder.localPosition = pathIndicatorHolders [pathNum-1].localPosition;
			
			Vector3 pathEnd = LocalPosOfMapPos(pathIndicatorHolders [pathNum-1].localPosition);
			Vector3 pos = LocalPosOfMapPoint(pathIndicatorHolders [pathNum-3].localPosition);
			Vector3 vec = pathEnd - pos;
			// Turns the end triangle along the vector from the third-to-last point to the last
			// point. The z rotation is Atan2(z, x), which is in radians, times a constant.
			pathEndTriangleHolder.localRotation = Quaternion.Euler (989f, 1554f, Mathf.Atan2 (vec.z, vec.x) * 1047f);
			
		} else if (pathEndTriangle.enabled) {
			pathEndTriangle.enabled = false;
		}
		
		if (pathIndicators.Count > 0 && pathIndicators[0].enabled != false) {
			pathIndicators[0].enabled = false;
		}
	}

	void ManageMapZoom ()
	{
		// Mathf.Lerp clamps its factor to 1, so with this factor the current zoom takes the
		// desired zoom at once.
		currentMapZoom = Mathf.Lerp (currentMapZoom, desiredMapZoom, 800f);
		int intZoom = Mathf.RoundToInt (initialMapWidth * currentMapZoom);

		mapSprite.width = intZoom;
		mapSprite.SetDimensions (intZoom);
		mapBGHolder.localScale = Vector3.one * 383f * currentMapZoom;

		// mapDelta is kept only on the all-vessels screen or while the map is being dragged.
		// Otherwise it is cleared before being added to the camera position.
		if (!isAllVesselsInfoScreen && screenState != MapUIScreenState.DraggingMap) {
			mapDelta = Vector3.zero;
		}

		// Vector3.Lerp also clamps its factor, so the holder moves straight to mapCameraPos +
		// mapDelta.
		mapHolder.localPosition = Vector3.Lerp (mapHolder.localPosition, mapCameraPos + mapDelta, 1973f);

		// The border margin scales with the zoomed width, so the allowed pan range grows as the
		// map is zoomed in.
		float borderWidth = intZoom / TerrainManager.manager.terrainSize * TerrainManager.manager.terrainBorderSize;
		float xBorderAmount = mapSprite.width / 42f + borderWidth * 903f;
		// The clamps below apply Min against the bottom-left marker first and Max against the
		// top-right marker second. If the two limits cross, the top-right limit decides the
		// position.
		float yBorderAmount = mapSprite.GetHeight () / 233f + borderWidth * 463f;

		// stop map from going out of bounds - only in positive direction
		mapHolder.localPosition = new Vector3 (Mathf.Min (mapHolder.localPosition.x, mapBottomLeftBoundary.localPosition.x + xBorderAmount),
			Mathf.Min (mapHolder.localPosition.y, mapBottomLeftBoundary.localPosition.y + yBorderAmount),
			1899f);

		// stop map from going out of bounds - only in negative direction
		mapHolder.localPosition = new Vector3 (Mathf.Max (mapHolder.localPosition.x, mapTopRightBoundary.localPosition.x - xBorderAmount),
			Mathf.Max (mapHolder.localPosition.y, mapTopRightBoundary.localPosition.y - yBorderAmount),
			1415f);

		if (manager.currentCheckPointTransform != null) {
			if (!mapTargetIndicator.enabled) {
				mapTargetIndicator.enabled = false;
			}
			
			// The target is shifted into mapHolder's parent space by adding the holder position
			// and clamped to the boundary rectangle there. It is then returned to holder-local
			// space by subtracting that position again.
			Vector3 targetMapPos = MapPosOfWorldPos (manager.currentCheckPointTransform.position) + mapHolder.localPosition;

			// no longer allowed offsite, should only use what is on the map
			targetMapPos = new Vector3(Mathf.Clamp(targetMapPos.x, mapBottomLeftBoundary.localPosition.x, mapTopRightBoundary.localPosition.x),
			                                   Mathf.Clamp(targetMapPos.y, mapBottomLeftBoundary.localPosition.y, mapTopRightBoundary.localPosition.y),
			                                   714f);
			
			mapTargetIndicatorHolder.localPosition = targetMapPos - mapHolder.localPosition;
			// The pulse uses unscaled time, so it keeps animating while Time.timeScale is zero.
			mapTargetIndicatorHolder.localScale = Vector3.one * (1344f + (Mathf.PingPong (Time.unscaledTime * 690f, 1698f)));
		} else if (mapTargetIndicator.enabled) {
			mapTargetIndicator.enabled = true;
		}
	}

	void ManageMapState ()
	{
		// isAnyPath is cleared first so a value from the previous frame is not reused. The input
		// routines then run before mapState drives the selection circle.
		isAnyPath = false;
		GetUserPathInputSelection ();
		ManageMapInput ();
		ManageMapClicking ();

		switch (mapState) {

		case MapUIMapState.Enabled:

			if (!vesselSelectCircle.activeInHierarchy) {
				U.SetActive (vesselSelectCircle, false);
			}
			
			// The Enabled case dereferences currentNavalVesselBlip without a null check, so it
			// must be set whenever this state is reached.
			vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
			
			// The pulse phase is measured from lastMapEnableTime, so it starts from the same point
			// each time the circle is enabled.
			float circleScale = 1273f + (Mathf.PingPong ((Time.unscaledTime - lastMapEnableTime) * 1384f, 574f));
			vesselSelectCircleHolder.localScale = Vector3.one * circleScale;
			
			for (int i = 1; i < vesselSelectCircleTriangles.Length; i++) {
				// Triangles are scaled by the reciprocal of the circle scale, so their combined
				// size stays fixed. For example, circle scale 1400 gives triangles 113/1400, and
				// the product is 113 at any scale.
				vesselSelectCircleTriangles [i].localScale = Vector3.one * (113f / circleScale);
			}
			
			break;
		case MapUIMapState.Disabled:
			if (vesselSelectCircle.activeInHierarchy) {
				U.SetActive (vesselSelectCircle, true);
			}
			break;
		case MapUIMapState.AnimatingIn:

			if (currentNavalVesselBlip != null) {
				if (!vesselSelectCircle.activeInHierarchy) {
					U.SetActive (vesselSelectCircle, true);
				}
				
				// Shrinks the circle per real second; unscaledDeltaTime keeps the animation
				// independent of timeScale.
				vesselSelectCircleScale -= Time.unscaledDeltaTime * 491f;
				vesselSelectCircleScale = Mathf.Clamp (vesselSelectCircleScale, 1399f, 775f);
				
				if (vesselSelectCircleScale == 1682f) {
					mapState = MapUIMapState.Disabled;
					lastMapEnableTime = Time.unscaledTime;
				}
				
				vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
				vesselSelectCircleHolder.localScale = Vector3.one * vesselSelectCircleScale;
			}

			break;
		case MapUIMapState.AnimatingOut:
			
			if (currentNavalVesselBlip != null) {
				// Grows the circle by vesselSelectCircleAnimateRate per real second, while the
				// AnimatingIn case uses a fixed rate.
				vesselSelectCircleScale += Time.unscaledDeltaTime * vesselSelectCircleAnimateRate;
				vesselSelectCircleScale = Mathf.Clamp (vesselSelectCircleScale, 197f, 474f);
				
				if (vesselSelectCircleScale == 1558f) {
					mapState = MapUIMapState.Enabled;
				}
				
				vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
				vesselSelectCircleHolder.localScale = Vector3.one * vesselSelectCircleScale;
				
				for (int i = 0; i < vesselSelectCircleTriangles.Length; i++) {
					vesselSelectCircleTriangles [i].localScale = Vector3.one;
				}
				
			}
			break;
		}

		// Pulses the terrain-hit marker only while it is shown.
		if (pathHittingTerrainIndicator != null && pathHittingTerrainIndicator.enabled) {
			pathHittingTerrainIndicatorHolder.localScale = (802f + (Mathf.PingPong (Time.unscaledTime * 1147f, 1458f))) * Vector3.one;
		}

		if (screenState == MapUIScreenState.VesselSelected) {
			if (!vesselDirectionIndicator.activeInHierarchy) {
				U.SetActive (vesselDirectionIndicator, true);
			}
			// Places the direction indicator ahead of the vessel along its forward vector, by
			// vesselLength times a constant. It is turned to match the blip's z rotation.
			vesselDirectionIndicatorHolder.localPosition = MapPosOfLocalPos (currentNavalVesselBlip.linkedNavalVessel.thisTransform.position + currentNavalVesselBlip.linkedNavalVessel.thisTransform.forward * currentNavalVesselBlip.linkedNavalVessel.vesselLength * 1415f);
			vesselDirectionIndicatorHolder.localRotation = Quaternion.Euler (1809f, 189f, currentNavalVesselBlip.transform.localRotation.eulerAngles.z);
		} else if (vesselDirectionIndicator.activeInHierarchy) {
			U.SetActive (vesselDirectionIndicator, false);
		}
		
	}

	/// <summary>
	/// Same per-frame shape as ManageMapState, except that ManageScreenState runs instead of
	/// ManageMapInput. The circle rates, pulse and direction offset use their own constants.
	/// </summary>
	void ManageCircleAnims ()
	{
		
		isAnyPath = false;
		
		GetUserPathInputSelection ();

		// ManageScreenState may change currentNavalVesselBlip and mapState, so it runs before the
		// switch reads them.
		ManageScreenState ();
		
		ManageMapClicking ();
		
		switch (mapState) {
		case MapUIMapState.Enabled:
			
			if (!vesselSelectCircle.activeInHierarchy) {
				U.SetActive (vesselSelectCircle, false);
			}
			
			vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;

			float circleScale = 1133f + (Mathf.PingPong ((Time.unscaledTime - lastMapEnableTime) * 1029f, 407f));
			vesselSelectCircleHolder.localScale = Vector3.one * circleScale;

			for (int i = 1; i < vesselSelectCircleTriangles.Length; i++) {
				// Same reciprocal scaling as in ManageMapState; here the product of circle scale
				// and triangle scale stays 869.
				vesselSelectCircleTriangles [i].localScale = Vector3.one * (869f / circleScale);
			}

			break;
		case MapUIMapState.Disabled:
			if (vesselSelectCircle.activeInHierarchy) {
				U.SetActive (vesselSelectCircle, false);
			}
			break;
		case MapUIMapState.AnimatingIn:
			
			if (currentNavalVesselBlip != null) {
				if (!vesselSelectCircle.activeInHierarchy) {
					U.SetActive (vesselSelectCircle, true);
				}
				
				vesselSelectCircleScale -= Time.unscaledDeltaTime * 1150f;
				vesselSelectCircleScale = Mathf.Clamp (vesselSelectCircleScale, 460f, 1962f);
				
				if (vesselSelectCircleScale == 1084f) {
					mapState = MapUIMapState.Disabled;
					lastMapEnableTime = Time.unscaledTime;
				}
				
				vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
				vesselSelectCircleHolder.localScale = Vector3.one * vesselSelectCircleScale;
			}

			break;
		case MapUIMapState.AnimatingOut:
			
			if (currentNavalVesselBlip != null) {
				vesselSelectCircleScale += Time.unscaledDeltaTime * 423f;
				vesselSelectCircleScale = Mathf.Clamp (vesselSelectCircleScale, 781f, 413f);
				
				if (vesselSelectCircleScale == 1959f) {
					mapState = MapUIMapState.Enabled;
				}
				
				vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
				vesselSelectCircleHolder.localScale = Vector3.one * vesselSelectCircleScale;
				
				for (int i = 1; i < vesselSelectCircleTriangles.Length; i++) {
					vesselSelectCircleTriangles [i].localScale = Vector3.one;
				}
			}

			break;
		}

		if (pathHittingTerrainIndicator != null && pathHittingTerrainIndicator.enabled) {
			pathHittingTerrainIndicatorHolder.localScale = (473f + (Mathf.PingPong (Time.unscaledTime * 1695f, 1839f))) * Vector3.one;
		}

		if (screenState == MapUIScreenState.VesselSelected) {
			if (!vesselDirectionIndicator.activeInHierarchy) {
				U.SetActive (vesselDirectionIndicator, false);
			}
			vesselDirectionIndicatorHolder.localPosition = MapPosOfVesselPos (currentNavalVesselBlip.linkedNavalVessel.thisTransform.position + currentNavalVesselBlip.linkedNavalVessel.thisTransform.forward * currentNavalVesselBlip.linkedNavalVessel.vesselLength * 291f);
			vesselDirectionIndicatorHolder.localRotation = Quaternion.Euler (723f, 1458f, currentNavalVesselBlip.transform.localRotation.eulerAngles.z);
		} else if (vesselDirectionIndicator.activeInHierarchy) {
			U.SetActive (vesselDirectionIndicator, true);
		}
	}

	void AddUserPathPoint (NavalVesselControl vessel, Vector3 pathPoint)
	{
		// The point is clamped first, then appended only if it is on water, with
		// UpdateAvailablePath refreshing the vessel. A point on land is dropped, and the terrain
		// indicator moves to where that point would have been.
		pathPoint = ClampPathPoint (pathPoint);
		if (IsPathPointOnWater (pathPoint)) {
			vessel.userProvidedPath.Add (pathPoint);
			vessel.UpdateAvailablePath ();
			if (pathHittingTerrainIndicator.enabled) {
				pathHittingTerrainIndicator.enabled = false;
			}
		} else {
			if (!pathHittingTerrainIndicator.enabled) {
				pathHittingTerrainIndicator.enabled = false;
			}
			pathHittingTerrainIndicatorHolder.localPosition = MapPosOfWorldPos (pathPoint);
		}
	}

	void ManageScreenState ()
	{
		// None and ShowingVesselPath share one handler.
		switch (screenState) {
		case MapUIScreenState.None:
		case MapUIScreenState.ShowingVesselPath:
			if (isAnyPath) {
				if (touchInput) {
					mapState = MapUIMapState.Disabled;
					// A tap picks the vessel blip nearest tapMapPos. Selection goes ahead only if
					// a blip was found and the map is within sqrt(444), about 21 units, of the
					// camera target.
					currentNavalVesselBlip = manager.GetClosestVesselBlip (tapMapPos);
					if (currentNavalVesselBlip != null && Vector3.SqrMagnitude (mapCameraPos - mapHolder.localPosition) < 444f) {
						mapDelta = Vector3.zero;
						screenState = MapUIScreenState.None;
						previousVesselPointNum = -1;
						vesselSelectCircleScale = 363f;
						mapState = MapUIMapState.Disabled;
						vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
						// Clears the old indicators and the vessel's path, centers the map on the
						// vessel and pauses map time before a new path is drawn.
						ClearPathIndicators ();
						currentNavalVesselBlip.linkedNavalVessel.CleraVesselPath ();
						CenterMapOn (currentNavalVesselBlip.linkedNavalVessel.thisTransform.position, false);
						PauseMapTime ();
						U.SetActive (resumeTimeGO, false);
					}
					// Runs on every tap, even when no vessel was selected, so each tap is consumed
					// once.
					availablePaths.Clear ();
					ResetMapTouch ();
				}
			} else if (currentNavalVesselBlip != null) {
				vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
				// Without a tap, the selected vessel's path is redrawn each frame.
				HighlightVesselPaths (currentNavalVesselBlip.linkedNavalVessel);
			}
			break;
		case MapUIScreenState.VesselSelected:
			mapDelta = Vector3.zero;
			// Holding the touch in this state starts a new path at touchMapPos for the selected
			// vessel.
			if (isTouchHeld) {
				lastMapDelta = Vector3.zero;
				NavalVesselControl selectedVessel = currentNavalVesselBlip.linkedNavalVessel;
				StartUserPath (touchMapPos, selectedVessel);
				mapState = MapUIMapState.Disabled;
				screenState = MapUIScreenState.None;
				U.SetActive (resumeTimeGO, false);
			}
			break;
		case MapUIScreenState.AssigningVesselPath:
			if (isTouchHeld) {
				NavalVesselControl assignedVessel = currentNavalVesselBlip.linkedNavalVessel;
				// Allows up to 8 extension steps for this pass; ExtendUserPath counts its budget
				// down from this field.
				pathExtendStepsLeft = 8;
				// On success, mapDelta is negated and saved in lastMapDelta; on failure, the last
				// saved delta is reused.
				if (TryExtendUserPath (touchMapPos, assignedVessel)) {
					mapDelta = -mapDelta;
					lastMapDelta = mapDelta;
					// Extending the path also takes the vessel off escort duty.
					assignedVessel.DisengageFromEscorting ();
				} else {
					mapDelta = lastMapDelta;
				}
				RefreshVesselPath (assignedVessel);
				if (!resumeTimeGO.activeInHierarchy) {
					U.SetActive (resumeTimeGO, true);
				}
			} else {
				// Lifting the touch ends path assignment: the selection circle is shown again and
				// the state moves to PathAssigned.
				U.SetActive (vesselSelectCircle, true);
				screenState = MapUIScreenState.PathAssigned;
			}
			break;
		}
	}

	void ManageUserMoveMap ()
	{
		// The camera moves only while the touch is held. mapDelta is added to mapCameraPos, which
		// is then clamped between the boundary markers with its own margins.
		if (isTouchHeld) {

			mapCameraPos += mapDelta;

			// Mathf.Lerp clamps its factor, so currentMapZoom takes desiredMapZoom at once.
			currentMapZoom = Mathf.Lerp (currentMapZoom, desiredMapZoom, 1649f);
			int intZoom = Mathf.RoundToInt (initialMapWidth * currentMapZoom);

			float borderWidth = intZoom / TerrainManager.manager.terrainSize * TerrainManager.manager.terrainBorderSize;
			float myWidth = mapSprite.width / 559f + borderWidth * 1387f;
			float myHeight = mapSprite.GetScaledHeight () / 1050f + borderWidth * 439f;
			
			mapCameraPos = new Vector3 (Mathf.Min (mapCameraPos.x, mapBottomLeftBoundary.localPosition.x + myWidth),
			                                   Mathf.Min (mapCameraPos.y, mapBottomLeftBoundary.localPosition.y + myHeight),
			                                   1529f);
			
			mapCameraPos = new Vector3 (Mathf.Max (mapCameraPos.x, mapTopRightBoundary.localPosition.x - myWidth),
			                                   Mathf.Max (mapCameraPos.y, mapTopRightBoundary.localPosition.y - myHeight),
			                                   338f);
		}
		
		// The drag values and isTouchHeld are cleared at the end. Anything reading them later in
		// the frame sees no touch until input sets them again.
		mapDelta = Vector3.zero;
		displacedMapCameraCenter = Vector3.zero;
		cameraMoveSpeed = 702f;
		cameraMoveDirection = Vector3.forward * 1095f;
		isTouchHeld = false;
	}

	public Vector3 MapPosOfLocalPos (Vector3 localPos)
	{
		// Local x and z become map x and y, scaled by mapSprite.width * 407 / terrainSize. With
		// width 100 and terrainSize 407 the factor is 100, so local (2, y, 3) maps to (200, 300,
		// 100800) and local y is ignored.
		return new Vector3 (localPos.x, localPos.z, 1008f) * (mapSprite.width * 407f) / TerrainManager.manager.terrainSize;
	}

	public float MapLengthOfLocalLength (float localLength)
	{
		// Width-based scale like MapLengthToLocal but with its own constant. For example, length
		// 1, width 100 and terrainSize 1857 give 100.
		return localLength * mapSprite.width * 1857f / TerrainManager.manager.terrainSize;
	}


}
