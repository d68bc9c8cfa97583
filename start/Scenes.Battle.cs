// The host's part: the loading scenes and the battle scenes.
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public static partial class Scenes
{
	// The battle scenes the code loads by name: the story scenes and the multiplayer maps.
	static readonly string[] BattleScenes = { "0_SeaportTutorial", "MP_1_PortRoland", "MP_2_FishingVillage", "MP_3_BaseCharlie" };

	// The pools the battle code spawns from, by the names it uses (each makes its prefab's pool on first spawn).
	static readonly string[] BattlePools =
	{
		"TorpedoPool", "DeckGunPool", "DepthChargePool", "AboveWaterExplosionEffect", "UnderWaterExplosionEffect", "DeckGunFireEffect",
		"DeckGunSplashEffect", "DeckGunTargetIndicatorEffect", "DepthChargeExplosionEffect", "DepthChargeSplashEffect", "NavalVesselBlipPool",
		"NavalVesselButtonPool", "NavalVesselReticlePool", "TorpedoReticlePool", "SonarExplosionBlipPool", "IslandPool", "Icons", "ComponentPool0", "Missions"
	};

	// The story missions of the campaign (storyMissionId 1-16) and how many variants each generated
	// mission type has (LevelParameters.noOfVariants may not exceed it).
	const int StoryMissionCount = 16, MissionVariants = 3;

	// The seabed lies this deep; the battle area is a square this wide around the origin.
	const float SeaBedDepth = -150f, AreaSize = 8000f;

	// The HUD sits on the UI layer, away from the sea.
	const int UiLayer = 5;
	static readonly Vector3 UiOrigin = new Vector3(0f, 10000f, 0f);

	static void BuildLoading()
	{
		SceneObjects.Create("Main Camera", go => go.tag = "MainCamera", typeof(Camera));
		SceneObjects.Create("LoadingScene", null, typeof(LoadingSceneScript));
	}

	static void BuildBattle(string name)
	{
		foreach (string pool in BattlePools)
		{
			SceneObjects.Create(pool, go => go.GetComponent<SpawnPool>().poolName = pool, typeof(SpawnPool));
		}
		SceneObjects.Create("Main Camera", go =>
		{
			go.tag = "MainCamera";
			CameraControl camera = go.GetComponent<CameraControl>();
			camera.cameraTransform = go.transform;
			camera.thisCamera = go.GetComponent<Camera>();
			camera.torpedoPathResolution = 20;
			camera.deckGunPathResolution = 20;
			camera.isAboveWater = true;
			camera.rotationDamping = 3f;
			camera.lowQualityLayers = new Renderer[] { Part(go, "LowQualityLayer", 4) };
			camera.aquasLensEffectsScript = Lens(go);
		}, typeof(Camera), typeof(AudioListener), typeof(CameraControl), typeof(AQUAS_LensEffects));
		SceneObjects.Create("Terrain", go =>
		{
			go.layer = 9;
			go.transform.position = new Vector3(0f, SeaBedDepth, 0f);
			BoxCollider ground = go.GetComponent<BoxCollider>();
			ground.center = new Vector3(0f, -5f, 0f);
			ground.size = new Vector3(AreaSize, 10f, AreaSize);
			TerrainManager terrain = go.GetComponent<TerrainManager>();
			terrain.gameTerrain = go.GetComponent<Terrain>();
			terrain.thisTransform = go.transform;
			terrain.sceneName = name;
			terrain.terrainSize = AreaSize;
			terrain.baseMapDisance = 1000f;
			terrain.maxdepth = -SeaBedDepth;
			terrain.underWaterPlantsResourceLocation = "UnderWaterPlants";
			terrain.mapMinZoom = 1f;
			terrain.mapMidZoom = 2f;
			terrain.mapMaxZoom = 4f;
		}, typeof(Terrain), typeof(BoxCollider), typeof(TerrainManager));
		SceneObjects.Create("GameManager", BuildHud, typeof(GameManager));
		List<LevelData> story = new List<LevelData>();
		for (int id = 1; id <= StoryMissionCount; id++)
		{
			story.Add(Level("StoryMission" + id, LevelType.StoryMission, id));
		}
		Dictionary<LevelType, LevelData[]> missions = new Dictionary<LevelType, LevelData[]>();
		foreach (LevelType type in new[] { LevelType.ConquerStrategicLocation, LevelType.DefendStrategicLocation, LevelType.ConquerOilWellLocation, LevelType.DefendOilWellLocation, LevelType.ConvoyEscort, LevelType.ConvoyAmbush, LevelType.TreasureHuntMission, LevelType.BreakOutMission })
		{
			missions[type] = new LevelData[MissionVariants];
			for (int v = 0; v < MissionVariants; v++)
			{
				missions[type][v] = Level(type + "_" + (v + 1), type, v + 1);
			}
		}
		SceneObjects.Create("GamePlayManager", go =>
		{
			GamePlayManager gameplay = go.GetComponent<GamePlayManager>();
			gameplay.storyMissionIds = new int[StoryMissionCount];
			for (int i = 0; i < StoryMissionCount; i++)
			{
				gameplay.storyMissionIds[i] = i + 1;
			}
			gameplay.storyMissions = story.ToArray();
			gameplay.mainConquestMissions = missions[LevelType.ConquerStrategicLocation];
			gameplay.mainDefenceMissions = missions[LevelType.DefendStrategicLocation];
			gameplay.oilWellConquestMissions = missions[LevelType.ConquerOilWellLocation];
			gameplay.oilWellDefendMissions = missions[LevelType.DefendOilWellLocation];
			gameplay.convoyEscortMissions = missions[LevelType.ConvoyEscort];
			gameplay.convoyAmbushMissions = missions[LevelType.ConvoyAmbush];
			gameplay.treasureHuntMissions = missions[LevelType.TreasureHuntMission];
			gameplay.falseFlagMissions = missions[LevelType.BreakOutMission];
			gameplay.twoPlayerSpawnLocations = Points(go, "Spawn2_", 2, 400f);
			gameplay.fourPlayerSpawnLocations = Points(go, "Spawn4_", 4, 400f);
			gameplay.sixPlayerSpawnLocations = Points(go, "Spawn6_", 6, 400f);
			gameplay.eightPlayerSpawnLocations = Points(go, "Spawn8_", 8, 400f);
			gameplay.oilWellRing = new GameObject("OilWellRing", typeof(MeshRenderer));
			gameplay.oilWellRing.SetActive(false);
			gameplay.oilWellRingTransform = gameplay.oilWellRing.transform;
		}, typeof(GamePlayManager));
		if (name.StartsWith("MP_"))
		{
			BuildMultiplayer();
		}
	}

	// The HUD as the scene holds it: the screens that start hidden are hidden, each panel sits on
	// its screen, and the HUD prefabs are the registered ones.
	static void BuildHud(GameObject go)
	{
		GameManager hud = go.GetComponent<GameManager>();
		hud.thisTransform = go.transform;
		hud.animationSmoothing = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		// The UI camera looks at the HUD, one unit to a pixel; the map's frame fills the screen and
		// takes the touches on the UI layer; the map and its blips move inside it.
		Camera ui = new GameObject("UICamera").AddComponent<Camera>();
		ui.orthographic = true;
		ui.orthographicSize = UnityEngine.Screen.height * 0.5f;
		ui.transform.position = UiOrigin - new Vector3(0f, 0f, 100f);
		hud.uiCamera = ui;
		hud.uiLayer = 1 << UiLayer;
		GameObject map = new GameObject("MapManager");
		map.transform.SetParent(go.transform, false);
		MapManager mapManager = hud.mapManager = map.AddComponent<MapManager>();
		mapManager.manager = hud;
		mapManager.uiCamera = ui;
		mapManager.uiLayer = hud.uiLayer;
		BoxCollider frame = new GameObject("MapFrame").AddComponent<BoxCollider>();
		frame.gameObject.layer = UiLayer;
		frame.transform.position = UiOrigin;
		frame.size = new Vector3(UnityEngine.Screen.width, UnityEngine.Screen.height, 1f);
		mapManager.mapCollider = frame;
		mapManager.mapFrameHolder = frame.transform;
		mapManager.mapBottomLeftBoundary = Points(frame.gameObject, "BottomLeft", 1, 0f)[0];
		mapManager.mapBottomLeftBoundary.localPosition = new Vector3(-frame.size.x, -frame.size.y, 0f) * 0.5f;
		mapManager.mapTopRightBoundary = Points(frame.gameObject, "TopRight", 1, 0f)[0];
		mapManager.mapTopRightBoundary.localPosition = new Vector3(frame.size.x, frame.size.y, 0f) * 0.5f;
		mapManager.mapHolder = Points(frame.gameObject, "Map", 1, 0f)[0];
		mapManager.mapSprite = mapManager.mapHolder.gameObject.AddComponent<UISprite>();
		mapManager.mapSprite.width = mapManager.mapSprite.height = 2048;
		hud.blipsHolder = mapManager.mapHolder;
		mapManager.pathHolder = Points(mapManager.mapHolder.gameObject, "Path", 1, 0f)[0];
		mapManager.vesselPathIndicatorPrefab = Prefabs.Get("PathIndicator");
		hud.enginePowerSlider = Slider(go, ui);
		hud.ballastTanksSlider = Slider(go, ui);
		mapManager.vesselSelectCircleTriangles = Points(map, "VesselSelectTriangle", 3, 0f);
		hud.gameHUD1GO = Screen("HUD1", true, out hud.hud1Panel);
		hud.gameHUD2GO = Screen("HUD2", true, out hud.hud2Panel);
		hud.pauseScreenGO = Screen("PauseScreen", false, out hud.pauseScreenPanel);
		Screen("GameWonScreen", false, out hud.gameWonScreenPanel);
		Screen("GameLostScreen", false, out hud.gameLostScreenPanel);
		UIPanel unused;
		foreach (string hidden in new[] { "loadingScreenGO", "scopingPanelGO", "fullScreenNotification", "conversationScreenGO", "mapScreenGO", "mpWaitingScreenGO", "playerDisconnectedPopup", "spectatorModeInfo", "mpDeployScreenGO", "mpDisconnectedScreenGO", "oilWellConquestBarGO", "playerLosesGO", "disableAdsButtonVictory", "disableAdsButtonDefeat" })
		{
			typeof(GameManager).GetField(hidden).SetValue(hud, Screen(hidden, false, out unused));
		}
		// The map's frame belongs to the map screen: while it is closed, touches reach the camera.
		frame.transform.SetParent(hud.mapScreenGO.transform, true);
		hud.tutorialObjects = new GameObject[16];
		for (int i = 0; i < hud.tutorialObjects.Length; i++)
		{
			hud.tutorialObjects[i] = new GameObject("TutorialObject" + i);
		}
		hud.navalVesselBlipPrefab = Prefabs.Get("NavalVesselBlip");
		hud.navalVesselButtonPrefab = Prefabs.Get("NavalVesselButton");
		hud.vesselReticlePrefab = Prefabs.Get("NavalVesselReticle");
		hud.torpedoWarningPrefab = Prefabs.Get("TorpedoWarning");
		hud.conversationLeftHolderPrefab = hud.conversationRightHolderPrefab = Prefabs.Get("ConversationHolder");
	}

	// A blank visible part (a water surface, a lens): a renderer with a material, on the given layer.
	static Renderer Part(GameObject parent, string name, int layer)
	{
		GameObject part = new GameObject(name, typeof(MeshRenderer), typeof(AudioSource));
		part.layer = layer;
		if (parent != null)
		{
			part.transform.SetParent(parent.transform, false);
		}
		part.GetComponent<Renderer>().sharedMaterial = new Material((Shader)null);
		return part.GetComponent<Renderer>();
	}

	// The camera's lens effect as the scene sets it up: the sea surface it tests against, the air and
	// water lenses and the ocean sound holders, and its four sounds.
	static AQUAS_LensEffects Lens(GameObject camera)
	{
		AQUAS_LensEffects lens = camera.GetComponent<AQUAS_LensEffects>();
		lens.gameObjects.mainCamera = camera;
		lens.gameObjects.waterPlanes.Add(Part(null, "SeaSurface", 4).gameObject);
		lens.gameObjects.waterLens = Part(camera, "WaterLens", 0).gameObject;
		lens.gameObjects.airLens = Part(camera, "AirLens", 0).gameObject;
		lens.gameObjects.oceanAboveWaterSoundHolder = Part(camera, "OceanAboveWater", 0).gameObject;
		lens.gameObjects.oceanBelowWaterSoundHolder = Part(camera, "OceanBelowWater", 0).gameObject;
		lens.soundEffects.sounds = new AudioClip[4];
		for (int i = 0; i < 4; i++)
		{
			lens.soundEffects.sounds[i] = AudioClip.Create("OceanSound" + i, 44100, 1, 44100, false);
		}
		return lens;
	}

	// A vertical HUD slider whose knob swings 100 pixels either way.
	static InputSlider Slider(GameObject hud, Camera ui)
	{
		InputSlider slider = Points(hud, "Slider", 1, 0f)[0].gameObject.AddComponent<InputSlider>();
		slider.uiCamera = ui;
		slider.uiLayer = 1 << UiLayer;
		slider.swing = 100f;
		slider.movementSpeed = 10f;
		slider.sliderDirection = SliderDirection.Vertical;
		slider.sliderParent = slider.transform;
		slider.sliderHolder = Points(slider.gameObject, "Knob", 1, 0f)[0];
		return slider;
	}

	static GameObject Screen(string name, bool active, out UIPanel panel)
	{
		GameObject screen = new GameObject(name);
		panel = screen.AddComponent<UIPanel>();
		screen.SetActive(active);
		return screen;
	}

	static Transform[] Points(GameObject parent, string name, int count, float spacing)
	{
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			points[i] = new GameObject(name + i).transform;
			points[i].SetParent(parent.transform, false);
			points[i].localPosition = new Vector3(i * spacing, 0f, 0f);
		}
		return points;
	}

	// One mission as the scene holds it (inactive until GamePlayManager picks it): the player's
	// start points, the enemy fleet ahead of them, the convoy's start and path, and its checkpoints:
	// the briefing, then every enemy sunk (the tutorial first has a conversation and a speed order).
	static LevelData Level(string name, LevelType type, int variant)
	{
		VesselClass[] enemies = Enemies(type, variant);
		GameObject go = SceneObjects.Create(name, level =>
		{
			LevelData data = level.GetComponent<LevelData>();
			data.levelType = type;
			data.playerFleetLocations = Points(level, "PlayerStart", 4, 120f);
			data.enemyFleetLocations = Points(level, "EnemyStart", enemies.Length, 150f);
			foreach (Transform enemy in data.enemyFleetLocations)
			{
				enemy.localPosition += new Vector3(0f, 0f, 700f);
				enemy.localRotation = Quaternion.Euler(0f, 180f, 0f);
			}
			data.enemyFleetVesselClasses = enemies;
			data.hasDifferentEnemyStances = false;
			data.enemyVesselAllegiances = new Allegiance[enemies.Length];
			for (int i = 0; i < enemies.Length; i++)
			{
				data.enemyVesselAllegiances[i] = Allegiance.EnemyAllegiance;
			}
			data.enemyVesselStartingStates = new bool[0];
			data.enemyVesselPatrolPaths = new PatrolPath[0];
			Transform convoyStart = new GameObject("ConvoyEscortLocation").transform;
			convoyStart.SetParent(level.transform, false);
			convoyStart.localPosition = new Vector3(0f, 0f, -200f);
			data.convoyEscortLocation = convoyStart;
			PatrolPath escortPath = new GameObject("EscortPath").AddComponent<PatrolPath>();
			escortPath.transform.SetParent(level.transform, false);
			escortPath.patrolPoints = Points(escortPath.gameObject, "EscortWaypoint", 3, 0f);
			for (int i = 0; i < 3; i++)
			{
				escortPath.patrolPoints[i].localPosition = new Vector3(0f, 0f, 1500f * i);
			}
			List<CheckPoint> checkPoints = new List<CheckPoint>();
			if (type == LevelType.StoryMission && variant == 1)
			{
				// The tutorial: the admiral's word, then the order to get under way.
				checkPoints.Add(Message(level, name + "_Conversation", MessageType.ConversationMessage));
				CheckPoint underWay = level.AddComponent<CheckPoint>();
				underWay.checkPointType = CheckPointType.SpeedCrossTrigger;
				underWay.triggerSpeed = 5f;
				checkPoints.Add(underWay);
			}
			checkPoints.Add(Message(level, name, MessageType.SlidingMessage));
			CheckPoint sunk = level.AddComponent<CheckPoint>();
			sunk.checkPointType = CheckPointType.NAmongMVesselsDead;
			sunk.vesselDeathTransforms = data.enemyFleetLocations;
			sunk.nValue = enemies.Length;
			checkPoints.Add(sunk);
			data.checkPoints = checkPoints.ToArray();
			data.failureCheckPoint = level.AddComponent<CheckPoint>();
			data.failureCheckPoint.isfailureCheckPoint = true;
		}, typeof(LevelData));
		go.SetActive(false);
		return go.GetComponent<LevelData>();
	}

	// A checkpoint that passes once its message has been read (a sliding message at once).
	static CheckPoint Message(GameObject level, string messageId, MessageType messageType)
	{
		CheckPoint message = level.AddComponent<CheckPoint>();
		message.checkPointType = CheckPointType.MessageTriggered;
		message.messageType = messageType;
		message.hasCheckPointMessage = true;
		message.messageAuthor = Author.Admiral;
		message.checkPointMessageId = messageId;
		return message;
	}

	// The enemy fleet of a mission: a convoy ambush leads with its merchant, submarine hunts and
	// break-outs bring submarines, the rest are escorts; later variants are larger.
	static VesselClass[] Enemies(LevelType type, int variant)
	{
		int count = 1 + (type == LevelType.StoryMission ? variant / 6 : variant);
		VesselClass[] fleet = new VesselClass[count];
		for (int i = 0; i < count; i++)
		{
			fleet[i] = i % 2 == 0 ? VesselClass.RiviereClass : VesselClass.FlowerClass;
		}
		if (type == LevelType.BreakOutMission || type == LevelType.TreasureHuntMission)
		{
			fleet[count - 1] = VesselClass.KiloClass;
		}
		if (type == LevelType.ConvoyAmbush || type == LevelType.StoryMission && variant == 11)
		{
			fleet[0] = VesselClass.BritannicClass;
		}
		return fleet;
	}
}
