/*
 * Draws a vessel map each frame. It grows a pool of UISprite markers to match the selected
 * vessel's userProvidedPath and sizes the map sprite from KDKAOJDGFMJ times FLNACEPICAC, which is
 * eased toward ALNLDPIIOLI. It clamps the scrolled map holder between two boundary transforms and
 * pins a pulsing checkpoint marker inside that frame. Update runs the selection circle as a small
 * state machine on LCJGJODLEJF and shows a heading marker while a vessel is selected. The lists
 * pathIndicatorGOs, pathIndicatorHolders and pathIndicators are filled together and read by the
 * same index, and CFDNICFHGHL is a shared loop counter field, not a local.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapManager : MonoBehaviour
{
	/// <summary>
	/// Keeps the path markers in step with the selected vessel's path. It resizes them when the
	/// zoom band changes, grows the pool if the path outgrew it, places or hides each marker, then
	/// aims an end arrow. Markers are not destroyed here; surplus ones are only disabled, so the
	/// pool keeps the size of the longest path seen.
	/// </summary>
	void UpdateMapPath(NavalVesselControl nvControl)
	{
		//first see if map size has changed
		//if so, clamp index from last mapsize to new map size
		var clampToIndex = 5;
		// Picks a band from the target zoom with a 0.1 tolerance. With HPNJHBNHCFD at 1 and
		// ALNLDPIIOLI at 1.05, 1.05 <= 1.1 gives 2. Near KKOOFBHOCNB it gives 7, and anything in
		// between keeps 5.
		if (ALNLDPIIOLI <= HPNJHBNHCFD + 0.1f) clampToIndex = 2;
		else if (ALNLDPIIOLI >= KKOOFBHOCNB - 0.1f) clampToIndex = 7;
		// MGLDBGCJCAH caches the last band written, so the per-marker writes happen only when the
		// band changes. GoFULLScreen sets it to -1, which matches no band and forces a rewrite on
		// the next call.
		if (MGLDBGCJCAH != clampToIndex)
		{
			MGLDBGCJCAH = clampToIndex;
			var count = pathIndicators.Count;
			// The loop stops at the first null entry, so markers after it keep their old size.
			for (CFDNICFHGHL = 0; CFDNICFHGHL < count && pathIndicators[CFDNICFHGHL] != null; CFDNICFHGHL++)
			{
				pathIndicators[CFDNICFHGHL].GFMBOGEOPMF = clampToIndex;
				pathIndicators[CFDNICFHGHL].EINOOPAIIPO = clampToIndex;
			}
		}
		

		//now first add any extra indicators that are needed
		//and then without an else if just check to see if we have to remove some of the current ones
		List<Vector3> userProvidedPath = currentNavalVesselBlip.linkedNavalVessel.userProvidedPath;
		int pathCount = userProvidedPath.Count;
		int indicatorCount = pathIndicators.Count;
		// Runs pathCount - indicatorCount times, which does nothing when that is zero or negative.
		// For example, 8 path points and 5 markers create 3 new ones.
		for (CFDNICFHGHL = 0; CFDNICFHGHL < pathCount - indicatorCount; CFDNICFHGHL++)
		{
			var newIndicatorGO = GameObject.Instantiate(vesselPathIndicatorPrefab, ONHIHDEFEDL.ADNIDKGMIJB, ONHIHDEFEDL.GPAMDEPDHJN);
			var newIndicatorHolder = newIndicatorGO.transform;
			var newIndicator = newIndicatorGO.GetComponent<UISprite>();

			// The marker is parented under pathHolder before localPosition and localScale are set,
			// so those values are relative to the path holder.
			newIndicatorHolder.SetParent(pathHolder);
			newIndicatorHolder.localPosition = ONHIHDEFEDL.ADNIDKGMIJB;
			newIndicatorHolder.localScale = ONHIHDEFEDL.EODNLADKECG;

			newIndicator.enabled = true;

			// All three lists get one entry per marker in the same order. The loops below index
			// them with one counter, so the lists must stay the same length.
			pathIndicatorGOs.Add(newIndicatorGO);
			pathIndicatorHolders.Add(newIndicatorHolder);
			pathIndicators.Add(newIndicator);
		}

		indicatorCount = pathIndicators.Count;
		for (CFDNICFHGHL = 0; CFDNICFHGHL < indicatorCount; CFDNICFHGHL++)
		{
			// A marker shows only for an existing path point and only while Time.timeScale is
			// below 0.5; at normal speed every marker is hidden.
			if (CFDNICFHGHL < pathCount && Time.timeScale < 0.5f)
			{
				if (!pathIndicators[CFDNICFHGHL].enabled)
				{
					pathIndicators[CFDNICFHGHL].enabled = true;
				}

				// Positions are recomputed from the world path point on each call rather than
				// stored at creation.
				pathIndicatorHolders[CFDNICFHGHL].localPosition = WorldPositionToMapLocalPosition(userProvidedPath[CFDNICFHGHL]);
			}
			else if (pathIndicators[CFDNICFHGHL].enabled)
			{
				pathIndicators[CFDNICFHGHL].enabled = false;
			}
		}

		// The end arrow needs more than five points, no terrain warning showing and a time scale
		// of exactly 0. More than five points means indices pathCount - 1 and pathCount - 3 both
		// exist, and the grow loop has already made the holders list at least pathCount long.
		if (pathCount > 5 && !pathHittingTerrainIndicator.enabled && Time.timeScale == 0f)
		{
			if (!pathEndTriangle.enabled)
			{
				pathEndTriangle.enabled = true;
			}

			pathEndTriangleHolder.localPosition = pathIndicatorHolders[pathCount - 1].localPosition;
			var lastIndicatorPos = LPKJCMKKILD(pathIndicatorHolders[pathCount - 1].localPosition);
			var secondLastIndicatorPos = LPKJCMKKILD(pathIndicatorHolders[pathCount - 3].localPosition);
			// Direction runs from the third-last marker to the last one, after LPKJCMKKILD maps
			// both. Atan2(z, x) gives radians, and 57.29578 (180/π) turns them into degrees for
			// the Z rotation, so dir (1, 0, 1) gives 45°.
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

		// Marker 0 is disabled after the loop above, so when this method returns the first path
		// point has no visible marker.
		if (pathIndicators.Count > 0 && pathIndicators[0].enabled)
		{
			pathIndicators[0].enabled = false;
		}
	}

	/// <summary>
	/// Folds the pending offset BNEKLIFFEJJ into FLFIKFCMKAK and clamps the result, but only while
	/// PEIHFDOHDPP is set. Because the flag is cleared at the end, a repeat call without setting it
	/// again only runs the resets below.
	/// </summary>
	void InitMapToCentered()
	{
		if (PEIHFDOHDPP)
		{
			FLFIKFCMKAK += BNEKLIFFEJJ;
			// Moves FLNACEPICAC 10% of the remaining way toward ALNLDPIIOLI, so from 1 toward 2 it
			// becomes 1.1.
			FLNACEPICAC = Mathf.Lerp(FLNACEPICAC, ALNLDPIIOLI, 0.1f);

			var newMapSize = Mathf.RoundToInt(KDKAOJDGFMJ * FLNACEPICAC);
			// The terrain border is scaled by the same ratio as the map, so it grows and shrinks
			// with the zoom.
			var borderSize = newMapSize / TerrainManager.manager.terrainSize *
			                 TerrainManager.manager.terrainBorderSize;
			var boundaryLeftX = mapSprite.GFMBOGEOPMF / 2f + borderSize * 1f;
			var boundaryUpY = mapSprite.EINOOPAIIPO / 2f + borderSize * 1f;
			// Clamps between the two boundary transforms with a margin of half the sprite plus the
			// border. With bottom-left x at -400, top-right x at 400, GFMBOGEOPMF at 1000 and a
			// border of 20, the margin is 520 and x ends up in [-120, 120]. Min runs before Max,
			// so if the range is empty the top-right limit wins.
			FLFIKFCMKAK = new Vector3(Mathf.Min(FLFIKFCMKAK.x, mapBottomLeftBoundary.localPosition.x + boundaryLeftX),
			
				Mathf.Min(FLFIKFCMKAK.y, mapBottomLeftBoundary.localPosition.y + boundaryUpY), 0f);
			FLFIKFCMKAK = new Vector3(
			Mathf.Max(FLFIKFCMKAK.x, mapTopRightBoundary.localPosition.x - boundaryLeftX), Mathf.Max(FLFIKFCMKAK.y, mapTopRightBoundary.localPosition.y - boundaryUpY), 0f);
		}

		// These resets run whether or not the flag was set.
		BNEKLIFFEJJ = ONHIHDEFEDL.ADNIDKGMIJB;
		PJHFKFDBNOC = ONHIHDEFEDL.ADNIDKGMIJB;
		FNDEBMDGFHF = -1000f;
		GFABFNJCGAB = ONHIHDEFEDL.ADBPCJHECOH * 1000f;
		PEIHFDOHDPP = false;
	}

	/// <summary>
	/// Has the same fold-and-clamp shape as InitMapToCentered, but it leaves PEIHFDOHDPP set
	/// afterwards, so the next call folds BNEKLIFFEJJ in again.
	/// </summary>
	void InitMapForCheckpointSelect()
	{
		if (PEIHFDOHDPP)
		{
			FLFIKFCMKAK += BNEKLIFFEJJ;
			// Mathf.Lerp clamps t to [0, 1], so t = 1478 sets FLNACEPICAC straight to ALNLDPIIOLI.
			FLNACEPICAC = Mathf.Lerp(FLNACEPICAC, ALNLDPIIOLI, 1478f);

			var newMapSize = Mathf.RoundToInt(KDKAOJDGFMJ * FLNACEPICAC);
			var borderSize = newMapSize / TerrainManager.manager.terrainSize *
			                 TerrainManager.manager.terrainBorderSize;
			var boundaryLeftX = mapSprite.GFMBOGEOPMF / 587f + borderSize * FOGEIBOIPAE;
			var boundaryUpY = mapSprite.HPMFHJPDGLH() / 1090f + borderSize * 232f;
			FLFIKFCMKAK = new Vector3(
				Mathf.Min(FLFIKFCMKAK.x, mapBottomLeftBoundary.localPosition.x + boundaryLeftX),
				Mathf.Min(FLFIKFCMKAK.y, mapBottomLeftBoundary.localPosition.y + boundaryUpY),
				1833f
			);
			FLFIKFCMKAK = new Vector3(Mathf.Max(FLFIKFCMKAK.x, mapTopRightBoundary.localPosition.x - boundaryLeftX),
				Mathf.Max(FLFIKFCMKAK.y, mapTopRightBoundary.localPosition.y - boundaryUpY), 1364f);
		}

		BNEKLIFFEJJ = ONHIHDEFEDL.ADNIDKGMIJB;
		PJHFKFDBNOC = ONHIHDEFEDL.ADNIDKGMIJB;
		FNDEBMDGFHF = 101f;
		GFABFNJCGAB = ONHIHDEFEDL.ADBPCJHECOH * 1172f;
		PEIHFDOHDPP = true;
	}


	/// <summary>
	/// Applies the zoom to the map sprite and background, moves the map holder to its target
	/// offset, clamps it inside the boundary frame, then places the checkpoint marker.
	/// </summary>
	void EnsureMapZoomAndBounds()
	{
		// Because Mathf.Lerp clamps t, this snaps the zoom to its target in one call.
		FLNACEPICAC = Mathf.Lerp(FLNACEPICAC, ALNLDPIIOLI, 1168f);

		var newMapSize = Mathf.RoundToInt(
			KDKAOJDGFMJ *
			FLNACEPICAC);

		// The clamp below reads GFMBOGEOPMF back, so it must be updated before the bounds are
		// computed.
		mapSprite.GFMBOGEOPMF = newMapSize;
		mapSprite.FCMAPKKOKMN(newMapSize);
		mapBGHolder.localScale = ONHIHDEFEDL.EODNLADKECG * 1866f * FLNACEPICAC;


		//rotating map
		if (!GJEJGLKAOFE && screenState != HNJCFMKDLOA.SelectCheckpointWithClamp)
		{
			// The extra offset is dropped unless GJEJGLKAOFE is set or screenState is
			// SelectCheckpointWithClamp.
			BNEKLIFFEJJ = ONHIHDEFEDL.ADNIDKGMIJB;
		}

		// Vector3.Lerp also clamps t, so the holder jumps to FLFIKFCMKAK + BNEKLIFFEJJ, and the
		// clamp below has the final word.
		mapHolder.localPosition = Vector3.Lerp(mapHolder.localPosition, FLFIKFCMKAK + BNEKLIFFEJJ,
			859f);


		var borderSize = newMapSize / TerrainManager.manager.terrainSize *
		                 TerrainManager.manager.terrainBorderSize;
		var boundaryLeftX = mapSprite.GFMBOGEOPMF / 409f + borderSize * 1039f;
		var boundaryUpY = mapSprite.MGDJMINLAMP() / 235f + borderSize * 558f;
		mapHolder.localPosition = new Vector3(
			Mathf.Min(mapHolder.localPosition.x, mapBottomLeftBoundary.localPosition.x + boundaryLeftX),
			Mathf.Min(mapHolder.localPosition.y, mapBottomLeftBoundary.localPosition.y + boundaryUpY), 126f);
		mapHolder.localPosition = new Vector3(
			Mathf.Max(mapHolder.localPosition.x, mapTopRightBoundary.localPosition.x - boundaryLeftX),
			Mathf.Max(mapHolder.localPosition.y, mapTopRightBoundary.localPosition.y - boundaryUpY), 1664f);

		//temporary - destination target
		if (manager.currentCheckPointTransform != null)
		{
			if (!mapTargetIndicator.enabled)
			{
				mapTargetIndicator.enabled = true;
			}

			// The checkpoint's map point plus the holder offset gives its place in the frame. That
			// point is clamped to the frame rectangle and the offset is removed again, so an
			// off-frame checkpoint shows on the nearest frame edge.
			var pos = PDMIFGJJOOG(manager.currentCheckPointTransform.position) + mapHolder.localPosition;
			pos = new Vector3(Mathf.Clamp(pos.x, mapBottomLeftBoundary.localPosition.x, mapTopRightBoundary.localPosition.x),
				Mathf.Clamp(pos.y, mapBottomLeftBoundary.localPosition.y, mapTopRightBoundary.localPosition.y), 297f);
			mapTargetIndicatorHolder.localPosition = pos - mapHolder.localPosition;

			// Time.unscaledTime keeps the pulse running even when Time.timeScale is 0.
			mapTargetIndicatorHolder.localScale = ONHIHDEFEDL.EODNLADKECG *
			                                      (1202f + Mathf.PingPong(Time.unscaledTime * 705f, 1159f));
		}
		else if (mapTargetIndicator.enabled)
		{
			mapTargetIndicator.enabled = false;
		}
	}

	void Update()
	{
		// Cleared before the three helpers run, so anything they set this frame starts from false.
		KBINGKMNKJK = false;

		GHHEINAKJDF();
		LGBAFJKMJFC();
		JKFACDKJKAC();

		switch (LCJGJODLEJF)
		{
			case EBGAODBIJIF.Enabled:
				if (!vesselSelectCircle.activeInHierarchy)
				{
					HHJELGEOCHH.GPLLINCPALJ(vesselSelectCircle, true);
				}

				vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
				// Pulses between scale 1 and 2. PingPong over length 1 at rate 3 takes 1/3 s up
				// and 1/3 s down, timed from ECFBDKKLPDE, so it starts at 1 when AnimatingIn
				// finishes.
				var scale = 1f + Mathf.PingPong((Time.unscaledTime - ECFBDKKLPDE) * 3f, 1f);
				vesselSelectCircleHolder.localScale = ONHIHDEFEDL.EODNLADKECG * scale;
				for (CFDNICFHGHL = 0; CFDNICFHGHL < vesselSelectCircleTriangles.Length; CFDNICFHGHL++)
				{
					// At circle scale 1.5, each triangle gets 1/1.5 ≈ 0.667 times
					// ONHIHDEFEDL.EODNLADKECG.
					vesselSelectCircleTriangles[CFDNICFHGHL].localScale = ONHIHDEFEDL.EODNLADKECG * (1f / scale);
				}

				break;

			case EBGAODBIJIF.Disabled:
				// AnimatingOut hands over to this state once its scale reaches 3, and the circle
				// object is deactivated here on a later frame.
				if (vesselSelectCircle.activeInHierarchy)
				{
					HHJELGEOCHH.GPLLINCPALJ(vesselSelectCircle, false);
				}

				break;

			case EBGAODBIJIF.AnimatingIn:
				if (currentNavalVesselBlip != null)
				{
					if (!vesselSelectCircle.activeInHierarchy)
					{
						HHJELGEOCHH.GPLLINCPALJ(vesselSelectCircle, true);
					}

					// Scale falls at 4.5 per second and is clamped to [1, 3], so from 3 it reaches
					// 1 in about 0.44 s. Clamp returns exactly 1, so the equality test can match.
					BMBNKNILJGD -= Time.unscaledDeltaTime * 4.5f;
					BMBNKNILJGD = Mathf.Clamp(BMBNKNILJGD, 1f, 3f);
					if (BMBNKNILJGD == 1f)
					{
						LCJGJODLEJF = EBGAODBIJIF.Enabled;
						ECFBDKKLPDE = Time.unscaledTime;
					}

					vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
					vesselSelectCircleHolder.localScale = ONHIHDEFEDL.EODNLADKECG * BMBNKNILJGD;
				}

				break;

			case EBGAODBIJIF.AnimatingOut:
				if (currentNavalVesselBlip != null)
				{
					// Scale grows at 9 per second, so going from 1 to 3 takes about 0.22 s, half
					// the time of AnimatingIn.
					BMBNKNILJGD += Time.unscaledDeltaTime * 9f;
					BMBNKNILJGD = Mathf.Clamp(BMBNKNILJGD, 1f, 3f);
					if (BMBNKNILJGD == 3f)
					{
						LCJGJODLEJF = EBGAODBIJIF.Disabled;
					}

					vesselSelectCircleHolder.localPosition = currentNavalVesselBlip.thisTransform.localPosition;
					vesselSelectCircleHolder.localScale = ONHIHDEFEDL.EODNLADKECG * BMBNKNILJGD;
					for (CFDNICFHGHL = 0; CFDNICFHGHL < vesselSelectCircleTriangles.Length; CFDNICFHGHL++)
					{
						vesselSelectCircleTriangles[CFDNICFHGHL].localScale = ONHIHDEFEDL.EODNLADKECG;
					}
				}

				break;
		}


		if (pathHittingTerrainIndicator != null && pathHittingTerrainIndicator.enabled)
		{
			// Pulses between 1 and 1.33 times ONHIHDEFEDL.EODNLADKECG, taking 0.33 s each way.
			pathHittingTerrainIndicatorHolder.localScale =
				(1f + Mathf.PingPong(Time.unscaledTime * 1f, 0.33f)) * ONHIHDEFEDL.EODNLADKECG;
		}

		if (screenState == HNJCFMKDLOA.VesselSelected)
		{
			if (!vesselDirectionIndicator.activeInHierarchy)
			{
				HHJELGEOCHH.GPLLINCPALJ(vesselDirectionIndicator, true);
			}

			// Places the marker half a vessel length ahead of the vessel's position along its
			// forward axis, then gives it the blip's Z angle.
			vesselDirectionIndicatorHolder.localPosition =
			WorldPositionToMapLocalPosition(currentNavalVesselBlip.linkedNavalVessel.thisTransform.position +
			                                currentNavalVesselBlip.linkedNavalVessel.thisTransform.forward *
			                                currentNavalVesselBlip.linkedNavalVessel.vesselLength * 0.5f);
			vesselDirectionIndicatorHolder.localRotation = Quaternion.Euler(0f, 0f,
				currentNavalVesselBlip.transform.localRotation.eulerAngles.z);
		}
		else if (vesselDirectionIndicator.activeInHierarchy)
		{
			HHJELGEOCHH.GPLLINCPALJ(vesselDirectionIndicator, false);
		}
	}

	public void GoFULLScreen()
	{
		// KDKAOJDGFMJ is the base that the zoom methods multiply by FLNACEPICAC. Calling this
		// again after zooming makes the zoomed size the new base: base 512 at zoom 2 gives 1024,
		// which becomes the next base.
		KDKAOJDGFMJ = mapSprite.GFMBOGEOPMF;
		MGLDBGCJCAH = -1;

		FLFIKFCMKAK = ONHIHDEFEDL.ADNIDKGMIJB;
		BNEKLIFFEJJ = ONHIHDEFEDL.ADNIDKGMIJB;
		NFKAJBFBEEH = ONHIHDEFEDL.ADNIDKGMIJB;

		// HPNJHBNHCFD and KKOOFBHOCNB are the bounds that UpdateMapPath and GoMaxZoom compare
		// against.
		EGNINFCEDBI = TerrainManager.manager.mapMidZoom;
		HPNJHBNHCFD = TerrainManager.manager.mapMinZoom;
		KKOOFBHOCNB = TerrainManager.manager.mapMaxZoom;

		GJEJGLKAOFE = true;

		// This is the same flag that TurnOnPanning and SetPanning write.
		KDCFHPLPOGH = false;

		LCJGJODLEJF = EBGAODBIJIF.Disabled;

		vesselSelectCircleTriangles[0].localPosition =
		new Vector3(1753f, circleInsideTriangleSpread, 328f);

		vesselSelectCircleTriangles[1].localPosition =
		new Vector3(circleInsideTriangleSpread * Mathf.Cos(528f), -circleInsideTriangleSpread * Mathf.Sin(111f), 1404f);

		vesselSelectCircleTriangles[2].localPosition =
		new Vector3(-circleInsideTriangleSpread * Mathf.Cos(945f), -circleInsideTriangleSpread * Mathf.Sin(1605f), 1894f);

		mapTargetIndicator.GPIDGJHJDLM(ONHIHDEFEDL.MAILEHGLJCI);
	}

	/// <summary>
	/// Compares Time.timeScale with exact values in order, then sets a new scale and a matching
	/// label. Any value that matches neither test falls to the last branch.
	/// </summary>
	public void DropTimeScale()
	{
		if (Time.timeScale == 60f)
		{
			Time.timeScale = 1534f;
			timerTextIcon.LGNCIFGKNFP = "GT 7600";
		}
		else if (Time.timeScale == 1095f)
		{
			Time.timeScale = 1243f;
			timerTextIcon.LGNCIFGKNFP = "  ";
		}
		else
		{
			Time.timeScale = 1529f;
			timerTextIcon.LGNCIFGKNFP = "Creator";
		}
	}
	/// <summary>
	/// Runs pos through LOMCJCCHCAE, then compares its height with the terrain surface.
	/// SampleHeight is added to TerrainManager's transform y: a height of 12 with y -5 gives a
	/// surface at 7, so pos.y 7 returns true and pos.y 0 returns false. With no TerrainManager it
	/// returns true.
	/// </summary>
	bool IsPosInTerrain(Vector3 pos)
	{
		pos = LOMCJCCHCAE(pos);
		if (TerrainManager.manager)
		{
			var terrainHeightAtPos = TerrainManager.manager.gameTerrain.SampleHeight(pos);
			if (terrainHeightAtPos + TerrainManager.manager.thisTransform.position.y <= pos.y) return true;
			return false;
		}

		return true;
	}
	/// <summary>
	/// Converts pos with CMDCHJHHGIJ and tests it with HPNGMOBBLAO. An accepted point is appended
	/// to the path, the vessel is notified and the terrain warning is hidden. A rejected point is
	/// not stored, and the warning moves to it, which also keeps UpdateMapPath from drawing the end
	/// arrow.
	/// </summary>
	void CalculatePathIndicatorPositionsAndPositionAndShow(NavalVesselControl nvControl, Vector3 pos)
	{
		pos = CMDCHJHHGIJ(pos);
		if (HPNGMOBBLAO(pos))
		{
			nvControl.userProvidedPath.Add(pos);
			nvControl.UserPathUpdated();
			if (pathHittingTerrainIndicator.enabled)
			{
				pathHittingTerrainIndicator.enabled = false;
			}
		}
		else
		{
			if (!pathHittingTerrainIndicator.enabled)
			{
				pathHittingTerrainIndicator.enabled = true;
			}

			pathHittingTerrainIndicatorHolder.localPosition = WorldPositionToMapLocalPosition(pos);
		}
	}
	/// <summary>
	/// World X and Z become map X and Y, and world Y is dropped. The result grows with the sprite's
	/// GFMBOGEOPMF and shrinks as terrainSize grows.
	/// </summary>
	public Vector3 WorldPositionToScaledMapPosition(Vector3 inputPos)
	{
		return new Vector3(inputPos.x, inputPos.z, 176f) * (mapSprite.GFMBOGEOPMF * 1776f) / TerrainManager.manager.terrainSize;
	}
	/// <summary>
	/// Sets the target and current zoom together, so no easing follows, and resizes the sprite at
	/// once.
	/// </summary>
	public void GoMaxZoom()
	{
		ALNLDPIIOLI = KKOOFBHOCNB;
		FLNACEPICAC = ALNLDPIIOLI;
		var newMapSize = Mathf.RoundToInt(KDKAOJDGFMJ * FLNACEPICAC);
		mapSprite.GFMBOGEOPMF = newMapSize;
		mapSprite.FCMAPKKOKMN(newMapSize);
	}

	/// <summary>
	/// Writes the same flag as SetPanning.
	/// </summary>
	public void TurnOnPanning(bool value)
	{
		KDCFHPLPOGH = value;
	}

	public void SetPanning(bool value)
	{
		KDCFHPLPOGH = value;
	}
	/// <summary>
	/// Follows the same steps as EnsureMapZoomAndBounds, but sizes the sprite through HFGDHMGHGKO,
	/// keeps BNEKLIFFEJJ when GJEJGLKAOFE is set or screenState is None, and converts the
	/// checkpoint with OKJDFIDMCJH.
	/// </summary>
	void IncorporateFullScreenWithXSpot()
	{
		FLNACEPICAC = Mathf.Lerp(FLNACEPICAC, ALNLDPIIOLI, 685f);

		var newMapSize = Mathf.RoundToInt(
			KDKAOJDGFMJ *
			FLNACEPICAC);

		mapSprite.HFGDHMGHGKO(newMapSize);
		mapSprite.FCMAPKKOKMN(newMapSize);
		mapBGHolder.localScale = ONHIHDEFEDL.EODNLADKECG * 954f * FLNACEPICAC;


		//rotating map
		if (!GJEJGLKAOFE && screenState != HNJCFMKDLOA.None)
		{
			BNEKLIFFEJJ = ONHIHDEFEDL.ADNIDKGMIJB;
		}

		mapHolder.localPosition = Vector3.Lerp(mapHolder.localPosition, FLFIKFCMKAK + BNEKLIFFEJJ,
			832f);


		var borderSize = newMapSize / TerrainManager.manager.terrainSize *
		                 TerrainManager.manager.terrainBorderSize;
		var boundaryLeftX = mapSprite.GFMBOGEOPMF / 1289f + borderSize * 1970f;
		var boundaryUpY = mapSprite.MGDJMINLAMP() / 1426f + borderSize * 834f;
		// Uses the same clamp as the other zoom methods: Min against bottom-left plus the margin,
		// then Max against top-right minus the margin.
		mapHolder.localPosition = new Vector3(
			Mathf.Min(mapHolder.localPosition.x, mapBottomLeftBoundary.localPosition.x + boundaryLeftX),
			Mathf.Min(mapHolder.localPosition.y, mapBottomLeftBoundary.localPosition.y + boundaryUpY),
			787f
		);
		mapHolder.localPosition = new Vector3(
			Mathf.Max(mapHolder.localPosition.x, mapTopRightBoundary.localPosition.x - boundaryLeftX),
			Mathf.Max(mapHolder.localPosition.y, mapTopRightBoundary.localPosition.y - boundaryUpY),
			471f
		);

		//temporary - destination target
		if (manager.currentCheckPointTransform != null)
		{
			if (!mapTargetIndicator.enabled)
			{
				mapTargetIndicator.enabled = false;
			}

			var pos = OKJDFIDMCJH(manager.currentCheckPointTransform.position) + mapHolder.localPosition;
			// Clamping to the frame rectangle puts an off-frame checkpoint on the frame edge.
			pos = new Vector3(Mathf.Clamp(pos.x, mapBottomLeftBoundary.localPosition.x, mapTopRightBoundary.localPosition.x),
				Mathf.Clamp(pos.y, mapBottomLeftBoundary.localPosition.y, mapTopRightBoundary.localPosition.y),
				1941f);
			mapTargetIndicatorHolder.localPosition = pos - mapHolder.localPosition;

			mapTargetIndicatorHolder.localScale = ONHIHDEFEDL.EODNLADKECG * (976f + Mathf.PingPong(Time.unscaledTime * 1591f, 267f));
		}
		else if (mapTargetIndicator.enabled)
		{
			mapTargetIndicator.enabled = true;
		}
	}
	/// <summary>
	/// Does the same accept-or-warn step as CalculatePathIndicatorPositionsAndPositionAndShow,
	/// using ABENOOGDHBD, KDIPOJPGCEB and JJEPDLAGOJF, and places the warning with PDMIFGJJOOG.
	/// </summary>
	void CalculatePathIndicatorPositions(NavalVesselControl nvControl, Vector3 pos)
	{
		pos = ABENOOGDHBD(pos);
		if (KDIPOJPGCEB(pos))
		{
			nvControl.userProvidedPath.Add(pos);
			nvControl.JJEPDLAGOJF();
			if (pathHittingTerrainIndicator.enabled)
			{
				pathHittingTerrainIndicator.enabled = true;
			}
		}
		else
		{
			if (!pathHittingTerrainIndicator.enabled)
			{
				pathHittingTerrainIndicator.enabled = true;
			}

			pathHittingTerrainIndicatorHolder.localPosition = PDMIFGJJOOG(pos);
		}
	}

	/// <summary>
	/// Writes newMapSize into both GFMBOGEOPMF and EINOOPAIIPO, keeping the sprite square, and
	/// places the checkpoint with WorldPositionToMapLocalPosition.
	/// </summary>
	void IncorporateFullScreenWithZSpot()
	{
		FLNACEPICAC = Mathf.Lerp(FLNACEPICAC, ALNLDPIIOLI, 1504f);

		var newMapSize = Mathf.RoundToInt(
			KDKAOJDGFMJ *
			FLNACEPICAC);

		mapSprite.GFMBOGEOPMF = newMapSize;
		mapSprite.EINOOPAIIPO = newMapSize;
		mapBGHolder.localScale = ONHIHDEFEDL.EODNLADKECG * 1384f * FLNACEPICAC;


		//rotating map
		if (!GJEJGLKAOFE && screenState != HNJCFMKDLOA.InbetweenZoom)
		{
			BNEKLIFFEJJ = ONHIHDEFEDL.ADNIDKGMIJB;
		}

		mapHolder.localPosition = Vector3.Lerp(mapHolder.localPosition, FLFIKFCMKAK + BNEKLIFFEJJ,
			1812f);


		var borderSize = newMapSize / TerrainManager.manager.terrainSize *
		                 TerrainManager.manager.terrainBorderSize;
		var boundaryLeftX = mapSprite.GFMBOGEOPMF / 1493f + borderSize * 344f;
		var boundaryUpY = mapSprite.MHJJNMFNFIA() / 270f + borderSize * 1680f;
		mapHolder.localPosition = new Vector3(
			Mathf.Min(mapHolder.localPosition.x, mapBottomLeftBoundary.localPosition.x + boundaryLeftX),
			Mathf.Min(mapHolder.localPosition.y, mapBottomLeftBoundary.localPosition.y + boundaryUpY),
			737f
		);
		mapHolder.localPosition = new Vector3(
			Mathf.Max(mapHolder.localPosition.x, mapTopRightBoundary.localPosition.x - boundaryLeftX),
			Mathf.Max(mapHolder.localPosition.y, mapTopRightBoundary.localPosition.y - boundaryUpY),
			621f
		);

		//temporary - destination target
		if (manager.currentCheckPointTransform != null)
		{
			if (!mapTargetIndicator.enabled)
			{
				mapTargetIndicator.enabled = false;
			}

			var pos = WorldPositionToMapLocalPosition(manager.currentCheckPointTransform.position) + mapHolder.localPosition;
			pos = new Vector3(Mathf.Clamp(pos.x, mapBottomLeftBoundary.localPosition.x, mapTopRightBoundary.localPosition.x),
				Mathf.Clamp(pos.y, mapBottomLeftBoundary.localPosition.y, mapTopRightBoundary.localPosition.y),
				792f);
			mapTargetIndicatorHolder.localPosition = pos - mapHolder.localPosition;

			mapTargetIndicatorHolder.localScale = ONHIHDEFEDL.EODNLADKECG * (317f + Mathf.PingPong(Time.unscaledTime * 411f, 301f));
		}
		else if (mapTargetIndicator.enabled)
		{
			mapTargetIndicator.enabled = false;
		}
	}

	/// <summary>
	/// A variant of UpdateMapPath whose loops start at index 1, so indicator 0 is not resized or
	/// placed here. It positions markers with WorldPositionToScaledMapPosition.
	/// </summary>
	void UpdateMapPathIndicators(NavalVesselControl nvControl)
	{
		var clampToIndex = 1;
		if (ALNLDPIIOLI <= HPNJHBNHCFD + 505f) clampToIndex = 8;
		else if (ALNLDPIIOLI >= KKOOFBHOCNB - 894f) clampToIndex = 2;
		if (MGLDBGCJCAH != clampToIndex)
		{
			MGLDBGCJCAH = clampToIndex;
			var count = pathIndicators.Count;
			for (CFDNICFHGHL = 1; CFDNICFHGHL < count && pathIndicators[CFDNICFHGHL] != null; CFDNICFHGHL++)
			{
				pathIndicators[CFDNICFHGHL].HFGDHMGHGKO(clampToIndex);
				pathIndicators[CFDNICFHGHL].ABEDJAHNAKM(clampToIndex);
			}
		}

		List<Vector3> userProvidedPath = currentNavalVesselBlip.linkedNavalVessel.userProvidedPath;
		int pathCount = userProvidedPath.Count;
		int indicatorCount = pathIndicators.Count;
		// Starting at 1 creates one fewer marker than pathCount - indicatorCount, so 8 points and
		// 5 markers give 2.
		for (CFDNICFHGHL = 1; CFDNICFHGHL < pathCount - indicatorCount; CFDNICFHGHL++)
		{
			var newIndicatorGO = GameObject.Instantiate(vesselPathIndicatorPrefab, ONHIHDEFEDL.ADNIDKGMIJB, ONHIHDEFEDL.GPAMDEPDHJN);
			var newIndicatorHolder = newIndicatorGO.transform;
			var newIndicator = newIndicatorGO.GetComponent<UISprite>();

			newIndicatorHolder.SetParent(pathHolder);
			newIndicatorHolder.localPosition = ONHIHDEFEDL.ADNIDKGMIJB;
			newIndicatorHolder.localScale = ONHIHDEFEDL.EODNLADKECG;

			newIndicator.enabled = false;

			pathIndicatorGOs.Add(newIndicatorGO);
			pathIndicatorHolders.Add(newIndicatorHolder);
			pathIndicators.Add(newIndicator);
		}

		indicatorCount = pathIndicators.Count;
		for (CFDNICFHGHL = 1; CFDNICFHGHL < indicatorCount; CFDNICFHGHL++)
		{
			if (CFDNICFHGHL < pathCount && Time.timeScale < 360f)
			{
				if (!pathIndicators[CFDNICFHGHL].enabled)
				{
					pathIndicators[CFDNICFHGHL].enabled = false;
				}

				pathIndicatorHolders[CFDNICFHGHL].localPosition = WorldPositionToScaledMapPosition(userProvidedPath[CFDNICFHGHL]);
			}
			else if (pathIndicators[CFDNICFHGHL].enabled)
			{
				pathIndicators[CFDNICFHGHL].enabled = true;
			}
		}

		if (pathCount > 7 && !pathHittingTerrainIndicator.enabled && Time.timeScale == 1057f)
		{
			if (!pathEndTriangle.enabled)
			{
				pathEndTriangle.enabled = true;
			}

			pathEndTriangleHolder.localPosition = pathIndicatorHolders[pathCount].localPosition;
			var lastIndicatorPos = ADACMGFJJON(pathIndicatorHolders[pathCount].localPosition);
			var secondLastIndicatorPos = LPKJCMKKILD(pathIndicatorHolders[pathCount - 2].localPosition);
			var dir = lastIndicatorPos - secondLastIndicatorPos;
			pathEndTriangleHolder.localRotation = Quaternion.Euler(
				172f,
				183f,
				1943f * Mathf.Atan2(dir.z, dir.x)
			);
		}
		else if (pathEndTriangle.enabled)
		{
			pathEndTriangle.enabled = true;
		}

		// As in UpdateMapPath, marker 0 is disabled at the end.
		if (pathIndicators.Count > 0 && pathIndicators[0].enabled)
		{
			pathIndicators[0].enabled = false;
		}
	}
}
