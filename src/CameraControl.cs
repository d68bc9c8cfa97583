/*
 * Runs the game camera in Unity. It turns touch drags and taps into orbit offsets around the
 * current vessel, or into periscope aim while scoped. It also rebuilds the water, fog, lighting
 * and colour-grading setup whenever the camera crosses the water plane at y = 0. Update handles
 * input, scope zoom blur, the sonar ping ring and the submarine detection ring. LateUpdate then
 * places the camera, pushes it out of terrain and colliders, and calls UpdateWaterEffects, which
 * snaps water meshes to grids and swaps renderers by quality setting. Swipe fractions from
 * HandleTouchInput become angles in LateUpdate, and EndCameraTouch folds them into persistent
 * offsets, so UpdateCameraParameters must first supply a target and limits.
 */
using UnityEngine;
using System.Collections.Generic;


public class CameraControl : MonoBehaviour {

	//main camera elements
	public Transform cameraTransform;
	/// <summary>
	/// Gets a random local offset during an explosion shake and is set back to zero when the shake
	/// ends. While shaking, LateUpdate moves the low quality fog holder onto its world position.
	/// </summary>
	public Transform cameraShakeTransform;
	/// <summary>
	/// Its local position is nudged along its own up axis when the camera is within one near clip
	/// distance of the water plane. It is zeroed otherwise, and whenever new parameters are
	/// applied.
	/// </summary>
	public Transform HeightCamTransform;
	public Camera thisCamera;

	/// <summary>
	/// LateUpdate only copies the target position into this transform. Its rotation is written only
	/// by UpdateCameraParameters and ResetCamera, as a yaw flattened from the target's forward, and
	/// the orbit yaw is measured from it.
	/// </summary>
	public Transform dummyTargetTransform;

	//cliipping
	public LayerMask aboveWaterLayerMask;
	public LayerMask underWaterLayerMask;
	public LayerMask cameraCollisionLayers;

	//Camera defaults
	public float rotationDamping;
	public float heightDamping;
	/// <summary>
	/// Height above the camera at which the downward clipping rays and sphere casts in LateUpdate
	/// start. It is also the base length of their short confirmation casts.
	/// </summary>
	public float cameraCollisionCheckDistance;

	/// <summary>
	/// Scales every amount passed to DistanceExplosionShakeCam before ShakeCam stores it as the
	/// shake strength.
	/// </summary>
	public float shakeMultiplier;

	
	public Transform VesselPartsHolder;
	public Transform vesselCrashPartsHolder;

	[Header("Common Particles")]
	public ParticleSystem foamParticleSystemAboveWater;
	public ParticleSystem splashParticleSystemAboveWater;
	public ParticleSystem foamParticleSystemBelowWater;
	public ParticleSystem splashParticleSystemBelowWater;
	public ParticleSystem shipSmokeParticleSystem;
	public ParticleSystem underWaterVesselBodyBubbleParticleSystem;
	public ParticleSystem underWaterPropellerParticleSystem;
	public ParticleSystem postCrashBubbleParticleSystem;
	public ParticleSystem deckGunSmokeTrailParticleSystem;
	public ParticleSystem depthChargeBubblesSmokeTrailParticleSystem;
	public ParticleSystem torpedoBubblesParticleSystem;
	public ParticleSystem torpedoSurfaceFoamParticleSystem;
	public ParticleSystem torpedoSurfaceSplashParticleSystem;

	[Header("Camera Shake parameters")]
	public float maxShakeValue;
	public float maxShakeExplosionDitance;

	[Header("Sunlight parameters")]
	public Light dayAboveWaterLight;
	public Light dayBelowWaterLight;
	
	[Header("Extremely Low Quality Water Elements")]
	public Renderer extermelyLQAboveWaterSurface;
	public Transform extremelyLQAboveWaterSurfaceHolder;
	
	[Header("Low Quality Water Elements")]
	public Renderer lowQualityAboveWaterSurface;
	public Renderer lowQualityAboveWaterSurfaceBoundary;
	public Material lowQualityAboveWaterSurfaceBoundaryMaterial;
	public Transform lowQualityAboveWaterSurfaceHolder;
	public Renderer lowQualityUnderWaterSurface;
	public Transform lowQualityUnderWaterSurfaceHolder;
	
	public Transform lowQualityFogHolder;
	public Renderer[] lowQualityLayers;
	
	[Header("High Quality Water Elements")]
	public AQUAS_Camera aquasCameraScript;
	public AQUAS_Reflection aquasReflectionScript;
	public AQUAS_LensEffects aquasLensEffectsScript;
	
	public Renderer aquasHighQualityWaterSurface;
	public Transform aquasHighQualityWaterTransform;
	public GameObject aquasHighQualityWaterGO;
	
	public Renderer underWaterHQSurfaceFog;
	public Transform underWaterHQSurfaceFogTransform;
	public Transform underWaterHQSurfaceFogScaleHolder;
	public Material hqWaterMaterial;
	public Material hqWaterMaterialOpaque;

	public GameObject highQualityUnityWaterGO;
	public Renderer highQualityUnityWaterRenderer;


	[Header("Image Effects")]
	public Renderer underWaterWarpEffect;
	public Renderer surfacedWetScreenEffect;
	public AmplifyColorEffect amplifyColor;
	public Texture aboveWaterLUT;
	public Texture belowWaterLUT;
	public Texture pauseScreenLUT;
	public Texture victoryScreenLUT;
	public Texture defeatAndMapScreenLUT;
	
	[Header("Sound Variations")]
	public AudioClip[] aboveWaterExplosionSounds;
	public AudioClip[] belowWaterExplosionSounds;
	public Transform collisionSoundEmitterHolder;
	public AudioSource collisionSoundEmitter;

	[Header("Camera Bounds elements")]
	public Renderer underWaterFogCylinder;
	public Transform skySphereHolder;
	public Transform cameraBoundsHolder;

	[Header("Surface Helpers")]
	public Transform sonarPingEmitHolder;
	public Renderer sonarPingRenderer;
	/// <summary>
	/// Seconds the ping ring stays visible after the vessel's sonarPingVisualEffectStartTime. Over
	/// this span the ring scale grows linearly from zero up to sonarPingVisualScaling times
	/// ConstantManager.horizontalScale.
	/// </summary>
	public float sonarPingVisualEffectTime;
	public float sonarPingVisualScaling;
	public float trailTextureTilingFactor;
	
	public LineRenderer torpedoPathRender;
	public Transform torpedoPathHelper;
	public int torpedoPathResolution;
	public GameObject deckGunPathGO;
	public LineRenderer deckGunPathRenderer1;
	public LineRenderer deckGunPathRenderer2;
	public int deckGunPathResolution;
	public Transform deckGunPathEndIndicator;
	public Renderer deckGunPathEndIndicatorRenderer;
	public Transform submarineDetectionIndicator;
	public Renderer submarineDetectionIndicatorRenderer;
	public Animator submarineDetectionIndicatorAnimator;
	public Material submarineFriendlyOutline;
	public Material submarineEnemyOutline;

	[Header("Caustics")]
	public Transform causticsHolder;
	public Projector causticProjector;

	[Header("Fishes")]
	public Transform fishParticlesHolder;
	public ParticleSystem[] fishParticles;

	[Header("Zooming and SonarPinging")]
	public float zoomTime;
	public float zoomBlurSize;
	public UnityStandardAssets.ImageEffects.BlurOptimized zoomingBlur;

	[HideInInspector]
	public bool isAboveWater;

	[HideInInspector]
	public float touchSwipeX;

	[HideInInspector]
	public float touchSwipeY;
	
	[HideInInspector]
	public bool scopeOn;

	[HideInInspector]
	public bool mapOn;

	[HideInInspector]
	public float camScopeAngleFactor;
	
	/// <summary>
	/// Seconds over which the wet lens overlay fades after the camera surfaces.
	/// </summary>
	public float wetLensEffectDuration = 4f;

	/// <summary>
	/// Assigned in Awake, so the most recently awakened instance is the one other scripts reach.
	/// </summary>
	public static CameraControl control;

	/// <summary>
	/// True when the opaque AQUAS material is used or when the high quality setting disables the
	/// AQUAS water object.
	/// </summary>
	[HideInInspector]
	public bool isOpaqueWater;
	
	//camera default element
	private float cameraZOffset = 10f;
	private float cameraHeightOffSet = 2f;
	private float lookAtHeightOffSet = 3f;
	/// <summary>
	/// Zero until UpdateCameraParameters sets it. Every height and look-at clamp uses plus or minus
	/// this value, so while it is zero those clamps all collapse to zero.
	/// </summary>
	private float verticalAngleLimit;
	/// <summary>
	/// LateUpdate adds 180 degrees to the orbit yaw when this is -1. Every method shown here sets
	/// it to 1.
	/// </summary>
	private float cameraDirection = 1f;
	
	/// <summary>
	/// Finger id of the touch currently steering the camera, or -1 when none is tracked.
	/// </summary>
	private int touchID = -1;

	private bool touchActive;

	private bool touchBegan;

	private bool touchEnded;

	private bool dragActive;

	private Vector3 touchStartPosition;

	private Vector3 lastDragPosition;

	private float touchBeganTime;

	/// <summary>
	/// When 1, a vertical drag may only move the pointer upward from its last recorded height. When
	/// -1, it may only move downward. Any other value allows both directions.
	/// </summary>
	private int currVertDirValue;

	/// <summary>
	/// When true, horizontal swipes are not read; noVertCamRestriction does the same for vertical
	/// swipes. With both true, HandleTouchInput ends any active touch and reads nothing further.
	/// </summary>
	private bool noHorCamRestriction;

	private bool noVertCamRestriction;

	/// <summary>
	/// Persistent orbit offsets built up by EndCameraTouch. The horizontal offset is kept within
	/// plus or minus 180 degrees, and the vertical one within verticalAngleLimit.
	/// </summary>
	private float horizontalAngleOffset;

	private float verticalAngleOffset;

	/// <summary>
	/// Angles derived from the swipe fractions in LateUpdate. EndCameraTouch folds their last
	/// values into the persistent offsets.
	/// </summary>
	private float swipeAngleX;

	private float swipeAngleY;

