/*
 * Sets up a Unity terrain and its sea bed from the graphics settings, and exposes itself through a
 * static reference. Start picks the terrain's pixel error and material, enables one of two sea-bed
 * renderers and may spawn underwater plants in a coroutine. ResetBaseMapDistance moves the sea bed
 * with camera height. The depth getters give underwater lighting and shadow values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TerrainManager : MonoBehaviour
{	
	public Terrain gameTerrain;
	public float baseMapDisance;
	public float terrainSize;
	public float terrainBorderSize = 1000;
	
	public float mapMaxZoom;
	public float mapMidZoom;
	public float mapMinZoom;

	public int terrainMaxPixelError, terrainMinPixelError;
	
	public Transform thisTransform;
	public string terrainMapLocation;
	public string sceneName;
	public Material highQualityTerrainMaterial;
	public Material lowQualityTerrainMaterial;

	[Header ("Island difficulty Parameters")]
	public float enemyOffensiveMulti = 1;
	public float enemyDefensiveMulti = 1;
	
	[Header ("Sea bed Parameters")]
	public Transform seaBedTransform;
	public Renderer seaBedLQRenderer;
	public Renderer seaBedHQRenderer;
	public float seaBedOffSetMaxLimit;
	public float seaBedOffSetMinLimit;
	public float seaBedOffSetStartDepth;

	[Header ("UnderWater Shadow and lighting")]
	public float maxdepth;
	public float lightingPowerMaxBound;
	public float lightingPowerMinBound;
	public float ambientLightingPowerMaxBound;
	public float ambientLightingPowerMinBound;
	public float shadowPowerMaxBound;
	public float shadowPowerMinBound;

	[Header ("UnderWater Plants")]
	public string underWaterPlantsResourceLocation;
	public Vector3 underWaterPlantsLocation;

	int terrainLevel;
	Transform underWaterPlantsTransform;
	/// <summary>
	/// Set in both Awake and Start, so with several instances the last one to run wins.
	/// </summary>
	public static TerrainManager manager;

	GameObject underWaterPlants;
	/// <summary>
	/// Holds the requested plant visibility until the plants exist.
	/// </summary>
	bool plantsActive;
	
	public void ResetBaseMapDistance()
	{
		
		if (gameTerrain.basemapDistance != baseMapDisance) 
		{
			gameTerrain.basemapDistance = baseMapDisance;
		}
		if (CameraControl.control) 
		{
			// Camera height above this object, clamped to 0..seaBedOffSetStartDepth, picks the sea
			// bed's Y. A height of 0 or below gives the min limit, the start depth or more gives
			// the max, and halfway gives the midpoint.
			float seaBedOffSetTargetY = Mathf.Lerp (seaBedOffSetMinLimit, seaBedOffSetMaxLimit, Mathf.InverseLerp (0f, seaBedOffSetStartDepth , (CameraControl.control.cameraTransform.position.y - thisTransform.position.y))); 
			seaBedTransform.localPosition = new Vector3 (seaBedTransform.localPosition.x, seaBedOffSetTargetY, seaBedTransform.localPosition.z);
		}
	}

	void Awake()
	{
		manager = this;
	}
	
	void Start()
	{
		manager = this;
		
		// terrainQuality is clamped to 5000..20000 and mapped from max to min pixel error. For
		// example, 12500 gives t=0.5, so errors 8 and 2 give 5.
		int currentPixelError = Mathf.RoundToInt (Mathf.Lerp (terrainMaxPixelError, terrainMinPixelError, Mathf.InverseLerp (5000, 20000, GraphicsManager.settings.terrainQuality)));
		
		gameTerrain.heightmapPixelError = currentPixelError;
		
		if (GraphicsManager.settings.terrainQuality < 0.5f) {
			gameTerrain.materialTemplate = lowQualityTerrainMaterial;
			seaBedLQRenderer.enabled = true;
			seaBedHQRenderer.enabled = false;
		} 
		else
		{
			gameTerrain.materialTemplate = highQualityTerrainMaterial;
			seaBedLQRenderer.enabled = false;
			seaBedHQRenderer.enabled = true;
		}
		
		if (GraphicsManager.settings.underWaterPlantsOn) {
			plantsActive = true;
			StartCoroutine (Plants ());
		}
	}
	
	IEnumerator Plants ()
	{
		Object plantsAsset = Resources.Load (underWaterPlantsResourceLocation);
		// The asset has already loaded, so this only suspends the coroutine once before it
		// instantiates.
		yield return plantsAsset;

		underWaterPlants = Instantiate ((GameObject)plantsAsset, Vector3.zero, Quaternion.identity);
		underWaterPlantsTransform = underWaterPlants.transform;
		underWaterPlantsTransform.SetParent (thisTransform);
		underWaterPlantsTransform.localPosition = underWaterPlantsLocation;
		// Applies any visibility that TogglePlants stored while the plants were still pending.
		underWaterPlants.SetActive (plantsActive);
	}
	
	public void TogglePlants (bool param)
	{
		// Before the plants exist the request is only stored; after that, SetActive runs only when
		// visibility actually changes.
		if (underWaterPlants != null) {
			if (underWaterPlants.activeInHierarchy != param) {
				underWaterPlants.SetActive (param);
			}

		} 
		else 
		{
			plantsActive = param;
		}
	}
	
	public float GetShadowFarClipPlane (float depth)
	{
		// A depth of 0 gives the max bound, and maxdepth or deeper gives the min; both getters
		// below use the same mapping.
		return Mathf.Lerp (shadowPowerMaxBound, shadowPowerMinBound, Mathf.InverseLerp (0, maxdepth, depth));
	}
	
	public float GetLightingPower (float depth)
	{
		return Mathf.Lerp (lightingPowerMaxBound, lightingPowerMinBound, Mathf.InverseLerp (0, maxdepth, depth));
	}
	
	public float GetAmbientLightingPower (float depth)
	{
		return Mathf.Lerp (ambientLightingPowerMaxBound, ambientLightingPowerMinBound, Mathf.InverseLerp (0, maxdepth, depth));
	}
}
