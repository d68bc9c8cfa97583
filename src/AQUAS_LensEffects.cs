using UnityEngine;
using UnityStandardAssets.ImageEffects;

[AddComponentMenu("AQUAS/Lens Effects")]

/// <summary>
/// Handles all the post-processing and other effects needed to simulate
/// a camera going from above water to below the water line. Also handles all sound effects. 
/// </summary>
public class AQUAS_LensEffects : MonoBehaviour
{	
	// Settings that can be adjusted in the inspector
	public AQUAS_Parameters.UnderWaterParameters aboveWaterParameters = new AQUAS_Parameters.UnderWaterParameters();
	public AQUAS_Parameters.UnderWaterParameters underWaterParameters = new AQUAS_Parameters.UnderWaterParameters();
	public AQUAS_Parameters.GameObjects gameObjects = new AQUAS_Parameters.GameObjects();
	public AQUAS_Parameters.BubbleSpawnCriteria bubbleSpawnCriteria = new AQUAS_Parameters.BubbleSpawnCriteria();
	public AQUAS_Parameters.WetLens wetLens = new AQUAS_Parameters.WetLens();
	public AQUAS_Parameters.CausticSettings causticSettings = new AQUAS_Parameters.CausticSettings();
	public AQUAS_Parameters.Audio soundEffects = new AQUAS_Parameters.Audio();
	
	// Index of the water plane whose caustics were assigned last
	private int lastWaterPlaneIndex = 100;
	/// <summary>
	/// Starts at 0, which differs from lastWaterPlaneIndex, so the first plane found around the
	/// camera always runs the caustic lookup.
	/// </summary>
	private int currentWaterPlaneIndex;

	private int curSplat;
	private GameObject atScattering;
	private Material splatMaterial;
	private Material planeMaterial;

	[HideInInspector]
	public float t;
	private float timer;
	private float bubbleTimer;
	private float original_fogDensity;
	private Color original_fogColor;
	private float original_bloomIntensity;
	private float original_Specular;
	private float original_Refraction;
	private bool original_fogState;
	private bool original_raysEnabled;
	private bool original_bloomEnabled;
	private bool original_blurEnabled;
	private bool original_vignetteEnabled;
	private bool original_noiseEnabled;

	[HideInInspector]
	public bool rundown;
	private bool bAWShPlaying;
	private bool bWLShPlaying;
	private bool bOczShPlaying;
	private bool bWSShPlaying;
	private int bubbleCount;
	private int spawnBubbleRandomCount;

	private Bloom bloom;
	private GlobalFog globalFog;
	private BlurOptimized blur;
	private VignetteAndChromaticAberration vignette;
	private NoiseAndGrain noise;
	private SunShafts rays;

	private AudioSource soundHolder1;	// water lens
	private AudioSource soundHolder2;	// air lens
	private AudioSource waterSoundsA;	// ocean above water
	private AudioSource soundHolder3;	// ocean below water

	private Projector CausticProj;
	private Projector CausticProjB;
	private AQUAS_Caustics causticsA;
	private AQUAS_Caustics causticsB;
	