	/// <summary>
	/// Latching flag plus the baseline angles saved by SetForCamMoveCheck; CheckForCamMove compares
	/// the live angles against this baseline.
	/// </summary>
	private bool cameraMoved;

	private float storedVerticalAngle;

	private float storedHorizontalAngle;
	
	/// <summary>
	/// Plus and minus 1000 act as "no clamp" markers. LateUpdate applies the height clamp only when
	/// either bound differs from them.
	/// </summary>
	private float minCameraHeight = -1000f;
	
	private float maxCameraHeight = 1000f;
	
	private Transform targetTransform;
	
	private Transform currentScope;
	
	/// <summary>
	/// Written by the orbit branch or the scope branch of LateUpdate and applied right after them.
	/// When neither branch runs, the previous frame's value is applied again.
	/// </summary>
	private Vector3 targetCameraPosition;
	
	/// <summary>
	/// Field of view, near clip and far clip in x, y and z. This is the same layout that
	/// ApplyCameraParameters and the vessel's scopeZoomLevels use.
	/// </summary>
	private Vector3 defaultCameraParameters;
	
	/// <summary>
	/// Set by ChangeCameraZoomLevel. Update clears it once the transition time has passed.
	/// </summary>
	private bool zoomSettingChanged;
	
	private float zoomStartTime;

	private int currentZoomLevel;
	
	private int previousZoomLevel;

	private bool explosionNearby;

	private float shakeStartTime;

	private float shakeValue;

	private float shakeDuration;

	/// <summary>
	/// Makes the next UpdateWaterEffects call run the full state switch even when the camera has
	/// not changed sides. The flag clears after that one pass.
	/// </summary>
	private bool forceWaterStateUpdate = true;

	/// <summary>
	/// Makes the next state switch recolour the torpedo path and reset the colour lookup even when
	/// the side has not changed.
	/// </summary>
	private bool forceTorpedoPathUpdate = true;

	/// <summary>
	/// Camera side as of the latest UpdateWaterEffects call. It is updated on every call, before
	/// the early return, and the fish prewarm and torpedo path check compare against its previous
	/// value.
	/// </summary>
	private bool cameraAboveWater;

	private float surfacedTime;

	/// <summary>
	/// Shader property ids are looked up once in Awake and reused on every material write.
	/// </summary>
	private int cutoutPropertyID;

	private int solidColorPropertyID;

	private bool showSubmarineDetectionRing = true;

	/// <summary>
	/// Last enemy sonar state that was applied to the ring material. The material is only rewritten
	/// when the state differs from this.
	/// </summary>
	private NavalVesselSonarState previousEnemySonarSearchCheckForThisVessel;
	
	/// <summary>
	/// Each entry packs screen x, screen y, finger id and unscaled time into x, y, z and w. Both
	/// lists are cleared when a double tap fires.
	/// </summary>
	private List<Vector4> tapList;
	
	private List<Vector4> doubleTapList;
	
	/// <summary>
	/// The fade colours have zero or half alpha, so trails drawn with them fade out toward their
	/// end.
	/// </summary>
	private static Color friendlyIndicatorColorFade = new Color(0.75f, 0.15f, 0.15f, 0f);
	
	private static Color friendlyTorpedoColor = new Color(0.75f, 0.15f, 0.15f, 1f);
	
	private static Color friendlyTorpedoColorFade = new Color(0.75f, 0.15f, 0.15f, 0.5f);
	
	private static Color friendlyDeckGunColor = new Color(0.75f, 0.15f, 0.15f, 1f);
	
	private static Color friendlyDeckGunColorFade = new Color(0.75f, 0.15f, 0.15f, 0.5f);

	#region Core script mwthods
	
	void Start()
	{
		// Forcing the update lets UpdateWaterEffects pass its early return. It then applies the
		// full above-water or below-water setup once, whatever isAboveWater currently holds.
		forceWaterStateUpdate = true;
		UpdateWaterEffects();
	}
	
	void Awake()
	{
		control = this;

		// Captures the inspector camera settings so ToggleScopeState can restore them when the
		// scope closes.
		defaultCameraParameters = new Vector3(thisCamera.fieldOfView, thisCamera.nearClipPlane, thisCamera.farClipPlane);

		minCameraHeight = -1000f;
		maxCameraHeight = 1000f;

		// The ids are cached here and used in LateUpdate for the wet lens cutout and in Update for
		// the detection ring colour.
		cutoutPropertyID = Shader.PropertyToID("_Cutout");
		solidColorPropertyID = Shader.PropertyToID("_Solid_Color");

		torpedoPathRender.sortingLayerName = "WaterSurfaceIndicatorLayer";
		deckGunPathRenderer1.sortingLayerName = "WaterSurfaceIndicatorLayer";
		deckGunPathRenderer2.sortingLayerName = "WaterSurfaceIndicatorLayer";
		deckGunPathEndIndicatorRenderer.sortingLayerName = "WaterSurfaceIndicatorLayer";
		aquasHighQualityWaterSurface.sortingLayerName = "WaterSurfaceLayer";

		// Only the first low quality layer is moved to the water surface sorting layer, and only
		// on devices without the PowerVR flag.
		if(!GraphicsManager.settings.powerVRCard)
		{
			lowQualityLayers[0].sortingLayerName = "WaterSurfaceLayer";
		}
		
		// Mali and PowerVR devices get the opaque AQUAS material. The high quality check below can
		// still force opaque mode on other devices.
		if(GraphicsManager.settings.isMaliGPU || GraphicsManager.settings.powerVRCard)
		{
			isOpaqueWater = true;
			aquasHighQualityWaterSurface.material = hqWaterMaterialOpaque;
		}
		else
		{
			isOpaqueWater = false;
			aquasHighQualityWaterSurface.material = hqWaterMaterial;
		}

		// Under the high quality setting, water is always treated as opaque and the AQUAS object
		// is turned off. Update then sees it inactive and enables the Unity water object in its
		// place.
		if(GraphicsManager.settings.waterSetting == WaterSetting.HighQualityWater)
		{
			isOpaqueWater = true;
			aquasHighQualityWaterGO.SetActive(false);
		}

		// Colour grading is switched off when the stored benchmark score is under 3900. Nothing in
		// this class switches it back on.
		if(GraphicsManager.settings.threeDMarkIceStormGPUScore < 3900)
		{
			amplifyColor.enabled = false;
		}

		tapList = new List<Vector4>();
		doubleTapList = new List<Vector4>();
	}

