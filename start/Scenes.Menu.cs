// The host's part: the splash and the menu scenes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// The localisation source that I2 reads from Resources: the languages, with no terms (the game's texts
	// are not part of this source).
	const string Languages = "Key,Type,Desc,English [en],French [fr]\n";

	static void BuildSplash()
	{
		EngineHost.RegisterResource(I2.Loc.LocalizationManager.SourceName, new TextAsset(Languages));
		EngineHost.RegisterResource("CheckMark", EngineHost.CreatePrefab("CheckMark"));
		SceneObjects.Create("Main Camera", go => go.tag = "MainCamera", typeof(Camera));
		SceneObjects.Create("PluginManager", null, typeof(PluginManager));
		SceneObjects.Create("MultiplayerManager", null, typeof(MultiplayerManager));
		SceneObjects.Create("SplashScreenManager", null, typeof(SplashScreenManager));
	}

	static void BuildMenu()
	{
		SceneObjects.Create("Main Camera", go => go.tag = "MainCamera", typeof(Camera));
		SceneObjects.Create("MultiplayerConnection", null, typeof(MultiplayerConnectionScript));
		SceneObjects.Create("IndicatorBar", go => Self(go.GetComponent<IndicatorBar>(), go), typeof(IndicatorBar));
		Transform templates = new GameObject("Templates").transform;
		templates.gameObject.SetActive(false);
		SceneObjects.Create("MainMenuControl", go =>
		{
			MainMenuControl m = go.GetComponent<MainMenuControl>();
			m.VesselsScrollHolder = Scroll<ScrollHolder>("VesselsScroll");
			m.VesselHolderScrollHolder = Scroll<ScrollHolder>("VesselHolderScroll");
			m.VesselsHasBoughtScrollHolder = Scroll<ScrollHolder>("VesselsHasBoughtScroll");
			m.VesselsCanbuyScrollHolder = Scroll<ScrollHolder>("VesselsCanBuyScroll");
			m.mpScrollHolder = Scroll<MPScrollHolder>("MPScroll");
			m.lobbyScroll = Scroll<MPLobbyRoomScrollHolder>("LobbyScroll");
			m.VesselHolder = new List<VesselHolderScript>();
			for (int i = 0; i < 4; i++)
			{
				m.VesselHolder.Add(SceneObjects.Create("VesselHolder" + i, VesselSlot, typeof(VesselHolderScript)).GetComponent<VesselHolderScript>());
			}
			m.oilFieldPrefab = Template(templates, typeof(OilFieldIcon), typeof(SpriteRenderer));
			m.stratLocPerfab = Template(templates, typeof(StratLocIcon), typeof(SpriteRenderer));
			m.levelbuttonPrefab = Template(templates, typeof(ButtonScript), typeof(SpriteRenderer), typeof(BoxCollider));
			m.oilTribunePrefab = Template(templates, typeof(OilTribuneScript), typeof(BoxCollider));
			m.dollerTribunePrefab = Template(templates, typeof(DollarTribuneScript), typeof(BoxCollider));
			new GameObject("Amount", typeof(TextMesh)).transform.SetParent(m.dollerTribunePrefab.transform, false);
			m.vesselIconPlayerCanBuyPrefab = Template(templates, typeof(VesselCanBuyButtonScript), typeof(UISprite));
			m.VesseIconPlayerHasBoughtPrefab = Template(templates, typeof(VesselHasBoughtScript));
			m.VesselIcon = Template(templates, typeof(VesselIconButtonScript));
			m.mpRoomPrefab = Template(templates, typeof(MPRoomIconScript));
			foreach (FieldInfo f in typeof(MainMenuControl).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(GameObject) && (f.Name.ToLowerInvariant().Contains("popup") || f.Name == "laodingScreen"))
				{
					f.SetValue(m, Hidden(f.Name));
				}
			}
			m.focusScript = SceneObjects.Create("FocusOnPointTute", t => t.GetComponent<FocusOnPointTute>().TuteGameObject = Hidden("TuteOverlay"), typeof(FocusOnPointTute)).GetComponent<FocusOnPointTute>();
			Transform panning = new GameObject("MapCameraPanning").transform;
			m.mapCameraPanningHolder = panning;
			m.mapCamera = new GameObject("MapCamera", typeof(Camera)).GetComponent<Camera>();
			m.mapCamera.orthographic = true;
			m.mapCamera.transform.SetParent(panning, false);
			m.mapCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
			m.animationDuration = 1f;
			m.animationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
			MapData(m);
			MultiplayerMenu(m);
		}, typeof(MainMenuControl));
	}

	// The map's and the store's data, which the scene holds in the menu's inspector: strategic locations 0
	// (home, the tutorial's) to 9 in a chain, tiers 1 (0-3), 2 (4-6) and 3 (7-9); each with one level of
	// every campaign type and an oil field (the home's is the tutorial field); the 16 story missions;
	// and the vessel classes of the three tiers.
	static readonly LevelType[] MapLevelTypes =
	{
		LevelType.ConquerStrategicLocation, LevelType.DefendStrategicLocation, LevelType.ConquerOilWellLocation, LevelType.DefendOilWellLocation,
		LevelType.ConvoyAmbush, LevelType.ConvoyEscort, LevelType.TreasureHuntMission, LevelType.BreakOutMission, LevelType.StoryMission
	};

	static readonly VesselClass[] StoreClasses =
	{
		VesselClass.TenchClass, VesselClass.OberonClass, VesselClass.FlowerClass, VesselClass.KiloClass, VesselClass.RiviereClass, VesselClass.ArihantClass, VesselClass.EsporaClass
	};

	static void MapData(MainMenuControl m)
	{
		m.stratLocParameters = new StratLocParameters[10];
		m.oilFieldsParameters = new OilFieldParameters[9];
		for (int id = 0; id < 10; id++)
		{
			int tier = id < 4 ? 1 : id < 7 ? 2 : 3;
			StratLocParameters s = new StratLocParameters { stratLocId = id, dollarAmount = 500 * tier, dollarDuration = 3600, tierNo = tier,
				stratLocLocationOnMap = new Vector2(id % 4 * 4 - 6, id / 4 * 4 - 4), connectedStratLocs = new List<int>(), levelParameters = new List<LevelParameters>() };
			if (id > 0) s.connectedStratLocs.Add(id - 1);
			if (id < 9) s.connectedStratLocs.Add(id + 1);
			for (int i = 0; i < MapLevelTypes.Length; i++)
			{
				LevelParameters level = Level(MapLevelTypes[i], tier);
				level.levelLocationOnMap = new Vector2(Mathf.Cos(i * 0.7f), Mathf.Sin(i * 0.7f)) * 1.5f;
				s.levelParameters.Add(level);
			}
			m.stratLocParameters[id] = s;
			OilFieldParameters field = new OilFieldParameters { oilFieldId = id, oilAmount = 100 * tier, oilDuration = 3600, connectedStratLocId = id, oilFieldLocationOnMap = new Vector2(1f, 1f) };
			if (id == 0) m.TuteOilFieldsParameters = field; else m.oilFieldsParameters[id - 1] = field;
		}
		m.TuteStratLocParameter = m.stratLocParameters[0];
		m.storyMissionParameters = new StoryMissionParameters[16];
		for (int i = 0; i < 16; i++)
		{
			m.storyMissionParameters[i] = new StoryMissionParameters { storyMissionId = i + 1, connectedStratLocId = i < 14 ? 0 : 1, storyMissionLoctionOnMap = new Vector2(i % 4 - 2, i / 4 - 2) };
		}
		m.tut10LevelParameter = Level(LevelType.StoryMission, 1);
		m.tut11LevelParameter = Level(LevelType.StoryMission, 1);
		m.tut12LevelParameter = Level(LevelType.StoryMission, 1);
		m.tut13LevelParameter = Level(LevelType.StoryMission, 1);
		m.tut14LevelParameter = Level(LevelType.StoryMission, 1);
		m.vesselParameters = new VesselParameters[StoreClasses.Length];
		for (int i = 0; i < StoreClasses.Length; i++)
		{
			int tier = i < 3 ? 1 : i < 5 ? 2 : 3;
			m.vesselParameters[i] = new VesselParameters { vesselClass = StoreClasses[i], name = StoreClasses[i].ToString(), tierNo = tier, speed = 10f + 5f * tier,
				buyCost = 1000 * tier, repairCost = 200 * tier, health = 100f * tier, attack = tier, defence = tier, oilCostForMultiplayer = 10 * tier };
		}
	}

	static LevelParameters Level(LevelType type, int tier)
	{
		bool oil = type == LevelType.ConquerOilWellLocation || type == LevelType.DefendOilWellLocation;
		return new LevelParameters { levelType = type, oilRequired = 50 * tier, noOfVariants = 1, noOfVessels = 2, fleetType = FleetType.Any,
			tribuneAmount = 100 * tier, tribuneType = oil ? TribuneType.Oil : TribuneType.Dollar, noOfEnemyShips = 2, noOfSubmarines = 1, missionHeading = "", missiontext = "" };
	}

	// A popup, the loading screen, the tutorial overlay: hidden until the menu shows it.
	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// A fleet slot of the vessel selection: its close button is its first child (emptied slots hide it).
	static void VesselSlot(GameObject go)
	{
		VesselHolderScript slot = go.GetComponent<VesselHolderScript>();
		Self(slot, go);
		slot.CloseButton = new GameObject("CloseButton");
		slot.CloseButton.transform.SetParent(go.transform, false);
		slot.RepairButton = new GameObject("RepairButton");
		slot.RepairButton.transform.SetParent(go.transform, false);
	}

	// A scroll row: the component on the root, its bar two levels down (child 0 of child 0).
	static T Scroll<T>(string name) where T : Component
	{
		return SceneObjects.Create(name, go =>
		{
			Transform panel = new GameObject("Panel").transform;
			panel.SetParent(go.transform, false);
			new GameObject("Bar").transform.SetParent(panel, false);
		}, typeof(T)).GetComponent<T>();
	}

	// A prefab the menu instantiates: a template under an inactive holder, whose own parts (fields named
	// this*, the component's GameObject fields of the same name) point at itself, and whose placeholder
	// parts sit in its own tree so that every copy gets its own.
	static GameObject Template(Transform holder, params Type[] components)
	{
		GameObject go = SceneObjects.Create(components[0].Name, g =>
		{
			g.transform.SetParent(holder, false);
			Self(g.GetComponent(components[0]), g);
		}, components);
		Component main = go.GetComponent(components[0]);
		foreach (FieldInfo f in components[0].GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			object v = f.GetValue(main);
			GameObject part = v is Component c ? c.gameObject : v as GameObject;
			if (part != null && part != go && part.transform.parent == null)
			{
				part.transform.SetParent(go.transform, false);
			}
		}
		return go;
	}

	// The fields a component keeps for its own transform and GameObject (thisTransform, oilTribuneGameObject
	// ...) and for a sibling component that is the only one of its type the class holds (spriteRenderer).
	static void Self(Component c, GameObject go)
	{
		FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
		foreach (FieldInfo f in fields)
		{
			string n = f.Name.ToLowerInvariant();
			Component own = f.FieldType != typeof(Transform) && typeof(Component).IsAssignableFrom(f.FieldType) ? go.GetComponent(f.FieldType) : null;
			if (own != null && own != c && Array.FindAll(fields, g => g.FieldType == f.FieldType).Length == 1)
			{
				f.SetValue(c, own);
			}
			else if (f.FieldType == typeof(Transform) && (n.StartsWith("this") || n.EndsWith("transform")))
			{
				f.SetValue(c, go.transform);
			}
			else if (f.FieldType == typeof(GameObject) && (n.StartsWith("this") || n.EndsWith("gameobject") || n == "vesselholder"))
			{
				f.SetValue(c, go);
			}
		}
	}
}