	//-------------------- Determine whether the camera is under water ---------------------//
	private void SystemController()
	{
		// When a camera controller exists, the water line is taken as world height 0 and the plane
		// tests are skipped.
		if(CameraControl.control == true)
			isUnderwater = CameraControl.control.cameraTransform.position.y < 0.0f;
		
		//-------------------- Case of non-squared plane---------------------//
		else
		{
			if(!gameObjects.useSquaredPlanes)
			{
				// Circular planes compare squared horizontal distance with the squared x extent,
				// which avoids a square root. A plane at the origin with extent 50 and a camera at
				// (30, 40) gives 900 + 1600 = 2500, which is not greater than 2500, so the camera
				// stays inside.
				if(isUnderwater)
				{
					// If we're outside the bounds of this plane (circular)
					if((Mathf.Pow(this.transform.position.x - gameObjects.waterPlanes[currentWaterPlaneIndex].transform.position.x,2) + Mathf.Pow(this.transform.position.z - gameObjects.waterPlanes[currentWaterPlaneIndex].transform.position.z,2))
				   >  Mathf.Pow(gameObjects.waterPlanes[currentWaterPlaneIndex].GetComponent<Renderer>().bounds.extents.x,2))
					{
						isUnderwater = false;
						return;
					}
				}
				
				if(isUnderwater)
				{
					if(this.transform.position.y > gameObjects.waterPlanes[currentWaterPlaneIndex].transform.position.y)
					{
						isUnderwater = false;	
						return;
					}
				}
				
				// Check whether the camera is inside the bounds of another plane
				if(!isUnderwater)
				{
					// The other planes are only searched once the camera is no longer under the
					// current one.
					isUnderwater = TestBoundsOfOtherPlanes(gameObjects.waterPlanes.Count);
				}
			}
				//-------------------- Case of squared plane---------------------//
			else
			{
				// Leaving the current plane's rectangle only clears the flag; no other plane is
				// scanned until the next frame, so the camera counts as above water for at least
				// one frame.
				if((isUnderwater && Mathf.Abs(this.transform.position.x - gameObjects.waterPlanes[currentWaterPlaneIndex].transform.position.x) > gameObjects.waterPlanes[currentWaterPlaneIndex].GetComponent<Renderer>().bounds.extents.x)
				   || (isUnderwater && Mathf.Abs(this.transform.position.z - gameObjects.waterPlanes[currentWaterPlaneIndex].transform.position.z) > gameObjects.waterPlanes[currentWaterPlaneIndex].GetComponent<Renderer>().bounds.extents.z))
				{
					isUnderwater = false;
				}
				else
				{
					if(isUnderwater)
					{
						if(this.transform.position.y > gameObjects.waterPlanes[currentWaterPlaneIndex].transform.position.y)
						{
							isUnderwater = false;	
							return;
						}
					}
				
					if(!isUnderwater)
					{
						isUnderwater = TestBoundsOfOtherPlanes(gameObjects.waterPlanes.Count);
					}																		
				}
			}
		}
	}// end SystemController
	
	
	// Get/Set Property
	public bool isUnderwater { get; private set; }
	