	void Update()
	{
		// Input is read before the rest of Update, so LateUpdate in the same frame already sees
		// this frame's swipe fractions.
		HandleTouchInput();

		// Once the AQUAS object is inactive, the Unity water object mirrors the enabled flag of
		// the AQUAS surface renderer. UpdateWaterEffects then effectively drives whichever water
		// is in use.
		if(!aquasHighQualityWaterGO.activeInHierarchy && aquasHighQualityWaterSurface.enabled
		   && !highQualityUnityWaterRenderer.enabled)
		{
			highQualityUnityWaterRenderer.enabled = true;
			highQualityUnityWaterGO.SetActive(true);
		}
		
		if(!aquasHighQualityWaterGO.activeInHierarchy && !aquasHighQualityWaterSurface.enabled
		   && highQualityUnityWaterRenderer.enabled)
		{
			highQualityUnityWaterRenderer.enabled = false;
			highQualityUnityWaterGO.SetActive(false);
		}

		//zooming check
		if(zoomSettingChanged)
		{
			// The first frame of a transition turns on the blur and starts the zoom sound. Both
			// stop together once the transition completes.
			if(!zoomingBlur.enabled)
			{
				zoomingBlur.enabled = true;
				GameManager.manager.zoomingSound.Play();
			}
			
			// tempFactor runs from 0 to past 1 over zoomTime. For example, with zoomTime 0.4 it
			// reaches 0.5 after 0.2 s, giving a blur of 0.5 times zoomBlurSize, and after that the
			// blur falls back toward zero.
			float tempFactor = (Time.unscaledTime - zoomStartTime) / zoomTime;
			
			zoomingBlur.blurSize = (tempFactor < 0.5f? tempFactor : 1f - tempFactor) * zoomBlurSize;
			
			// Vector3.Lerp clamps its factor, so the frame that overshoots still applies exactly
			// the target zoom level's field of view, near clip and far clip before the transition
			// ends.
			ApplyCameraParameters(Vector3.Lerp(NavalVesselControl.currentNavalVessel.scopeZoomLevels[previousZoomLevel], NavalVesselControl.currentNavalVessel.scopeZoomLevels[currentZoomLevel], tempFactor));
			
			if(tempFactor > 1)
			{
				zoomingBlur.blurSize = 0f;
				
				zoomSettingChanged = false;
				zoomingBlur.enabled = false;
				GameManager.manager.zoomingSound.Stop();
			}
		}

		//Sonar ping
		if(NavalVesselControl.currentNavalVessel != null && !NavalVesselControl.currentNavalVessel.destroyed &&
		   Time.unscaledTime >= NavalVesselControl.currentNavalVessel.sonarPingVisualEffectStartTime &&
		   Time.unscaledTime <= sonarPingVisualEffectTime + NavalVesselControl.currentNavalVessel.sonarPingVisualEffectStartTime)
		{
			// The ring shows only between the vessel's ping start time and that time plus
			// sonarPingVisualEffectTime. Outside that window, or once the vessel is destroyed, the
			// else branch hides it.
			if(!sonarPingRenderer.enabled)
			{
				sonarPingRenderer.enabled = true;
			}
			
			float effectRatio = (Time.unscaledTime - NavalVesselControl.currentNavalVessel.sonarPingVisualEffectStartTime) / sonarPingVisualEffectTime;
			
			// The ring is placed at the vessel's x and z on the fixed height
			// ConstantManager.horizontalOffset, with no rotation. Its scale grows linearly;
			// halfway through the window it is half of sonarPingVisualScaling times
			// horizontalScale.
			sonarPingEmitHolder.position = new Vector3(NavalVesselControl.currentNavalVessel.thisTransform.position.x, ConstantManager.horizontalOffset,
			                                           NavalVesselControl.currentNavalVessel.thisTransform.position.z);
			sonarPingEmitHolder.localRotation = Quaternion.identity;

			sonarPingEmitHolder.localScale = ConstantManager.horizontalScale * sonarPingVisualScaling * effectRatio;
			
			if(effectRatio > 1)
			{
				sonarPingRenderer.enabled = false;
			}
		}
		else
		{
			if(sonarPingRenderer.enabled)
			{
				sonarPingRenderer.enabled = false;
			}
		}

		//detection indicator update
		if(NavalVesselControl.currentNavalVessel != null)
		{
			// The ring sits at the plus or minus horizontalOffset height on the side the camera is
			// on, directly over or under the vessel.
			Vector3 vesselPos = NavalVesselControl.currentNavalVessel.thisTransform.position;

			submarineDetectionIndicator.position = new Vector3(vesselPos.x,
			                                                   (isAboveWater ? 1f : -1f) * ConstantManager.horizontalOffset,
			                                                   vesselPos.z);

			// The ring's x scale eases 10 percent of the way toward a tenth of the sonar detection
			// range each frame, before the multiplication by horizontalScale. A NaN range skips
			// the rescale and also fails the 0.01 test below.
			float range = NavalVesselControl.currentNavalVessel.CalculateSonarDetectionRange() / 10f;

			if(!float.IsNaN(range))
			{
				submarineDetectionIndicator.localScale = Mathf.Lerp(submarineDetectionIndicator.localScale.x, range,
				                                                    0.1f) * ConstantManager.horizontalScale;

				// The y scale maps the x scale from 2.375..200 onto 2.5..10. For example, an x
				// scale of 101.1875 sits halfway along that range and gives a y scale of 6.25.
				float scaleYFactor = Mathf.Lerp(2.5f, 10f, Mathf.InverseLerp(2.375f, 200f,
				                                                            submarineDetectionIndicator.localScale.x));

				submarineDetectionIndicator.localScale = new Vector3(submarineDetectionIndicator.localScale.x,
				                                                     scaleYFactor, submarineDetectionIndicator.localScale.z);
			}

			// A difference above 0.01 means the ring is still easing toward its target size.
			float detectionDifference = Mathf.Abs(range - submarineDetectionIndicator.localScale.x);

			// The ring can only appear for a submarine that is not destroyed, and only when the
			// scope is off.
			if(!scopeOn && !NavalVesselControl.currentNavalVessel.destroyed &&
			   NavalVesselControl.currentNavalVessel.vesselType == VesselType.Submarine)
			{
				// The ring stays up while silent running is on. It also stays for 3 seconds after
				// the time reported by GetLastSilentRunOnTime, but only while the ring is still
				// resizing.
				if(NavalVesselControl.currentNavalVessel.silentRunOn ||
				   (Time.time < NavalVesselControl.currentNavalVessel.GetLastSilentRunOnTime() + 3f &&
				    detectionDifference > 0.01f))
				{

					NavalVesselSonarState state = NavalVesselControl.currentNavalVessel.GetEnemySonarSearchStateForThisVessel();

					// Hunting, Alert and Disabled each get their own glow intensity and colour.
					// Any other state is recorded but leaves the material unchanged.
					if(previousEnemySonarSearchCheckForThisVessel != state)
					{
						previousEnemySonarSearchCheckForThisVessel = state;

						//optimized to run only once when any change is detected
						if(previousEnemySonarSearchCheckForThisVessel ==
						   NavalVesselSonarState.Hunting)
						{
							submarineDetectionIndicatorRenderer.material.
								SetFloat("_Intensity", 2f);

							submarineDetectionIndicatorRenderer.material.
								SetColor(solidColorPropertyID, new Color(1f,
								                                         0.22745098f, 0f));
						}
						else if(previousEnemySonarSearchCheckForThisVessel ==
						        NavalVesselSonarState.Alert)
						{
							submarineDetectionIndicatorRenderer.material.
								SetFloat("_Intensity", 1f);

							submarineDetectionIndicatorRenderer.material.
								SetColor(solidColorPropertyID, new Color(1f,
								                                         0.78431374f, 0f));
						}
						else if(previousEnemySonarSearchCheckForThisVessel ==
						        NavalVesselSonarState.Disabled)
						{
							submarineDetectionIndicatorRenderer.material.
								SetFloat("_Intensity", 0.75f);

							submarineDetectionIndicatorRenderer.material.
								SetColor(solidColorPropertyID, new Color(0f,
								                                         0.95686275f, 1f));
						}
					}
					
					// ToggleUnderWaterSubmarineDetectionRing can keep the ring hidden, but it does
					// not hide a ring that is already shown.
					if(submarineDetectionIndicator != null && !submarineDetectionIndicatorRenderer.enabled &&
					   showSubmarineDetectionRing)
					{
						submarineDetectionIndicatorRenderer.enabled = true;
						submarineDetectionIndicatorAnimator.enabled = true;
					}
					
					// This return only skips the hide step below, which is the last work in
					// Update.
					return;
				}
			}

			if(submarineDetectionIndicator != null && submarineDetectionIndicatorRenderer.enabled)
			{
				submarineDetectionIndicatorRenderer.enabled = false;
				submarineDetectionIndicatorAnimator.enabled = false;
			}
		}
	}
	
	void LateUpdate()
	{
		// In multiplayer, until the local vessel exists and is deployed, the camera is parked at
		// the waiting transform. The early return also keeps the vessel calls below from running
		// without a vessel.
		if(GameManager.isMultiplayerGame)
		{
			if(NavalVesselControl.currentNavalVessel == null ||
			   !NavalVesselControl.currentNavalVessel.mpNavalVesselControl.playerInfo.vesselDeployed)
			{
				cameraTransform.position = GamePlayManager.manager.multiplayerWaitingCameraTransform.position;
				cameraTransform.rotation = GamePlayManager.manager.multiplayerWaitingCameraTransform.rotation;

				UpdateCamersBounds();

				UpdateWaterEffects();
				return;
			}

			// After the local vessel has broken apart and every player has deployed, the camera
			// follows the vessel chosen for spectator mode, unless that vessel is the local one.
			if(GameManager.isMultiplayerGame && NavalVesselControl.currentNavalVessel != null &&
			   NavalVesselControl.currentNavalVessel.brokenApart && GamePlayManager.manager.AllVesselDeployedByMPPlayer())
			{

				NavalVesselControl vessel = GameManager.manager.GetSpectatorModeVessel();

				if(vessel != NavalVesselControl.currentNavalVessel)
				{
					Vector3 newPosition = vessel.mpNavalVesselControl.otherplayerCamPos;

					// More than 100 units away (a squared distance of 10000), the camera jumps
					// straight to the other player's camera position. Closer than that, SmoothDamp
					// eases it over a 0.15 s smoothing time, starting from zero velocity each
					// frame.
					if(Vector3.SqrMagnitude(cameraTransform.position - newPosition) > 10000f)
					{
						cameraTransform.position = newPosition;
					}
					else
					{
						Vector3 velocity = Vector3.zero;

						cameraTransform.position = Vector3.SmoothDamp(cameraTransform.position, newPosition,
						                                              ref velocity, 0.15f);
					}

					cameraTransform.LookAt(vessel.thisTransform.position, ConstantManager.verticalVector3);

					//boundaries need to be updated as well
					UpdateCamersBounds();

					UpdateWaterEffects();
					return;
				}
			}
		}

		// From here on a current vessel is required, because this call has no null check.
		NavalVesselControl.currentNavalVessel.UpdateMovingVesselParts();

		// Only the target's position is copied. The dummy keeps its own yaw, which anchors the
		// orbit angle.
		if(targetTransform != null && dummyTargetTransform != null)
		{
			dummyTargetTransform.position = targetTransform.position;
		}
		
		if(!scopeOn && thisCamera.enabled && dummyTargetTransform != null)
		{
			NavalVesselControl vessel = NavalVesselControl.currentNavalVessel;
			
			// A full-width swipe turns the orbit by 360 degrees. A full-height swipe changes the
			// height offset by 120 units, and an upward drag lowers the camera.
			swipeAngleX = touchSwipeX * 360f;
			swipeAngleY = -touchSwipeY * 120f;
			
			// Underwater, the camera height above the target is scaled to 0.666 of its surface
			// value.
			float currentCamDiff = cameraHeightOffSet * (isAboveWater? 1f : 0.666f);
			
			// The height offset, persistent offset and live swipe are summed and then clamped
			// together. For example, with a height offset of 2, a swipe of -30 and a limit of 20,
			// the camera aims for 20 units below the target.
			float targetHeight = dummyTargetTransform.position.y + Mathf.Clamp(currentCamDiff + verticalAngleOffset + swipeAngleY,
			                                                                   -verticalAngleLimit,
			                                                                   verticalAngleLimit);
			
			float currentHeight = cameraTransform.position.y;
			
			// The external clamp is applied only after ExternalHeightClamp has moved a bound away
			// from its plus or minus 1000 marker.
			if(minCameraHeight != -1000f || maxCameraHeight != 1000f)
			{
				targetHeight = Mathf.Clamp(targetHeight, minCameraHeight, maxCameraHeight);
			}
			
			float currentRotationAngle = cameraTransform.eulerAngles.y;
			
			// The target yaw is the dummy's heading plus the stored and live horizontal offsets.
			// LerpAngle then takes the shorter way around toward it, moving by the rotationDamping
			// times deltaTime fraction each frame.
			float actualTargetEulerAngle = dummyTargetTransform.eulerAngles.y + horizontalAngleOffset + swipeAngleX;
			
			if(cameraDirection == -1f)
			{
				actualTargetEulerAngle += 180;
			}
			
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, actualTargetEulerAngle,
			                                       rotationDamping * Time.deltaTime);
			
			Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			
			float targetCamDistance = cameraZOffset;
			
			Vector3 centerPos = ConstantManager.zeroVector3;

			// A broken vessel is framed around the average position of its separated pieces. The
			// height target is recomputed from that centre instead of from the dummy target.
			if(vessel.brokenApart)
			{
				for(int i = 0; i < vessel.crashSeperationTransforms.Length; i++)
				{
					centerPos += vessel.crashSeperationTransforms[i].position;
				}

				centerPos = centerPos / (vessel.crashSeperationTransforms.Length * 1f);

				cameraTransform.position = centerPos;
				targetHeight = centerPos.y + Mathf.Clamp(currentCamDiff + verticalAngleOffset + swipeAngleY,
				                                         -verticalAngleLimit,
				                                         verticalAngleLimit);
			}
			else
			{
				cameraTransform.position = dummyTargetTransform.position;
			}
			
			// The camera is pushed out by cameraZOffset along ConstantManager.horizontalVector3,
			// rotated by the damped yaw. Only the height is damped below; x and z snap straight to
			// this point.
			cameraTransform.position += currentRotation * ConstantManager.horizontalVector3 * targetCamDistance;
			
			float depthOfVessel = 0f;

			// With the camera above water, a submarine sinking below its surfaced depth makes the
			// camera ignore that sinking until the submerged depth. For example, with surfaced
			// depth -1 and submerged depth -5, a hull at -3 raises the camera target by 2, and any
			// hull deeper than -5 raises it by 4.
			if(isAboveWater && vessel.vesselType == VesselType.Submarine)
			{
				if(vessel.thisTransform.position.y < vessel.surfacedDepth)
				{
					//check if below snorkel level
					if(vessel.thisTransform.position.y < vessel.submergedDepth)
					{
						depthOfVessel = vessel.submergedDepth - vessel.surfacedDepth;
					}
					else
					{
						depthOfVessel = vessel.thisTransform.position.y - vessel.surfacedDepth;
					}
				}
			}
			
			// Height eases toward its target by the heightDamping times deltaTime fraction each
			// frame.
			currentHeight = Mathf.Lerp(currentHeight, targetHeight - depthOfVessel,
			                           heightDamping * Time.deltaTime);
			
			targetCameraPosition = new Vector3(cameraTransform.position.x, currentHeight, cameraTransform.position.z);

			if (vessel.brokenApart)
			{
				cameraTransform.LookAt(centerPos + ConstantManager.verticalVector3 *
				                       Mathf.Clamp(lookAtHeightOffSet - verticalAngleOffset - swipeAngleY,
				                                   -verticalAngleLimit,
				                                   verticalAngleLimit));
			}
			else if(minCameraHeight != -1000f || maxCameraHeight != 1000f)
			{
				// When the height is clamped externally, the look-at point uses the offset that
				// was actually applied, so the view stays aimed at the vessel rather than at the
				// unclamped height.
				float currentHeightOffset = targetHeight - dummyTargetTransform.position.y - currentCamDiff;
				cameraTransform.LookAt(dummyTargetTransform.position + ConstantManager.verticalVector3
				                       * Mathf.Clamp(lookAtHeightOffSet - currentHeightOffset - depthOfVessel,
				                                     -verticalAngleLimit,
				                                     verticalAngleLimit));
			}
			else
			{
				cameraTransform.LookAt(dummyTargetTransform.position + ConstantManager.verticalVector3
				                       * Mathf.Clamp(lookAtHeightOffSet - verticalAngleOffset - swipeAngleY - depthOfVessel,
				                                     -verticalAngleLimit,
				                                     verticalAngleLimit));
			}
		}
		else if(scopeOn && thisCamera.enabled && currentScope != null)
		{
			// In scope mode a full-width swipe turns 180 degrees, and the vertical swipe also
			// spans 180 before being clamped.
			swipeAngleX = touchSwipeX * 180f;
			
			swipeAngleY = -touchSwipeY * 180f;
			
			targetCameraPosition = currentScope.position;
			
			// The clamped vertical value is rescaled to plus or minus 15 degrees of pitch. For
			// example, a value of 10 with a limit of 20 gives 7.5 degrees.
			camScopeAngleFactor = 15f * Mathf.Clamp(verticalAngleOffset + swipeAngleY, -verticalAngleLimit,
			                                        verticalAngleLimit) / verticalAngleLimit;

			// Yaw comes from the scope's heading plus the offsets. Pitch is then applied around
			// the camera's resulting right axis, so it does not skew the heading.
			cameraTransform.rotation = Quaternion.Euler(0f, currentScope.rotation.eulerAngles.y, 0f) *
				Quaternion.AngleAxis(horizontalAngleOffset + swipeAngleX,
				                     ConstantManager.verticalVector3);
			
			cameraTransform.rotation = Quaternion.AngleAxis(camScopeAngleFactor,
			                                                cameraTransform.right) * cameraTransform.rotation;
			
			// When the scope mount sits lower than the near clip distance, the same handler as the
			// scope button is invoked.
			if(targetCameraPosition.y < thisCamera.nearClipPlane)
			{
				GameManager.manager.ScopeButtonClicked();
			}
		}
		
		// Applied before clipping, so the collision checks below work from this frame's intended
		// position.
		cameraTransform.position = targetCameraPosition;
		
		if(!scopeOn)
		{
			// Within one near clip distance of the water plane, the child camera is pushed to
			// exactly that distance on the side it is already on. For example, with near clip 0.3
			// and height 0.1, it moves up by 0.2.
			if(targetCameraPosition.y > 0f && targetCameraPosition.y < thisCamera.nearClipPlane)
			{
				HeightCamTransform.localPosition = HeightCamTransform.up * (thisCamera.nearClipPlane - targetCameraPosition.y);
			}
			else if(targetCameraPosition.y < 0f && targetCameraPosition.y > -thisCamera.nearClipPlane)
			{
				HeightCamTransform.localPosition = -HeightCamTransform.up * (thisCamera.nearClipPlane + targetCameraPosition.y);
			}
			else
			{
				HeightCamTransform.localPosition = ConstantManager.zeroVector3;
			}
			
			// Clearance radius for the clipping checks, set to twice the near clip distance.
			float clippingNearDistance = thisCamera.nearClipPlane * 2f;
			
			RaycastHit myRaycastHitTop, myRaycastHitBottom;
			
			// Both rays start cameraCollisionCheckDistance above the camera and point down. The
			// first tests the collision layers and the second the ground layer. Only the first
			// result's collider is checked for a hit before its fields are read below.
			Physics.Raycast(cameraTransform.position + ConstantManager.verticalVector3 * cameraCollisionCheckDistance,
			                -ConstantManager.verticalVector3, out myRaycastHitTop, Mathf.Infinity, cameraCollisionLayers.value);
			
			Physics.Raycast(cameraTransform.position + ConstantManager.verticalVector3 * cameraCollisionCheckDistance,
			                -ConstantManager.verticalVector3,
			                out myRaycastHitBottom, Mathf.Infinity, ConstantManager.groundLayerMask.value);
			
			// Clipping handling starts only when the ground hit is at or above the camera, or when
			// a clearance sphere around it touches a collision layer.
			if(myRaycastHitBottom.point.y >= cameraTransform.position.y ||
			   Physics.CheckSphere(cameraTransform.position, clippingNearDistance, cameraCollisionLayers.value))
			{
				// When the first collider hit is on layer 9, the camera is lifted above the
				// ground. A sphere cast from the ray start finds the ground, and the camera rises
				// by the check distance minus the hit distance; for example, a distance of 10 with
				// a hit at 9.4 lifts it by 0.6.
				if(myRaycastHitTop.collider != null && myRaycastHitTop.collider.gameObject.layer == 9)
				{
					if(Physics.Raycast(cameraTransform.position + ConstantManager.verticalVector3 * cameraCollisionCheckDistance,
					                   -ConstantManager.verticalVector3,
					                   cameraCollisionCheckDistance + clippingNearDistance, ConstantManager.groundLayerMask.value))
					{
						Vector3 sphereCastPoint = cameraTransform.position + ConstantManager.verticalVector3 * cameraCollisionCheckDistance;
						RaycastHit myHandleSphereCastHit;

						if(Physics.SphereCast(sphereCastPoint, clippingNearDistance, -ConstantManager.verticalVector3,
						                      out myHandleSphereCastHit,
						                      cameraCollisionCheckDistance, ConstantManager.groundLayerMask.value))
						{
							cameraTransform.position += (cameraCollisionCheckDistance - myHandleSphereCastHit.distance) *
								ConstantManager.verticalVector3;
						}
					}
				}
				else if(myRaycastHitTop.distance > cameraCollisionCheckDistance)
				{
					// A top hit farther than the check distance lies below the camera. The camera
					// is lifted clear of it the same way, using the collision layers instead of
					// the ground.
					if(Physics.Raycast(cameraTransform.position + ConstantManager.verticalVector3 * cameraCollisionCheckDistance,
					                   -ConstantManager.verticalVector3,
					                   cameraCollisionCheckDistance + clippingNearDistance, cameraCollisionLayers.value))
					{
						Vector3 sphereCastPoint = cameraTransform.position + ConstantManager.verticalVector3
							* cameraCollisionCheckDistance;
						RaycastHit myHandleSphereCastHit;
						
						if(Physics.SphereCast(sphereCastPoint, clippingNearDistance, -ConstantManager.verticalVector3,
						                      out myHandleSphereCastHit,
						                      cameraCollisionCheckDistance, cameraCollisionLayers.value))
						{
							cameraTransform.position += (cameraCollisionCheckDistance - myHandleSphereCastHit.distance) *
								ConstantManager.verticalVector3;
						}
					}
				}
				else
				{
					// A top hit nearer than the check distance lies above the camera. Here the
					// camera is kept under any ceiling and above any ground it overlaps; a zero
					// vector marks a surface that was not found.
					Vector3 castDownPoint = myRaycastHitBottom.point;
					
					RaycastHit myImportantRayCast;
					
					Vector3 normalVector = ConstantManager.zeroVector3;
					Vector3 normalVector1 = ConstantManager.zeroVector3;
					
					// The upward cast starts from the ground hit point. The camera only gets
					// clamped under the ceiling's underside when its clearance sphere already
					// overlaps the ceiling.
					if(Physics.Raycast(castDownPoint, ConstantManager.verticalVector3,
					                   out myImportantRayCast, cameraCollisionCheckDistance, ConstantManager.ceilingLayerMask.value))
					{
						if(Physics.CheckSphere(cameraTransform.position, clippingNearDistance, ConstantManager.ceilingLayerMask.value))
						{
							float distToWall = myImportantRayCast.distance;
							
							if(Physics.SphereCast(castDownPoint, clippingNearDistance, ConstantManager.verticalVector3,
							                      out myImportantRayCast,
							                      distToWall + clippingNearDistance, ConstantManager.ceilingLayerMask.value))
							{
								normalVector = castDownPoint + myImportantRayCast.distance * ConstantManager.verticalVector3;
							}
						}
					}
					
					// The ground bound is found with a downward sphere cast from above the camera.
					// Its result can raise the camera after the ceiling bound has lowered it.
					if(Physics.Raycast(cameraTransform.position + ConstantManager.verticalVector3 *
					                   cameraCollisionCheckDistance, -ConstantManager.verticalVector3,
					                   cameraCollisionCheckDistance + clippingNearDistance, ConstantManager.groundLayerMask.value))
					{
						if(Physics.CheckSphere(cameraTransform.position, clippingNearDistance, ConstantManager.groundLayerMask.value))
						{
							castDownPoint = cameraTransform.position + ConstantManager.verticalVector3
								* cameraCollisionCheckDistance;
							
							if(Physics.SphereCast(castDownPoint, clippingNearDistance, -ConstantManager.verticalVector3,
							                      out myImportantRayCast,
							                      Mathf.Infinity, ConstantManager.groundLayerMask.value))
							{
								normalVector1 = castDownPoint - myImportantRayCast.distance * ConstantManager.verticalVector3;
							}
						}
					}
					
					if(normalVector != ConstantManager.zeroVector3)
					{
						cameraTransform.position = new Vector3(cameraTransform.position.x,
						                                       Mathf.Min(cameraTransform.position.y, normalVector.y),
						                                       cameraTransform.position.z);
					}
					
					if(normalVector1 != ConstantManager.zeroVector3)
					{
						cameraTransform.position = new Vector3(cameraTransform.position.x,
						                                       Mathf.Max(cameraTransform.position.y, normalVector1.y),
						                                       cameraTransform.position.z);
					}
				}
			}
		}