	//------------------------------ Controlling lens, sound and effects ---------------------------//
	private void Update ()
	{
		// Must run before the branch below, because it decides which set of effects is applied
		// this frame.
		SystemController();
				
		if(isUnderwater)	//----- IF CAMERA IS UNDER WATER LINE ----//
		{
			// Holding t at 0 makes the wet and drying times count from the moment of surfacing.
			t = 0.0f;		// Reset wet lens timer while under water
			timer += Time.deltaTime;
			
			if(gameObjects.airLens.activeInHierarchy)	gameObjects.airLens.SetActive(false);
			
			if(gameObjects.waterLens.activeInHierarchy == false) gameObjects.waterLens.SetActive(true);
			
			// Arms the drip sequence so that the first frame above water starts it exactly once.
			curSplat = 0;
			rundown = true;
			
			// bOczShPlaying is only set above water, so the dive loop restarts on the first frame
			// under water, or again whenever it has stopped.
			if((bOczShPlaying == true)||(!soundHolder3.isPlaying))
			{
				soundHolder3.Play();
				bOczShPlaying = false;
			}

			// The water lens sound is a one-shot that plays once per dive.
			if(bWLShPlaying == true)
			{
				soundHolder1.Play();
				bWLShPlaying = false;
			}
			
			// Arms the above-water sounds so they start on the first frame after surfacing.
			bWSShPlaying = true;
			bAWShPlaying = true;
			
			// Stop water sound FX to be in tune with camera under water/above water position
			waterSoundsA.Stop();	soundHolder2.Stop();
			// Assign volume to sound FXs
			soundHolder2.volume = soundEffects.surfacingVolume;
			soundHolder3.volume = soundEffects.diveVolume;
			soundHolder1.volume = soundEffects.underwaterVolume;
			
			//-------------------------Controlling caustic projector under water-------------------------//
			if(CausticProj != null)
			{
				// The y components of tiling and intensity apply under water, and the x components
				// apply above water.
				CausticProj.material.SetTextureScale("_Texture", new Vector2(causticSettings.causticTiling.y, causticSettings.causticTiling.y));
				CausticProj.material.SetFloat("_Intensity", causticSettings.causticIntensity.y);
				causticsA.maxCausticDepth = causticSettings.maxCausticDepth;
			}
			
			if(CausticProjB != null)
			{
				CausticProjB.material.SetTextureScale("_Texture", new Vector2(causticSettings.causticTiling.y, causticSettings.causticTiling.y));
				CausticProjB.material.SetFloat("_Intensity", causticSettings.causticIntensity.y);
				causticsB.maxCausticDepth = causticSettings.maxCausticDepth;
			}
			
			//---------------------------Water plane material under water---------------------//
			planeMaterial.SetFloat("_UnderwaterMode", 1.0f);
			// Specular is raised fivefold under water, so an original 0.2 becomes 1.0. The stored
			// original is written back above water.
			planeMaterial.SetFloat("_Specular", original_Specular*5);
			planeMaterial.SetFloat("_Refraction", 0.7f);
			
			//-------------------------- Changing effects under water --------------------------//
			if(bloom != null)
			{
				bloom.bloomIntensity = underWaterParameters.bloom;
				bloom.enabled = true;
			}
			
			if(blur != null)		{ 	(blur).enabled = true;		}
			if(vignette != null)	{	vignette.enabled = true;	}
			
			if(noise != null)		{ 	noise.enabled = true; 		}
			
			if(rays != null)		{ 	rays.enabled = true; 		}
			
			//-------------------- Disable atmospheric scattering under water-------------------//
			if(atScattering != null)
			{
					// The component and its field are found by name at runtime. If the type has no
					// public instance field called enableFog, nothing is changed.
					var component = atScattering.GetComponent("TenkokuModule");
					
					var fieldInfo = component.GetType().GetField("enableFog", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
					
					if (fieldInfo != null)
					{
						fieldInfo.SetValue(component, false);
					}
			}
		}
		else	//----- IF CAMERA IS ABOVE WATER LINE ----//
		{
			timer = 0.0f;
			t += Time.deltaTime;
			
			if(gameObjects.airLens.activeInHierarchy == false)	{	gameObjects.airLens.SetActive(true); }
			
			if(gameObjects.waterLens.activeInHierarchy == true)	{	gameObjects.waterLens.SetActive(false);  }
			
			// Start the wet lens rundown if we've just come out of the water
			if(rundown)
			{
				curSplat = 0;
				DesplashTextures();
				// The repeat interval is 1 / rundownSpeed, so a rundownSpeed of 20 shows a new
				// frame every 0.05 s. The direct call above shows frame 0 right away. Clearing
				// rundown keeps later frames above water from starting the sequence again.
				InvokeRepeating("DesplashTextures", 1.0f / wetLens.rundownSpeed, 1.0f / wetLens.rundownSpeed );
				rundown = false;
			}
			
			// Integer Random.Range excludes its maximum, so the count lies between minBubbleCount
			// and maxBubbleCount - 1. These counters are reset on every frame above water.
			bubbleCount = 0;
			// Generate a random bubble spawn count (min bubbles & max bubbles are set in the bubble spawn criteria)
			spawnBubbleRandomCount = Random.Range(bubbleSpawnCriteria.minBubbleCount,bubbleSpawnCriteria.maxBubbleCount);
			
			bubbleTimer = 0.0f;
			
			// The ocean loop restarts on the first frame above water, or again whenever it has
			// stopped.
			if(bWSShPlaying == true || !waterSoundsA.isPlaying)
			{
				waterSoundsA.volume = soundEffects.oceanVolume;
				waterSoundsA.Play();
				bWSShPlaying = false;
			}
			
			if(bAWShPlaying == true)
			{
				soundHolder2.Play();
				bAWShPlaying = false;
			}
			
			//---------------------Controlling underwater sounds------------//
			bOczShPlaying = true;
			bWLShPlaying = true;
			
			// Stop underwater sound FX
			soundHolder3.Stop(); 	soundHolder1.Stop();
			
			//------------------- Controlling caustic projector -------------------//
			if(CausticProj != null)
			{
				CausticProj.material.SetTextureScale("_Texture", new Vector2(causticSettings.causticTiling.x, causticSettings.causticTiling.x));
				CausticProj.material.SetFloat("_Intensity", causticSettings.causticIntensity.x);
			}
			
			if(CausticProjB != null)
			{
				CausticProjB.material.SetTextureScale("_Texture", new Vector2(causticSettings.causticTiling.x, causticSettings.causticTiling.x));
				CausticProjB.material.SetFloat("_Intensity", causticSettings.causticIntensity.x);
			}
			
			// Changing effects above water
			if(vignette != null)
			{
				// Blur the lens while it is wet, then let it dry
				if(t <= wetLens.wetTime)
				{
					vignette.blur = 0.75f;
					splatMaterial.SetFloat("_Refraction", 1.0f);
					splatMaterial.SetFloat("_Transparency", 0.01f);
				}
				else
				{
					// Once the wet time has passed, the lens dries linearly over dryingTime. With
					// wetTime 1 and dryingTime 2, t = 2 gives blur 0.375. Lerp clamps its factor,
					// so after wetTime + dryingTime every value stays at 0. A dryingTime of 0
					// dries the lens at once.
					vignette.blur = Mathf.Lerp(0.75f, 0.0f, (t - wetLens.wetTime)  / wetLens.dryingTime);	
					splatMaterial.SetFloat("_Refraction", Mathf.Lerp( 1.0f, 0.0f, (t - wetLens.wetTime)  / wetLens.dryingTime));
					splatMaterial.SetFloat("_Transparency", Mathf.Lerp(0.01f, 0.0f, (t - wetLens.wetTime)  / wetLens.dryingTime));	
				}
			}
			
			//-------------------------------Water plane material above water-----------------------------------//
			planeMaterial.SetFloat("_UnderwaterMode", 0.0f);
			planeMaterial.SetFloat("_Specular", original_Specular);
			planeMaterial.SetFloat("_Refraction", original_Refraction);
			
			/*----------------- Restoring the original effect settings above water -----------------*/
			if(bloom != null)
			{	
				bloom.bloomIntensity = original_bloomIntensity;
				(bloom).enabled = original_bloomEnabled;
			}
			
			if(blur != null)
			{ 		(blur).enabled = original_blurEnabled;    		}
			
			if(vignette != null)
			{		vignette.enabled = original_vignetteEnabled;	}
			
			if(noise != null)
			{		noise.enabled = original_noiseEnabled; 			}
			
			if(rays != null)
			{		rays.enabled = original_raysEnabled; 			}
			
			//------------------------ Controlling atmospheric scattering above water -------------------------//
			if(atScattering != null)
			{
					var component = atScattering.GetComponent("TenkokuModule");
					var fieldInfo = component.GetType().GetField("enableFog", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
					
					if (fieldInfo != null)
					{
						fieldInfo.SetValue( component, true);
					}
			}
		}// end if cam is under water
	}//end Update
		
	//----------------------------- Switches the high quality fog on or off -------------------//
	public void ToggleHQFog (bool applyHQFog)
	{
		if (globalFog == null)
		{	globalFog = gameObjects.mainCamera.GetComponent<GlobalFog>();		}
		
		if (globalFog != null){	
			
			// Settings are applied only when the fog state actually changes. Enabling uses linear
			// fog from 0 to 1000 in the underwater colour. Disabling turns Unity fog off and
			// restores the above-water density and colour.
			if (applyHQFog){
				
				if(globalFog.enabled == false){
					globalFog.enabled = true;
					globalFog.startDistance = 0.0f;
					RenderSettings.fogStartDistance = 0.0f;
					RenderSettings.fogEndDistance = 1000.0f;
					RenderSettings.fogMode = FogMode.Linear;  
					RenderSettings.fogColor =  underWaterParameters.fogColor;
				}
			}
			else
			{
				if(globalFog.enabled == true){
					RenderSettings.fog = false;
					RenderSettings.fogDensity = aboveWaterParameters.fogDensity;
					RenderSettings.fogColor =  aboveWaterParameters.fogColor;
					globalFog.enabled = false;
				}
			}
		}
	}//end ToggleHQFog

	// Init method
	private void Start()
	{
		// The lens objects and both ocean sound holders each need an AudioSource.
		// soundEffects.sounds needs at least four clips: the below-water loop, the air lens
		// one-shot, the water lens one-shot and the above-water loop.
		globalFog = gameObjects.mainCamera.GetComponent<GlobalFog>();
		bloom = gameObjects.mainCamera.GetComponent<Bloom>();
		blur = gameObjects.mainCamera.GetComponent<BlurOptimized>();
		vignette = gameObjects.mainCamera.GetComponent<VignetteAndChromaticAberration>();
		noise = gameObjects.mainCamera.GetComponent<NoiseAndGrain>();
		rays = gameObjects.mainCamera.GetComponent<SunShafts>();
		soundHolder1 = gameObjects.waterLens.GetComponent<AudioSource>();
		soundHolder2 = gameObjects.airLens.GetComponent<AudioSource>();
		waterSoundsA = gameObjects.oceanAboveWaterSoundHolder.GetComponent<AudioSource>();
		soundHolder3 = gameObjects.oceanBelowWaterSoundHolder.GetComponent<AudioSource>();

		// Start with the air lens shown and the water lens hidden
		gameObjects.airLens.SetActive(true);
		gameObjects.waterLens.SetActive(false);
		
		// Assign local variables with references to the lens and water plane materials
		splatMaterial = gameObjects.airLens.GetComponent<Renderer>().material;
		planeMaterial = gameObjects.waterPlanes[0].GetComponent<Renderer>().material;
		
		// Initialize time so the lens starts out dry
		t = wetLens.wetTime + wetLens.dryingTime;
		timer = 0.0f;
		bubbleTimer = 0.0f;

		// Store the original scene and material values to restore them above water
		original_fogState = RenderSettings.fog;
		original_fogDensity = RenderSettings.fogDensity;
		original_fogColor = RenderSettings.fogColor;
	
		// Originals are read once here, so later edits to the material or the scene's fog are not
		// picked up when they are restored.
		original_Specular = planeMaterial.GetFloat("_Specular");
		if (planeMaterial.HasProperty ("_Refraction"))
		{original_Refraction = planeMaterial.GetFloat("_Refraction");		}
		
		if(bloom != null)
		{	original_bloomIntensity = bloom.bloomIntensity;	}
		
		if(rays != null)		{ 	original_raysEnabled = (rays).enabled; 				}
		
		if(bloom != null)
		{	original_bloomEnabled = (bloom).enabled;		}
		
		if(blur != null)		{ 	original_blurEnabled = (blur).enabled;  			}
		
		if(vignette != null)	{	original_vignetteEnabled = (vignette).enabled;		}
		
		if(noise != null)		{	original_noiseEnabled = (noise).enabled;			}
		
		// Init audio sources
		soundHolder3.clip = soundEffects.sounds[0];
		soundHolder3.loop = true;
		soundHolder3.Stop();
		
		soundHolder2.clip = soundEffects.sounds[1];
		soundHolder2.loop = false;
		soundHolder2.Stop();
		
		soundHolder1.clip = soundEffects.sounds[2];
		soundHolder1.loop = false;
		soundHolder1.Stop();
		
		waterSoundsA.clip = soundEffects.sounds[3];
		waterSoundsA.loop = true;
		waterSoundsA.volume = soundEffects.oceanVolume;
		waterSoundsA.Play();
	
		// The sky object is looked up by name only once. If it is added later, fog toggling never
		// reaches it.
		if(GameObject.Find("Tenkoku DynamicSky")!=null)
		{ 	atScattering = GameObject.Find("Tenkoku DynamicSky");	}
	}

	// Goes through all water planes and returns true if the camera is inside the bounds
	// of one of them and below its surface. Also assigns the caustics and material of that plane.
	private bool TestBoundsOfOtherPlanes(int maxWaterPlaneCount)
	{	
		// Planes are tested in list order. The first one that contains the camera horizontally and
		// lies above it wins, and the method returns false when none does.
		if(!gameObjects.useSquaredPlanes)
		{
			for(int i = 0; i < maxWaterPlaneCount; ++i)
			{		
				// Test bounds of other planes
				if( (Mathf.Pow(this.transform.position.x - gameObjects.waterPlanes[i].transform.position.x,2)
			   +    Mathf.Pow(this.transform.position.z - gameObjects.waterPlanes[i].transform.position.z,2)																														) <
						Mathf.Pow(gameObjects.waterPlanes[i].GetComponent<Renderer>().bounds.extents.x,2) )
				{
					// Caustic projectors are only looked up when the index differs from the one
					// used at the last lookup. If a plane has no projector children, the previous
					// projectors and caustic components stay assigned.
					if(currentWaterPlaneIndex != lastWaterPlaneIndex)
					{
						//==== Activate caustics belonging to the plane below ===//
						if(gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("PrimaryCausticsProjector") != null)
						{	
							CausticProj = gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("PrimaryCausticsProjector").GetComponent<Projector>();
							causticsA =  gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("PrimaryCausticsProjector").GetComponent<AQUAS_Caustics>();
						}
						
						if(gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("SecondaryCausticsProjector") != null)
						{
							CausticProjB = gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("SecondaryCausticsProjector").GetComponent<Projector>();
							causticsB =  gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("SecondaryCausticsProjector").GetComponent<AQUAS_Caustics>();
						}
						
						lastWaterPlaneIndex = currentWaterPlaneIndex;
					}
					
					// The index moves to every plane that contains the camera horizontally, even
					// when the camera is above that plane, so the next frame's height and bounds
					// checks use the last such plane.
					currentWaterPlaneIndex = i;
					
					if(this.transform.position.y < gameObjects.waterPlanes[i].transform.position.y)
					{
						// Assign material reference for the water plane
						planeMaterial = gameObjects.waterPlanes[i].GetComponent<Renderer>().material;
						currentWaterPlaneIndex = i;
						return true;
					}
				}
			}
		}
		else // Planes are squared in this case
		{
			for(int i = 0; i < maxWaterPlaneCount; ++i)
			{		
				// Squared planes test each axis against its own extent, so both x and z must fall
				// strictly inside.
				if(Mathf.Abs(this.transform.position.x - gameObjects.waterPlanes[i].transform.position.x) < gameObjects.waterPlanes[i].GetComponent<Renderer>().bounds.extents.x)
				{
					if(Mathf.Abs(this.transform.position.z - gameObjects.waterPlanes[i].transform.position.z) < gameObjects.waterPlanes[i].GetComponent<Renderer>().bounds.extents.z)
					{
						//==== Activate caustics belonging to the plane below ===//
						if(currentWaterPlaneIndex != lastWaterPlaneIndex)
						{
							if(gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("PrimaryCausticsProjector") != null)
							{	
								CausticProj = gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("PrimaryCausticsProjector").GetComponent<Projector>();
								causticsA =  gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("PrimaryCausticsProjector").GetComponent<AQUAS_Caustics>();
							}
							
							if(gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("SecondaryCausticsProjector") != null)
							{
								CausticProjB = gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("SecondaryCausticsProjector").GetComponent<Projector>();
								causticsB =  gameObjects.waterPlanes[currentWaterPlaneIndex].transform.FindChild("SecondaryCausticsProjector").GetComponent<AQUAS_Caustics>();
							}
							
							lastWaterPlaneIndex = currentWaterPlaneIndex;
						}
						
						currentWaterPlaneIndex = i;
						
						if(this.transform.position.y < gameObjects.waterPlanes[i].transform.position.y)
						{
							// Assign material reference for the water plane
							planeMaterial = gameObjects.waterPlanes[i].GetComponent<Renderer>().material;
							currentWaterPlaneIndex = i;
							return true;
						}
					}
				}
			}
		}
		
		return false;		
	}// end TestBoundsOfOtherPlanes
	
	public void ToggleLQFog (bool applyLQFog)
	{
	}// end ToggleLQFog

	// Step through the wet lens rundown frames
	private void DesplashTextures()
	{
		// The call that reaches the last index cancels the repeat and resets the index, so that
		// final call draws frame 0. The cutout array must be at least as long as sprayFrames.
		if(curSplat >= wetLens.sprayFrames.Length - 1)	// Stop after the last frame
		{
			curSplat = 0;
			CancelInvoke("DesplashTextures");
		}
		
		splatMaterial.SetTexture("_CutoutReferenceTexture", wetLens.sprayFramesCutout[ curSplat]);
		splatMaterial.SetTexture("_Normal", wetLens.sprayFrames[ curSplat]);
		
		curSplat = curSplat + 1;
	}
		
}// end lens effect class