		// Runs after all camera moves, so the water side, snapped meshes and fog follow this
		// frame's final position.
		UpdateWaterEffects();

		//wet lens effect
		if(isAboveWater && GraphicsManager.settings.imageEffects)
		{
			// The overlay's cutout starts at 1.4 when the camera surfaces and falls linearly to 0.
			// For example, with a 4 s duration it reads 1.05 after 1 s, and the overlay is
			// disabled after 4 s.
			float factor = (Time.unscaledTime - surfacedTime) / wetLensEffectDuration;
			
			if(factor > 1)
			{
				surfacedWetScreenEffect.enabled = false;
			}
			else if(factor <= 1)
			{
				factor = (1f - factor) * 1.4f;
				surfacedWetScreenEffect.enabled = true;
				surfacedWetScreenEffect.material.SetFloat(cutoutPropertyID, factor);
			}
		}
		
		//explosion shake
		if(explosionNearby)
		{
			// Each frame picks a fresh random offset inside a sphere whose radius shrinks linearly
			// from shakeValue to zero over the shake duration.
			float shakeFactor = (Time.unscaledTime - shakeStartTime) / shakeDuration;

			if(shakeFactor > 1)
			{
				explosionNearby = false;

				cameraShakeTransform.localPosition = ConstantManager.zeroVector3;
			}
			else
			{
				cameraShakeTransform.localPosition = Random.insideUnitSphere * (1f - shakeFactor) * shakeValue;
			}
			
			// Keeps the low quality fog aligned with the shaken view rather than with the unshaken
			// camera.
			lowQualityFogHolder.position = cameraShakeTransform.position;
		}

		//water noise effect
		NGUIPools.yBoundPositionForWaterNoiseEffect =
			(cameraTransform.position.y > 0f? 1f : -1f) * ConstantManager.horizontalOffset;
	}

	#endregion
	
	#region touch handling
	
	/// <summary>
	/// Nothing is read while time is paused or the map is open, and in multiplayer when the game
	/// manager says player input is ignored. In those cases the swipe fractions and touch state
	/// stay as they were.
	/// </summary>
	void HandleTouchInput()
	{
		if(Time.timeScale == 0 || GameManager.manager.mapScreenGO.activeInHierarchy)
		{
			return;
		}
		
		if (GameManager.isMultiplayerGame && GamePlayManager.manager != null &&
		    GamePlayManager.manager.CanCameraIgnorePlayerInput())
		{
			return;
		}
		
		if(noVertCamRestriction && noHorCamRestriction)
		{
			EndCameraTouch();
			
			return;
		}
		
		// Per-frame flags and swipes are cleared here, so a frame without a tracked touch leaves
		// the camera at its stored offsets.
		touchSwipeX = 0f;
		touchSwipeY = 0f;
		
		touchBegan = false;
		touchEnded = false;
		
		// The mouse position is the default pointer. On touch devices it is replaced by the
		// tracked finger's position.
		Vector3 inputPos = Input.mousePosition;
		
		if(GraphicsManager.settings.isTouchDevice)
		{
			if(Input.touchCount > 0)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					Touch thisTouch = Input.GetTouch(i);
					RaycastHit hit;
					
					// Each touch is tested against the UI layer, and a touch that starts on UI
					// never steers the camera.
					bool outcome = Physics.Raycast(GameManager.manager.uiCamera.ScreenPointToRay(thisTouch.position), out hit,
					                               float.PositiveInfinity, GameManager.manager.uiLayer.value);
					
					// With no touch tracked, the first touch in this frame that begins off the UI
					// becomes the tracked finger. Later ones are ignored because touchBegan is
					// already set.
					if(!touchActive)
					{
						if(!outcome && thisTouch.phase == TouchPhase.Began && !touchBegan)
						{
							touchID = thisTouch.fingerId;
							
							touchBegan = true;
							inputPos = thisTouch.position;
						}
					}
					else if(thisTouch.fingerId == touchID)
					{
						// The tracked finger stops steering when it lifts, is cancelled, or slides
						// onto a UI collider that the camera does not ignore. Only a normal lift
						// reports its final position.
						if(thisTouch.phase == TouchPhase.Ended || thisTouch.phase == TouchPhase.Canceled ||
						   (outcome && !GameManager.manager.CameraIgnoreCollider(hit.collider)))
						{
							if(thisTouch.phase == TouchPhase.Ended)
							{
								touchEnded = true;
								inputPos = thisTouch.position;
							}
							
							EndCameraTouch();
						}
						else if(thisTouch.phase == TouchPhase.Stationary || thisTouch.phase == TouchPhase.Moved)
						{
							inputPos = thisTouch.position;
						}
					}
					
					// Every touch that starts off the UI is recorded as a possible tap, whatever
					// finger steers the camera.
					if(thisTouch.phase == TouchPhase.Began && !outcome)
					{
						tapList.Add(new Vector4(thisTouch.position.x, thisTouch.position.y, thisTouch.fingerId, Time.unscaledTime));
					}
					else if(thisTouch.phase == TouchPhase.Ended || thisTouch.phase == TouchPhase.Canceled)
					{
						if(!outcome)
						{
							int tapListCount = tapList.Count;
							bool tapFound = false;
							
							for(int j = 0; j < tapListCount; j++)
							{
								if(tapList[j].z == thisTouch.fingerId)
								{
									// A tap counts when the same finger lifts within 0.5 s of the
									// recorded start and has moved less than 0.125 of the screen
									// height. For example, on a 1080-pixel-high screen that allows
									// under 135 pixels.
									if(Time.unscaledTime < tapList[j].w + 0.5f)
									{
										float tapDistance = (new
										                     Vector2(tapList[j].x - thisTouch.position.x, tapList[j].y - thisTouch.position.y)
										                     / (Screen.height * 1f)).magnitude;
										
										if(tapDistance < 0.125f)
										{
											tapFound = true;
											doubleTapList.Add(new Vector4(thisTouch.position.x, thisTouch.position.y, 
											                              thisTouch.fingerId, Time.unscaledTime));
											break;
										}
									}
								}
							}
							
							// A touch end that is not a valid tap skips the double tap search for
							// this touch.
							if(!tapFound)
							{
								continue;
							}
							
							int cntCount = doubleTapList.Count;
							
							for(int j = 0; j < cntCount - 1; j++)
							{
								// The newest tap is paired with any earlier tap that happened less
								// than 1 s before it and lies within 0.25 of the screen height.
								// The first such pair fires the double tap action and resets both
								// lists.
								if(doubleTapList[cntCount - 1].w < doubleTapList[j].w + 1f)
								{
									float doubleTapDistance = (new
									                           Vector2(doubleTapList[j].x - doubleTapList[cntCount - 1].x, doubleTapList[j].y
									                                   - doubleTapList[cntCount - 1].y) / (Screen.height * 1f)).magnitude;
									
									if(doubleTapDistance < 0.25f)
									{
										OnDoubleTap();
										
										tapList.Clear();
										doubleTapList.Clear();
										break;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// With no fingers down, any camera touch ends.
				EndCameraTouch();
			}
		}
		
		RaycastHit hitInfo;
		// The final pointer position is tested against the UI again. This decides whether dragging
		// may start or continue.
		bool touchingUI = Physics.Raycast(GameManager.manager.uiCamera.ScreenPointToRay(inputPos), out hitInfo,
		                                  float.PositiveInfinity, GameManager.manager.uiLayer.value);

		// The vessel's user path flag can only be cleared here, never set. It is cleared when the
		// pointer is over a collider that IsTouchingInputColliders accepts.
		if (NavalVesselControl.currentNavalVessel != null && NavalVesselControl.currentNavalVessel.userProvidedPathFlag)
		{
			NavalVesselControl.currentNavalVessel.userProvidedPathFlag = !GameManager.manager.IsTouchingInputColliders(hitInfo.collider);
		}

		// A UI collider that CameraIgnoreCollider accepts does not block dragging that is already
		// under way. A new drag still needs the pointer off the UI.
		bool cameraIgnoreCollider = GameManager.manager.CameraIgnoreCollider(hitInfo.collider);
		
		if(!touchingUI || cameraIgnoreCollider)
		{
			// A drag starts at the pointer position of the frame the touch began. Both swipe
			// fractions are measured from that start point until the touch ends.
			if(touchBegan && !touchingUI)
			{
				touchActive = true;
				
				//dragging
				dragActive = true;
				touchStartPosition = inputPos;
				touchBeganTime = Time.unscaledTime;
			}
			
			if(touchActive)
			{
				if(!noHorCamRestriction)
				{
					// For example, a 480-pixel drag on a 1920-pixel-wide screen gives 0.25, which
					// LateUpdate turns into 90 degrees of orbit.
					touchSwipeX = (inputPos.x - touchStartPosition.x) / Screen.width;
					
					touchSwipeX = Mathf.Clamp(touchSwipeX, -1f, 1f);
				}
				
				if(!noVertCamRestriction)
				{
					// On the first frame of a drag the vertical reference is reset to the start
					// point. After that, a direction restriction stops the pointer from moving
					// back past its last recorded height.
					if(dragActive)
					{
						dragActive = false;
						lastDragPosition = touchStartPosition;
					}
					else if(currVertDirValue == 1)
					{
						//drag up
						if(inputPos.y < lastDragPosition.y)
						{
							// For example, with upward-only dragging, a last height of 500 and a
							// pointer at 480, the pointer is treated as being at 500.
							inputPos = new Vector3(inputPos.x, lastDragPosition.y, inputPos.z);
						}
					}
					else if(currVertDirValue == -1)
					{
						//drag below
						if(inputPos.y > lastDragPosition.y)
						{
							inputPos = new Vector3(inputPos.x, lastDragPosition.y, inputPos.z);
						}
					}
					
					lastDragPosition = inputPos;
					
					// The restricted vertical distance from the start point, as a fraction of
					// screen height, clamped to -1..1.
					touchSwipeY = (inputPos.y - touchStartPosition.y) / Screen.height;
					
					touchSwipeY = Mathf.Clamp(touchSwipeY, -1f, 1f);
				}
			}
		}
		else
		{
			EndCameraTouch();
		}
	}
	
	/// <summary>
	/// Folds the swipe angles last computed by LateUpdate into the persistent offsets, so the view
	/// does not snap back when the finger lifts. It does nothing when no touch is active.
	/// </summary>
	void EndCameraTouch()
	{
		if(touchActive)
		{
			touchActive = false;
			touchID = -1;
			
			// The wrap is applied once. For example, an offset of 150 plus a swipe of 60 gives
			// 210, which is stored as -150.
			horizontalAngleOffset += swipeAngleX;
			
			if(horizontalAngleOffset > 180f)
			{
				horizontalAngleOffset -= 360f;
			}
			else if(horizontalAngleOffset < -180f)
			{
				horizontalAngleOffset += 360f;
			}
			
			verticalAngleOffset += swipeAngleY;
			
			verticalAngleOffset = Mathf.Clamp(verticalAngleOffset, -verticalAngleLimit,
			                                  verticalAngleLimit);
		}
	}
	
	/// <summary>
	/// Ignored while the map or scope panel is visible, or when the vessel is destroyed. A ship
	/// fires its deck gun above water and drops a depth charge below it, while a submarine fires a
	/// torpedo.
	/// </summary>
	void OnDoubleTap()
	{
		if(GameManager.manager.mapScreenGO.activeInHierarchy || GameManager.manager.scopingPanelGO.activeInHierarchy ||
		   NavalVesselControl.currentNavalVessel.destroyed)
		{
			return;
		}
		
		if(NavalVesselControl.currentNavalVessel.vesselType == VesselType.Ship)
		{
			if(isAboveWater)
			{
				GameManager.manager.FireDeckGunButtonClicked();
			}
			else
			{
				GameManager.manager.LaunchDepthChargeButtonClicked();
			}
		}
		else if(NavalVesselControl.currentNavalVessel.vesselType == VesselType.Submarine)
		{
			GameManager.manager.FireTorpedoButtonClicked();
		}
	}
	
	#endregion
	
	#region water and lighting
	
	/// <summary>
	/// Runs every LateUpdate and in Start. It always repositions the camera-following props, but it
	/// only runs the full renderer and lighting switch when the camera changes sides or a forced
	/// update is pending.
	/// </summary>
	void UpdateWaterEffects()
	{
		fishParticlesHolder.rotation = Quaternion.Euler(0f, cameraTransform.eulerAngles.y, 0f);
		
		// Fish are kept 60 units ahead of the camera and at least 5 units below the water plane.
		fishParticlesHolder.position = cameraTransform.position + cameraTransform.forward * 60f;
		
		fishParticlesHolder.position = new Vector3(fishParticlesHolder.position.x,
		                                           Mathf.Min(-5f, fishParticlesHolder.position.y),
		                                           fishParticlesHolder.position.z);
		
		// Fish stop and are cleared above water. They start below water only when the fish setting
		// is on.
		for(int i = 0; i < fishParticles.Length; i++)
		{
			if(fishParticles[i].isPlaying && isAboveWater)
			{
				NGUIPools.ToggleParticleSystem(fishParticles[i], false);
				NGUIPools.ClearParticleSystem(fishParticles[i]);
			}
			else if(!fishParticles[i].isPlaying && !isAboveWater && GraphicsManager.settings.fishOn)
			{
				NGUIPools.ToggleParticleSystem(fishParticles[i], true);
				
				//simulation only on emit if it was played previouslt
				if(cameraAboveWater)
				{
					// Fish starting on the frame the camera goes under are advanced 5 seconds at
					// once. cameraAboveWater still holds the previous call's side at this point.
					fishParticles[i].Simulate(5f, true, false);
				}
			}
		}
		
		// Updated before the early return below, so on the next call it reflects this call's
		// camera side.
		cameraAboveWater = cameraTransform.position.y > 0f;

		causticsHolder.position = new Vector3(cameraTransform.position.x, 0f, cameraTransform.position.z);
		
		causticsHolder.rotation = Quaternion.identity;
		
		underWaterHQSurfaceFogTransform.position = new Vector3(cameraTransform.position.x, 0f, cameraTransform.position.z);
		
		cameraBoundsHolder.position = new Vector3(cameraTransform.position.x, 0f, cameraTransform.position.z);
		
		cameraBoundsHolder.rotation = Quaternion.identity;
		
		// The underwater fog scale grows from 4.25 at the surface to 6 at a depth of 100 or more.
		underWaterHQSurfaceFogScaleHolder.localScale = ConstantManager.horizontalScale *
			Mathf.Lerp(4.25f, 6f, Mathf.InverseLerp(0f, -100f, cameraTransform.position.y));
		
		Vector3 pos = cameraTransform.position;
		
		int xValue = Mathf.RoundToInt(pos.x);
		int zValue = Mathf.RoundToInt(pos.z);
		
		// In C# the remainder keeps the sign of the dividend, so these snap toward zero on a
		// 200-unit grid. For example, 437 gives 400 and -1260 gives -1200; the meshes only jump
		// when the camera crosses a grid line.
		int newLocalXPos = xValue - (xValue % 200);
		int newLocalZPos = zValue - (zValue % 200);
		
		lowQualityAboveWaterSurfaceHolder.position = new Vector3(newLocalXPos, lowQualityAboveWaterSurfaceHolder.position.y, newLocalZPos);
		lowQualityAboveWaterSurfaceHolder.rotation = Quaternion.identity;
		
		int newLocalXOffset = xValue - (xValue % 200);
		int newLocalZOffset = zValue - (zValue % 200);
		
		lowQualityUnderWaterSurfaceHolder.position = new Vector3(newLocalXOffset, lowQualityUnderWaterSurfaceHolder.position.y, newLocalZOffset);
		lowQualityUnderWaterSurfaceHolder.rotation = Quaternion.identity;
		
		// The AQUAS surface snaps on a 500-unit grid and the extremely low quality surface on a
		// 1000-unit grid. For example, x = -1260 gives -1000 on both.
		int newLocalXValue = xValue - (xValue % 500);
		int newLocalZValue = zValue - (zValue % 500);
		
		aquasHighQualityWaterTransform.position = new Vector3(newLocalXValue, aquasHighQualityWaterTransform.position.y, newLocalZValue);
		
		aquasHighQualityWaterTransform.rotation = Quaternion.identity;
		
		int newLocalXCoord = xValue - (xValue % 1000);
		int newLocalZCoord = zValue - (zValue % 1000);
		
		extremelyLQAboveWaterSurfaceHolder.position = new Vector3(newLocalXCoord, extremelyLQAboveWaterSurfaceHolder.position.y, newLocalZCoord);
		
		extremelyLQAboveWaterSurfaceHolder.rotation = Quaternion.identity;

		lowQualityFogHolder.position = cameraTransform.position;
		
		lowQualityFogHolder.rotation = cameraTransform.rotation;

		// Leaves early when the camera is still on the same side as isAboveWater and no refresh is
		// forced.
		if((cameraTransform.position.y > 0f) == isAboveWater && !forceWaterStateUpdate)
		{
			return;
		}

		// isAboveWater still holds the old side here. surfacedTime is stamped only on a real
		// crossing from below to above, not on a forced refresh.
		if(!isAboveWater)
		{
			// When leaving the water, the wet lens effect starts
			if(cameraTransform.position.y > 0f && !forceWaterStateUpdate)
			{
				surfacedTime = Time.unscaledTime;
			}
		}
		
		// Because cameraAboveWater already holds the new side, this compares the old side with the
		// new one. The torpedo path colours, sorting layer and colour lookup are reset only on a
		// real crossing or after a vessel change.
		if(isAboveWater != cameraAboveWater || forceTorpedoPathUpdate)
		{
			if(cameraAboveWater)
			{
				torpedoPathRender.startColor = friendlyTorpedoColor;
				torpedoPathRender.endColor = friendlyTorpedoColorFade;
			}
			else
			{
				torpedoPathRender.startColor = friendlyDeckGunColor;
				torpedoPathRender.endColor = friendlyDeckGunColorFade;
			}
			
			if(cameraAboveWater)
			{
				torpedoPathRender.sortingLayerName = "WaterSurfaceIndicatorLayer";
			}
			else
			{
				torpedoPathRender.sortingLayerName = "Default";
			}
			
			if(forceTorpedoPathUpdate)
			{
				forceTorpedoPathUpdate = false;
			}
			
			if(cameraAboveWater)
			{
				amplifyColor.LutTexture = aboveWaterLUT;
			}
			else
			{
				amplifyColor.LutTexture = belowWaterLUT;
			}
		}
		
		// From this point isAboveWater holds the new side, and every renderer choice below reads
		// it.
		isAboveWater = cameraTransform.position.y > 0f;
		
		forceWaterStateUpdate = false;

		UpdateEnvironmentalLighting(isAboveWater);
		
		// The culling mask switches between the above-water and below-water layer sets.
		thisCamera.cullingMask = isAboveWater? aboveWaterLayerMask : underWaterLayerMask;
		
		bool showWaterYLessQuad = false;
		
		underWaterFogCylinder.enabled = !isAboveWater;
		
		TerrainManager.manager.TogglePlants(!isAboveWater);
		
		// With water disabled, colour grading is turned off. This class never turns it back on.
		if(GraphicsManager.settings.waterSetting == WaterSetting.Disabled && amplifyColor.enabled)
		{
			amplifyColor.enabled = false;
		}
		
		// Above water, high and ultra quality use the AQUAS surface and reflection, mid quality
		// uses the low quality surface, and any other setting uses the extremely low quality
		// surface. All underwater fog is switched off.
		if(isAboveWater)
		{
			if(GraphicsManager.settings.waterSetting == WaterSetting.HighQualityWater ||
			   GraphicsManager.settings.waterSetting == WaterSetting.UltraQualityWater)
			{
				lowQualityAboveWaterSurface.enabled = false;
				lowQualityUnderWaterSurface.enabled = false;
				extermelyLQAboveWaterSurface.enabled = false;
				
				aquasCameraScript.enabled = true;
				
				aquasHighQualityWaterSurface.enabled = true;
				
				aquasReflectionScript.enabled = true;
				
				causticProjector.enabled = false;
				
				underWaterHQSurfaceFog.enabled = false;
				aquasLensEffectsScript.ToggleHQFog(false);
				aquasLensEffectsScript.ToggleLQFog(false);
			}
			else
			{
				aquasCameraScript.enabled = false;
				
				aquasHighQualityWaterSurface.enabled = false;
				
				aquasReflectionScript.enabled = false;
				
				causticProjector.enabled = false;
				
				underWaterHQSurfaceFog.enabled = false;
				
				if(GraphicsManager.settings.waterSetting == WaterSetting.MidQualityWater)
				{
					lowQualityAboveWaterSurface.enabled = true;
					extermelyLQAboveWaterSurface.enabled = false;
				}
				else
				{
					lowQualityAboveWaterSurface.enabled = false;
					extermelyLQAboveWaterSurface.enabled = true;
				}
				lowQualityUnderWaterSurface.enabled = false;
				aquasLensEffectsScript.ToggleHQFog(false);
				aquasLensEffectsScript.ToggleLQFog(false);
			}
		}
		else if((GraphicsManager.settings.waterSetting == WaterSetting.HighQualityWater ||
		         GraphicsManager.settings.waterSetting == WaterSetting.UltraQualityWater) &&
		        !GraphicsManager.settings.powerVRCard)
		{
			// Below water, high and ultra quality on non-PowerVR devices use caustics and the high
			// quality fog, with every surface mesh hidden.
			lowQualityAboveWaterSurface.enabled = false;
			lowQualityUnderWaterSurface.enabled = false;
			extermelyLQAboveWaterSurface.enabled = false;
			
			aquasCameraScript.enabled = false;
			
			aquasHighQualityWaterSurface.enabled = false;
			
			aquasReflectionScript.enabled = false;
			
			causticProjector.enabled = true;
			
			underWaterHQSurfaceFog.enabled = true;
			aquasLensEffectsScript.ToggleHQFog(true);
			aquasLensEffectsScript.ToggleLQFog(false);
		}
		else
		{
			// Every other underwater case uses the low quality underwater surface and fog. Only
			// this branch shows the extra low quality layers.
			aquasCameraScript.enabled = false;
			
			aquasHighQualityWaterSurface.enabled = false;
			
			aquasReflectionScript.enabled = false;
			
			causticProjector.enabled = false;
			
			underWaterHQSurfaceFog.enabled = false;
			
			lowQualityAboveWaterSurface.enabled = false;
			extermelyLQAboveWaterSurface.enabled = false;
			
			lowQualityUnderWaterSurface.enabled = true;
			aquasLensEffectsScript.ToggleHQFog(false);
			aquasLensEffectsScript.ToggleLQFog(true);
			
			showWaterYLessQuad = true;
		}
		
		//the boundary follows the low quality surface
		if(lowQualityAboveWaterSurfaceBoundary.enabled != lowQualityAboveWaterSurface.enabled)
		{
			lowQualityAboveWaterSurfaceBoundary.enabled = lowQualityAboveWaterSurface.enabled;
		}
		
		surfacedWetScreenEffect.enabled = GraphicsManager.settings.imageEffects;
		underWaterWarpEffect.enabled = GraphicsManager.settings.imageEffects;
		
		// The first low quality layer is shown whenever the camera is under water. The remaining
		// layers appear only in the low quality underwater case.
		if(lowQualityLayers[0].enabled != !isAboveWater)
		{
			lowQualityLayers[0].enabled = !isAboveWater;
		}
		
		for(int i = 1; i < lowQualityLayers.Length; i++)
		{
			if(lowQualityLayers[i].enabled != showWaterYLessQuad)
			{
				lowQualityLayers[i].enabled = showWaterYLessQuad;
			}
		}
	}
	
	/// <summary>
	/// Enables exactly one of the two day lights. Underwater, the light intensity and ambient level
	/// are taken from the terrain manager for the camera's current depth.
	/// </summary>
	void UpdateEnvironmentalLighting(bool aboveWater)
	{
		dayAboveWaterLight.enabled = false;
		dayBelowWaterLight.enabled = false;
		
		if(aboveWater)
		{
			dayAboveWaterLight.enabled = true;
			RenderSettings.ambientIntensity = TerrainManager.manager.ambientLightingPowerMaxBound;
		}
		else
		{
			dayBelowWaterLight.enabled = true;
			dayBelowWaterLight.intensity = TerrainManager.manager.GetLightingPower(cameraTransform.position.y);
			RenderSettings.ambientIntensity = TerrainManager.manager.GetAmbientLightingPower(cameraTransform.position.y);
		}
	}
	
	/// <summary>
	/// Expects field of view, near clip and far clip in x, y and z.
	/// </summary>
	void ApplyCameraParameters(Vector3 cameraParameters)
	{
		thisCamera.fieldOfView = cameraParameters.x;
		thisCamera.nearClipPlane = cameraParameters.y;
		thisCamera.farClipPlane = cameraParameters.z;
	}
	
	/// <summary>
	/// Ignored while scoped or while the camera is disabled. A new shake restarts the timer and
	/// replaces any shake still running.
	/// </summary>
	void ShakeCam(float shakeAmount, float duration)
	{
		if(!scopeOn && thisCamera.enabled)
		{
			shakeStartTime = Time.unscaledTime;
			explosionNearby = true;
			shakeValue = shakeAmount;
			shakeDuration = duration;
		}
	}
	
	#endregion
	
	#region public helper methods
	
	/// <summary>
	/// Thresholds are 2 units for the stored offset and 5 for the live swipe. Both values are
	/// wrapped into plus or minus 180 before comparing.
	/// </summary>
	public bool CheckIfCamMovedVertically()
	{
		return Mathf.Abs(TreatEulerAngle(verticalAngleOffset)) > 2f ||
			Mathf.Abs(TreatEulerAngle(swipeAngleY)) > 5f;
	}

	/// <summary>
	/// Counts as moved when the stored offset exceeds 5 degrees or the live swipe exceeds 60, after
	/// wrapping both into plus or minus 180.
	/// </summary>
	public bool CheckIfCamMovedHorizontally()
	{
		return Mathf.Abs(TreatEulerAngle(horizontalAngleOffset)) > 5f ||
			Mathf.Abs(TreatEulerAngle(swipeAngleX)) > 60f;
	}

	/// <summary>
	/// Latches true only once both the vertical and the wrapped horizontal change since
	/// SetForCamMoveCheck exceed their thresholds. After that it keeps returning true until the
	/// next SetForCamMoveCheck.
	/// </summary>
	public bool CheckForCamMove(float verticalThreshold, float horizontalThreshold)
	{
		if(!cameraMoved && Mathf.Abs(storedVerticalAngle - (verticalAngleOffset + swipeAngleY)) > verticalThreshold
		   && Mathf.Abs(TreatEulerAngle(storedHorizontalAngle - (horizontalAngleOffset + swipeAngleX))) > horizontalThreshold)
		{
			cameraMoved = true;
		}

		return cameraMoved;
	}

	/// <summary>
	/// Stores the current total angles as the baseline and clears the latch used by
	/// CheckForCamMove.
	/// </summary>
	public void SetForCamMoveCheck()
	{
		cameraMoved = false;
		storedVerticalAngle = verticalAngleOffset + swipeAngleY;
		storedHorizontalAngle = TreatEulerAngle(horizontalAngleOffset + swipeAngleX);
	}
	
	/// <summary>
	/// Wraps an angle into -180..180. For example, 370 gives 10, -200 gives 160, and 540 gives 180,
	/// because values that are exactly 180 are kept.
	/// </summary>
	public float TreatEulerAngle(float angle)
	{
		float convertedValue = angle;
		
		if(Mathf.Abs(convertedValue) > 360f)
		{
			convertedValue = Mathf.Sign(convertedValue) * (Mathf.Abs(convertedValue) % 360f);
		}
		
		if(convertedValue > 180f)
		{
			convertedValue = convertedValue - 360f;
			
			convertedValue = TreatEulerAngle(convertedValue);
		}
		else if(convertedValue < -180f)
		{
			convertedValue = convertedValue + 360f;
			
			convertedValue = TreatEulerAngle(convertedValue);
		}
		
		return convertedValue;
	}

	public int GetCurrentZoomLevel()
	{
		return currentZoomLevel;
	}
	
	/// <summary>
	/// Returns the live vertical swipe value, not the stored vertical offset.
	/// </summary>
	public float GetCurrentHeightOffSet()
	{
		return swipeAngleY;
	}
	
	public float GetCameraZOffset()
	{
		return cameraZOffset;
	}
	
	public Vector3 GetHorizontalVector(Vector3 vector)
	{
		return new Vector3(vector.x, 0f, vector.z);
	}
	
	public bool IsCameraTouchActive()
	{
		return touchActive;
	}
	
	/// <summary>
	/// Requesting the current level does nothing. Otherwise the transition runs from the old level
	/// to the new one, starting now in unscaled time.
	/// </summary>
	public void ChangeCameraZoomLevel(int zoomLevel)
	{
		if(zoomLevel != currentZoomLevel)
		{
			previousZoomLevel = currentZoomLevel;
			currentZoomLevel = zoomLevel;
			zoomSettingChanged = true;
			zoomStartTime = Time.unscaledTime;
		}
	}
	
	/// <summary>
	/// Each call can only narrow the range. For example, after limits of -50..20, a later call with
	/// -80..30 leaves the range at -50..20; nothing here widens it again.
	/// </summary>
	public void ExternalHeightClamp(float minHeight, float maxHeight)
	{
		minCameraHeight = Mathf.Max(minHeight, minCameraHeight);
		maxCameraHeight = Mathf.Min(maxHeight, maxCameraHeight);
	}
	
	public void ToggleUnderWaterSubmarineDetectionRing(bool show)
	{
		showSubmarineDetectionRing = show;
	}
	
	/// <summary>
	/// A true argument stops that axis from being read by HandleTouchInput, even though the
	/// parameters are named restrict.
	/// </summary>
	public void UpdateCamMovRestriction(bool restrictHorizontal, bool restrictVertical)
	{
		noHorCamRestriction = restrictHorizontal;
		noVertCamRestriction = restrictVertical;
	}
	
	public void UpdateCamVerticalDirectionRestriction(int direction)
	{
		currVertDirValue = direction;
	}
	
	/// <summary>
	/// A null target leaves every setting unchanged. Otherwise this must run before the orbit
	/// works, because it supplies the target, the distances and the vertical limit.
	/// </summary>
	public void UpdateCameraParameters(float zOffset, float heightOffset, float lookAtOffset, float verticalLimit, Transform target, Transform scope)
	{
		if(target == null)
		{
			return;
		}
		
		this.cameraZOffset = zOffset;
		this.cameraHeightOffSet = heightOffset;
		this.lookAtHeightOffSet = lookAtOffset;
		this.verticalAngleLimit = verticalLimit;
		this.targetTransform = target;
		
		// The dummy target gets a yaw-only heading, taken from the target's forward projected onto
		// the horizontal plane.
		dummyTargetTransform.rotation = Quaternion.LookRotation(Vector3.ProjectOnPlane
		                                                        (targetTransform.forward, ConstantManager.verticalVector3),
		                                                        ConstantManager.verticalVector3);
		
		this.currentScope = scope;
		
		cameraDirection = 1f;
		
		HeightCamTransform.localPosition = ConstantManager.zeroVector3;
		
		// The starting offset is added along world axes, not rotated by the target. LateUpdate's
		// damping then swings the camera into its orbit place.
		cameraTransform.position = targetTransform.position + new Vector3(0f, cameraHeightOffSet, cameraZOffset);
		cameraTransform.rotation = Quaternion.LookRotation(targetTransform.forward, ConstantManager.verticalVector3);
	}
	
	/// <summary>
	/// Clears every orbit and swipe offset and re-aims the dummy target at the target's current
	/// heading. It needs a target already set by UpdateCameraParameters.
	/// </summary>
	public void ResetCamera()
	{
		cameraDirection = 1f;
		
		horizontalAngleOffset = 0f;
		verticalAngleOffset = 0f;
		swipeAngleX = 0f;
		swipeAngleY = 0f;
		
		dummyTargetTransform.rotation = Quaternion.LookRotation(Vector3.ProjectOnPlane
		                                                        (targetTransform.forward, ConstantManager.verticalVector3),
		                                                        ConstantManager.verticalVector3);
	}
	
	//utility methods for helper scripts
	public void ResetCameraPostVesselChange()
	{
		// Unlike ResetCamera, this places and aims the camera immediately without damping. It also
		// forces the next UpdateWaterEffects call to rebuild the full water and torpedo path
		// state.
		cameraDirection = 1f;
		
		horizontalAngleOffset = 0f;
		verticalAngleOffset = 0f;
		swipeAngleX = 0f;
		swipeAngleY = 0f;
		
		forceWaterStateUpdate = true;
		forceTorpedoPathUpdate = true;
		
		// Underwater, the height offset is scaled to 0.66. A broken vessel is framed around the
		// average position of its pieces, as in LateUpdate.
		float newHeightLevel = cameraHeightOffSet * (isAboveWater ? 1f : 0.66f);
		
		float onWaterHeight = targetTransform.position.y + newHeightLevel;
		
		Quaternion targetRotation = targetTransform.rotation;
		
		Vector3 vesselNewPos = ConstantManager.zeroVector3;
		
		if(NavalVesselControl.currentNavalVessel.brokenApart)
		{
			for(int i = 0; i < NavalVesselControl.currentNavalVessel.crashSeperationTransforms.Length; i++)
			{
				vesselNewPos += NavalVesselControl.currentNavalVessel.crashSeperationTransforms[i].position;
			}
			
			vesselNewPos = vesselNewPos / (NavalVesselControl.currentNavalVessel.crashSeperationTransforms.Length * 1f);
			
			cameraTransform.position = vesselNewPos;
			onWaterHeight = vesselNewPos.y + newHeightLevel;
		}
		else
		{
			cameraTransform.position = targetTransform.position;
		}
		
		// Subtracting the negated vector places the camera cameraZOffset along horizontalVector3,
		// rotated by the target's full rotation.
		cameraTransform.position -= targetRotation * (-ConstantManager.horizontalVector3 * cameraZOffset);
		
		cameraTransform.position = new Vector3(cameraTransform.position.x, onWaterHeight, cameraTransform.position.z);

		if (NavalVesselControl.currentNavalVessel.brokenApart)
		{
			cameraTransform.LookAt(vesselNewPos + ConstantManager.verticalVector3 *
			                       Mathf.Clamp(lookAtHeightOffSet - verticalAngleOffset - swipeAngleY, -verticalAngleLimit,
			                                   verticalAngleLimit));
		}
		else
		{
			cameraTransform.LookAt(targetTransform.position + ConstantManager.verticalVector3 *
			                       Mathf.Clamp(lookAtHeightOffSet - verticalAngleOffset - swipeAngleY,
			                                   -verticalAngleLimit, verticalAngleLimit));
		}
	}
	
	/// <summary>
	/// While scoped, a vessel that has an active reticle and is visible on the surface gets its
	/// level of detail from its on-screen size. In every other case the passed level is returned
	/// unchanged.
	/// </summary>
	public int GetVesselLODValueIfScoping(NavalVesselControl vessel, int lodLevel)
	{
		if(scopeOn && vessel.navalVesselReticle.currentIndicatorType != ReticleType.Disabled &&
		   vessel.surfaceVisibility > 0f)
		{
			Vector3 vesselViewPortPos = thisCamera.WorldToViewportPoint(vessel.thisTransform.position);
			
			Vector3 vesselSizeViewPortPos = thisCamera.WorldToViewportPoint(vessel.thisTransform.position +
			                                                                ConstantManager.verticalVector3
			                                                                * vessel.vesselLength * 0.5f);
			
			float sizeOnScreen = Mathf.Abs(vesselSizeViewPortPos.y - vesselViewPortPos.y);
			
			// The size is the viewport height spanned by half the vessel's length, measured
			// straight up. For example, a span of 0.2 selects level 1, anything above 0.5 selects
			// 0, and anything up to 0.125 selects 2.
			if(sizeOnScreen > 0.5f)
			{
				lodLevel = 0;
			}
			else if(sizeOnScreen > 0.125f)
			{
				lodLevel = 1;
			}
			else
			{
				lodLevel = 2;
			}
		}
		
		return lodLevel;
	}
	
	public void ToggleCameraState(bool state)
	{
		thisCamera.enabled = state;
	}
	
	/// <summary>
	/// Offsets are reset first either way. Opening the scope always starts at zoom level 0, and
	/// closing it restores the settings captured in Awake.
	/// </summary>
	public void ToggleScopeState(bool state)
	{
		ResetCamera();
		
		scopeOn = state;
		
		if(state)
		{
			currentZoomLevel = 0;
			
			ApplyCameraParameters(NavalVesselControl.currentNavalVessel.scopeZoomLevels[currentZoomLevel]);
		}
		else
		{
			ApplyCameraParameters(defaultCameraParameters);
		}
	}
	
	public void DistanceExplosionShakeCam(float shakeAmount, float duration)
	{
		ShakeCam(shakeMultiplier * shakeAmount, duration);
	}

	/// <summary>
	/// Picks a random clip from the above-water or below-water set. Random.Range with integers
	/// excludes the upper bound, so every index is valid for a non-empty array.
	/// </summary>
	public AudioClip GetAppropriateExplosionAudioClip()
	{
		AudioClip[] explosionAudioClip = null;
		
		if(isAboveWater)
		{
			explosionAudioClip = aboveWaterExplosionSounds;
		}
		else
		{
			explosionAudioClip = belowWaterExplosionSounds;
		}

		return explosionAudioClip[Random.Range(0, explosionAudioClip.Length)];
	}
	
	/// <summary>
	/// A request that arrives while the emitter is still playing is dropped, not queued.
	/// </summary>
	public void PlayShipShipCollisionSound(float volume, float pitch, Vector3 position)
	{
		if(!collisionSoundEmitter.isPlaying)
		{
			collisionSoundEmitterHolder.position = position;
			collisionSoundEmitter.volume = volume;
			collisionSoundEmitter.pitch = pitch;
			collisionSoundEmitter.Play();
		}
	}

	/// <summary>
	/// Both deck gun path lines start in the given colour and fade to a fully transparent end.
	/// </summary>
	public void UpdateDeckGunTrailColor(Color color)
	{
		deckGunPathRenderer1.startColor = color;
		deckGunPathRenderer1.endColor = friendlyIndicatorColorFade;
		
		deckGunPathRenderer2.startColor = color;
		deckGunPathRenderer2.endColor = friendlyIndicatorColorFade;
	}
	
	/// <summary>
	/// Repeats only the bounds placement from UpdateWaterEffects. The multiplayer waiting and
	/// spectator paths use it before their early returns.
	/// </summary>
	public void UpdateCamersBounds()
	{
		cameraBoundsHolder.position = new Vector3(cameraTransform.position.x, 0f, cameraTransform.position.z);
		
		cameraBoundsHolder.rotation = Quaternion.identity;
	}
	
	#endregion
}
