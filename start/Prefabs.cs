// The host's part: the prefabs that Resources.Load and PhotonNetwork.Instantiate name, built in one place:
// every vessel class from one builder, and the weapon, effect and HUD prefabs the pools spawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds in code every prefab the game loads by name, so that Resources.Load and
/// PhotonNetwork.Instantiate find them through EngineHost and scene components find them through
/// Get. RegisterAll runs in a fixed order. It first fills the named table with the weapon, effect
/// and HUD prefabs, then links the weapons to their effects in Wire. Last, it builds two vessels
/// per class, one of them networked, which take their shell, torpedo, depth-charge and explosion
/// prefabs from that table. Each builder ends with Complete, which fills only the serialized fields
/// still null. Get throws KeyNotFoundException for any name asked before RegisterAll or never
/// registered.
/// </summary>
public static class Prefabs
{
	// The prefabs a scene's components are handed in the inspector (GameManager's HUD prefabs ...), by name.
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	// References between live objects: a prefab leaves them empty.
	static readonly Type[] leftEmpty = { typeof(NavalVesselControl), typeof(MPNavalVesselControl), typeof(Torpedo), typeof(TorpedoWarning), typeof(PatrolPath), typeof(NavalVesselBlip), typeof(NavalVesselButton), typeof(NavalVesselReticle), typeof(NavalVesselMPDistIndicator), typeof(DeckGunShell) };

	public static GameObject Get(string name)
	{
		// The dictionary indexer throws KeyNotFoundException rather than returning null, so a
		// misspelled or unregistered name fails here at once.
		return named[name];
	}

	public static void RegisterAll()
	{
		// Emptying the table first makes a repeated call rebuild every entry rather than mix old
		// and new prefabs.
		named.Clear();
		named["Torpedo"] = Effect("Torpedo", typeof(Torpedo), typeof(AudioSource));
		named["DeckGunShell"] = Effect("DeckGunShell", typeof(DeckGunShell), typeof(AudioSource));
		named["DepthCharge"] = Effect("DepthCharge", typeof(DepthCharge), typeof(AudioSource));
		foreach (string effect in new[] { "AboveWaterExplosion", "UnderWaterExplosion", "UnderWaterExplosionOnSurface", "PostExplosionSurface", "DeckGunFire", "DeckGunSplash", "DeckGunTargetIndicator", "DepthChargeExplosion", "DepthChargeSplash" })
		{
			named[effect] = Effect(effect, typeof(ParticleSystem));
		}
		named["NavalVesselBlip"] = Effect("NavalVesselBlip", typeof(NavalVesselBlip), typeof(UISprite));
		named["NavalVesselButton"] = Effect("NavalVesselButton", typeof(NavalVesselButton), typeof(BoxCollider));
		named["NavalVesselReticle"] = Effect("NavalVesselReticle", typeof(NavalVesselReticle));
		// Effect has already run Complete on this reticle, so whatever Complete put into
		// mpPlayerName is replaced with null here.
		named["NavalVesselReticle"].GetComponent<NavalVesselReticle>().mpPlayerName = null;
		named["NavalVesselMPDistIndicator"] = Effect("NavalVesselMPDistIndicator", typeof(NavalVesselMPDistIndicator));
		named["TorpedoWarning"] = Effect("TorpedoWarning", typeof(TorpedoWarning));
		named["SonarExplosionBlip"] = Effect("SonarExplosionBlip", typeof(SonarExplosionBlip), typeof(UISprite));
		named["PathIndicator"] = Effect("PathIndicator", typeof(UISprite));
		named["ConversationHolder"] = Effect("ConversationHolder", typeof(ConversationHolder), typeof(TypewriterEffect));
		// Wire reads Torpedo, DeckGunShell, DepthCharge and their explosion, splash and fire
		// effects from the table, so it must follow the lines above.
		Wire();
		EngineHost.RegisterResource("UnderWaterPlants", Effect("UnderWaterPlants"));
		// Enum.GetValues lists every declared class. Values at or below Unassigned are skipped, so
		// only real classes get prefabs.
		foreach (VesselClass vesselClass in Enum.GetValues(typeof(VesselClass)))
		{
			if (vesselClass <= VesselClass.Unassigned)
			{
				continue;
			}
			// The loaders pick the folder by their own list of submarine classes, so each class answers
			// under both names.
			GameObject vessel = Vessel(vesselClass, false), networked = Vessel(vesselClass, true);
			// Each class has two distinct objects. The plain vessel answers both the ship and
			// submarine paths, and the networked one, which carries PhotonView and
			// MPNavalVesselControl, answers both MP_ names.
			EngineHost.RegisterResource("Ships/Ship_" + vesselClass, vessel);
			EngineHost.RegisterResource("Submarines/Submarine_" + vesselClass, vessel);
			EngineHost.RegisterResource("MP_Ship_" + vesselClass, networked);
			EngineHost.RegisterResource("MP_Submarine_" + vesselClass, networked);
		}
	}

	// The submarine classes of the enum (TenchClass .. Submarine); every other class is a ship.
	static bool IsSubmarine(VesselClass vesselClass)
	{
		// This relies on the enum's declared order: every class declared from TenchClass through
		// Submarine counts as a submarine, including any class added between them later.
		return vesselClass >= VesselClass.TenchClass && vesselClass <= VesselClass.Submarine;
	}

	// Weapons hold the effects they spawn and fly on the projectile layer (10), whose hits count
	// without an owner vessel.
	static void Wire()
	{
		// A single chained assignment puts all three weapon prefabs on layer 10.
		named["Torpedo"].layer = named["DeckGunShell"].layer = named["DepthCharge"].layer = 10;
		Torpedo torpedo = named["Torpedo"].GetComponent<Torpedo>();
		torpedo.surfaceExplosionPrefab = named["AboveWaterExplosion"];
		torpedo.waterExplosionPrefab = named["UnderWaterExplosion"];
		torpedo.parentVelocityTime = 1f;
		torpedo.maxDamage = 60f;
		torpedo.explosionRadius = 12f;
		torpedo.torpedoDestoryTime = 3f;
		torpedo.rotorSpeed = 1080f;
		torpedo.lodDist = 300f;
		DeckGunShell shell = named["DeckGunShell"].GetComponent<DeckGunShell>();
		shell.DeckGunFirePrefab = named["DeckGunFire"];
		shell.surfaceExplosionPrefab = named["AboveWaterExplosion"];
		shell.waterSplashPrefab = named["DeckGunSplash"];
		// One silent clip is created, 44100 mono samples at 44100 Hz (one second). All three clip
		// lists share that same array instance.
		shell.surfaceExplosionClips = shell.vesselExplosionClips = shell.waterExplosionClips = new[] { AudioClip.Create("ShellExplosion", 44100, 1, 44100, false) };
		shell.maxDamage = 10f;
		shell.destroyTime = 3f;
		shell.explosionDetectionRange = 8f;
		shell.explosionRadius = 10f;
		shell.lodDist = 300f;
		DepthCharge charge = named["DepthCharge"].GetComponent<DepthCharge>();
		charge.depthChargeExplosionPrefab = named["DepthChargeExplosion"];
		charge.splashEffectPrefab = named["DepthChargeSplash"];
		charge.depthChargeDestoryTime = 3f;
		charge.depthChargeLifeTime = 20f;
		charge.objectRadius = 2f;
		charge.minExplosionDepth = -5f;
		charge.lodDist = 300f;
	}

	static GameObject Effect(string name, params Type[] components)
	{
		// The components are added in the order given, so ConversationHolder can find the
		// TypewriterEffect added beside it.
		GameObject root = EngineHost.CreatePrefab(name);
		foreach (Type type in components)
		{
			root.AddComponent(type);
		}
		// Of the prefabs built here, only ConversationHolder has this component. Its wiring runs
		// before Complete, so Complete finds these fields set and leaves them alone.
		ConversationHolder holder = root.GetComponent<ConversationHolder>();
		if (holder != null)
		{
			// The bubble's label types its text out and tells the bubble when it is done.
			holder.conversationText = root.GetComponent<UILabel>();
			holder.thisTypeWriter = root.GetComponent<TypewriterEffect>();
			holder.thisTypeWriter.mLabel = holder.conversationText;
			holder.thisTypeWriter.onFinished.Add(new EventDelegate(holder, "TypeWriterFinish"));
		}
		// Complete runs after all explicit setup, so it only fills what the lines above left null.
		Complete(root);
		return root;
	}

	// One vessel of the class: a hull with its rigidbody and collider on the vessel layer, the child
	// points the control reads (launch points, guns, crash probes, parts holders), and the vessel's numbers.
	static GameObject Vessel(VesselClass vesselClass, bool networked)
	{
		bool submarine = IsSubmarine(vesselClass);
		GameObject root = EngineHost.CreatePrefab((submarine ? "Submarine_" : "Ship_") + vesselClass);
		// The root takes layer 8 before any Child call, because Child copies the parent's layer to
		// each part. This is the layer that particleCollisionLayer (1 << 8 = 256) selects.
		root.layer = 8;
		Rigidbody body = root.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.drag = 0.1f;
		body.angularDrag = 1f;
		// The PhotonView is added before the control components, and only on the networked copy.
		if (networked)
		{
			root.AddComponent<PhotonView>();
		}
		NavalVesselControl v = root.AddComponent<NavalVesselControl>();
		v.pitchPID = root.AddComponent<PID>();
		v.pitchInputPID = root.AddComponent<PID>();
		// Both PIDs share an output limit of 1 in either direction.
		v.pitchPID.outPutLimit = v.pitchInputPID.outPutLimit = 1f;
		if (networked)
		{
			v.mpNavalVesselControl = root.AddComponent<MPNavalVesselControl>();
			v.mpNavalVesselControl.linkedNavalVessel = v;
		}
		v.vesselClass = vesselClass;
		v.vesselType = submarine ? VesselType.Submarine : VesselType.Ship;
		v.vesselName = vesselClass.ToString();
		v.thisTransform = root.transform;
		v.thisRigidbody = body;
		// A submarine is 90 long and a ship 80. Every launch point, gun and crash probe below is
		// placed as a fraction of this length.
		v.vesselLength = submarine ? 90f : 80f;
		v.vesselWidth = 10f;
		v.vesselHeight = 12f;
		v.vesselDraught = 5f;
		v.masterCollidersHolder = Child(root, "Colliders", Vector3.zero);
		BoxCollider hull = Child(v.masterCollidersHolder, "Hull", Vector3.zero).AddComponent<BoxCollider>();
		hull.gameObject.layer = 8;
		hull.size = new Vector3(v.vesselWidth, v.vesselHeight * 0.5f, v.vesselLength);
		v.mainMeshCollider = hull;
		v.vesselSubColliders = new Collider[] { hull };
		v.health = 100f;
		v.maxSpeedSurfaced = submarine ? 18f : 20f;
		v.maxSpeedSubmerged = submarine ? 10f : 20f;
		v.offensiveMultiplier = v.defensiveMultiplier = 1f;
		v.displacementSurfaced = submarine ? 1500f : 1000f;
		v.displacementSubmerged = submarine ? 2400f : 1100f;
		// Flooded displacement is half the surfaced value: 750 for a submarine, 500 for a ship.
		v.displacementFlooded = v.displacementSurfaced * 0.5f;
		v.surfacedDepth = 0f;
		v.submergedDepth = submarine ? -20f : -5f;
		v.floodedDepth = -40f;
		v.maxSubmarineDepth = -120f;
		v.ballastTanksVolume = submarine ? 1000f : 0f;
		v.ballastTankSpeed = 20f;
		// Thrust and torques scale with surfaced displacement. For a submarine (1500) that gives
		// thrust 3000, yaw torque 900000 and pitch torque 300 x 1500 = 450000. For a ship (1000)
		// it gives 2000, 600000 and 300000.
		v.maxEngineThrust = v.displacementSurfaced * 2f;
		v.maxYawAngularVelocity = 0.15f;
		v.maxYawTorque = v.displacementSurfaced * 600f;
		v.maxPitchTorque = v.displacementSurfaced * 300f;
		v.maxPitchAngle = 15f;
		v.maxVerticalSpeed = 2f;
		v.centerOfBouyancyOffset = new Vector3(0f, 2f, 0f);
		v.dragCoefficient = 1f;
		v.dragCurve = AnimationCurve.Linear(0f, 0.1f, 1f, 1f);
		v.visibilityDepthCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
		v.torpedoFireInterval = 8f;
		v.depthChargeFireInterval = 6f;
		v.deckGunFireInterval = 3f;
		v.deckGunLaunchImpulse = 1f;
		v.deckGunRotationSpeed = 30f;
		v.maxDeckGunHitDistance = 1000f;
		// This holds the square of the distance above, 1000 x 1000 = 1000000, so it must be
		// recomputed whenever maxDeckGunHitDistance changes.
		v.JAEKPCPOOAI = v.maxDeckGunHitDistance * v.maxDeckGunHitDistance;
		v.torpedoAvoidanceMinDistance = 100f;
		v.torpedoAvoidanceMaxDistance = 400f;
		v.targetVesselAvoidanceMinDistance = 200f;
		v.targetVesselAvoidanceMaxDistance = 800f;
		v.silentRunningEngineLimit = 0.5f;
		v.sonarPingGameEffectTime = 10f;
		v.exposureResolution = 1f;
		v.terrainCollisionDamageMultiplier = v.vesselCollisionDamageMultilier = 1f;
		v.scopeZoomLevels = new[] { new Vector3(30f, 0.3f, 5000f), new Vector3(15f, 0.3f, 5000f), new Vector3(7.5f, 0.3f, 5000f) };
		v.initialViewObsticlesDistToCheck = 150f;
		v.lodGroupDistances = new[] { 150f, 600f, 3000f };
		v.lodGroups = new GameObject[3];
		// There are three LOD holders, one for each of the three lodGroupDistances (150, 600,
		// 3000).
		for (int i = 0; i < 3; i++)
		{
			v.lodGroups[i] = Child(root, "LOD" + i, Vector3.zero);
		}
		v.distanceBetweenZParticles = v.distanceBetweenXParticles = 4f;
		v.particleCollisionLayer = 1 << 8;
		// The exposure slices are built from the length, width and draught already set, so they
		// must come after those assignments.
		v.exposureData = Exposure(v);
		v.IAJHJKDBBFK = 3;
		v.scopePoint = Child(root, "ScopePoint", new Vector3(0f, v.vesselHeight, 10f)).transform;
		v.movingvesselPartsHolder = Child(root, "MovingParts", Vector3.zero).transform;
		v.nonMovingvesselPartsHolder = Child(root, "NonMovingParts", Vector3.zero).transform;
		v.crashDetectionTransformsHolder = Child(root, "CrashDetection", Vector3.zero).transform;
		// The forward probes for a submarine: CenterFwd sits at z 45, and the side forward probes
		// at x ±5, z 36. The side and rear probes are turned to face outward.
		v.centerFwdCrashDetection = Child(v.crashDetectionTransformsHolder.gameObject, "CenterFwd", new Vector3(0f, 0f, v.vesselLength * 0.5f)).transform;
		v.rightFwdCrashDetection = Child(v.crashDetectionTransformsHolder.gameObject, "RightFwd", new Vector3(v.vesselWidth * 0.5f, 0f, v.vesselLength * 0.4f)).transform;
		v.leftFwdCrashDetection = Child(v.crashDetectionTransformsHolder.gameObject, "LeftFwd", new Vector3(-v.vesselWidth * 0.5f, 0f, v.vesselLength * 0.4f)).transform;
		v.rightCrashDetectionPoint = Child(v.crashDetectionTransformsHolder.gameObject, "Right", new Vector3(v.vesselWidth * 0.5f, 0f, 0f)).transform;
		v.rightCrashDetectionPoint.localRotation = Quaternion.Euler(0f, 90f, 0f);
		v.leftCrashDetectionPoint = Child(v.crashDetectionTransformsHolder.gameObject, "Left", new Vector3(-v.vesselWidth * 0.5f, 0f, 0f)).transform;
		v.leftCrashDetectionPoint.localRotation = Quaternion.Euler(0f, -90f, 0f);
		v.rearCrashDetectionPoint = Child(v.crashDetectionTransformsHolder.gameObject, "Rear", new Vector3(0f, 0f, -v.vesselLength * 0.5f)).transform;
		v.rearCrashDetectionPoint.localRotation = Quaternion.Euler(0f, 180f, 0f);
		v.navalVesselExplosionPoints = new[] { Child(root, "ExplosionPoint", Vector3.zero).transform };
		v.bowDeckGun = Child(root, "BowDeckGun", new Vector3(0f, 4f, v.vesselLength * 0.3f)).transform;
		v.aftDeckGun = Child(root, "AftDeckGun", new Vector3(0f, 4f, -v.vesselLength * 0.3f)).transform;
		v.bowDeckGunParticles = Child(v.bowDeckGun.gameObject, "BowDeckGunParticles", Vector3.zero).transform;
		v.aftDeckGunParticles = Child(v.aftDeckGun.gameObject, "AftDeckGunParticles", Vector3.zero).transform;
		v.deckGunShellPrefab = named["DeckGunShell"];
		// Submarines get bow and aft torpedo tubes, with the aft tube turned 180°, plus an
		// elevator point. Ships get only a stern depth-charge point. Whichever launch arrays a
		// class lacks are left to Complete.
		if (submarine)
		{
			v.bowTorpedoLaunchPoints = new[] { Child(root, "BowTorpedoLaunch", new Vector3(0f, -1f, v.vesselLength * 0.5f)).transform };
			v.aftTorpedoLaunchPoints = new[] { Child(root, "AftTorpedoLaunch", new Vector3(0f, -1f, -v.vesselLength * 0.5f)).transform };
			v.aftTorpedoLaunchPoints[0].localRotation = Quaternion.Euler(0f, 180f, 0f);
			v.elevatorCheckPoints = new[] { Child(root, "Elevator", new Vector3(0f, 0f, -v.vesselLength * 0.45f)).transform };
			v.torpedoPrefab = named["Torpedo"];
		}
		else
		{
			v.depthChargeLaunchPoints = new[] { Child(root, "DepthChargeLaunch", new Vector3(0f, 2f, -v.vesselLength * 0.5f)).transform };
			v.depthChargePrefab = named["DepthCharge"];
		}
		v.PostExplosionSurfacePrefab = named["PostExplosionSurface"];
		v.aboveWaterExplosionPrefab = named["AboveWaterExplosion"];
		v.underWaterExplosionPrefab = named["UnderWaterExplosion"];
		v.underWaterExplosionOnSurfacePrefab = named["UnderWaterExplosionOnSurface"];
		v.deckGunTargetIndicatorPrefab = named["DeckGunTargetIndicator"];
		// Complete fills the vessel's remaining serialized fields after all explicit setup.
		Complete(root);
		return root;
	}

	// The hull's outline at the bow, amidships and the stern, as the exposure tool would record it.
	static ExpsoureData Exposure(NavalVesselControl v)
	{
		ExpsoureData data = new ExpsoureData();
		// There are three slices at i = -1, 0 and 1. For a submarine (length 90, width 10, draught
		// 5) they lie at z -40.5, 0 and 40.5, with half-widths 2.5, 5 and 2.5. Each slice is a
		// rectangle running from the waterline at 0 down to -5.
		for (int i = -1; i <= 1; i++)
		{
			ExposureSliceData slice = new ExposureSliceData();
			float z = i * v.vesselLength * 0.45f, w = v.vesselWidth * (i == 0 ? 0.5f : 0.25f);
			slice.exposureSliceVertices.AddRange(new[] { new Vector3(-w, 0f, z), new Vector3(-w, -v.vesselDraught, z), new Vector3(w, -v.vesselDraught, z), new Vector3(w, 0f, z) });
			data.exposureSlices.Add(slice);
		}
		return data;
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = EngineHost.CreatePrefab(name);
		// Passing false keeps no world position, so the localPosition set next is measured from
		// the parent.
		child.transform.SetParent(parent.transform, false);
		child.transform.localPosition = localPosition;
		child.layer = parent.layer;
		return child;
	}

	// What the serializer leaves in a prefab's fields that its builder does not set: the inspector's
	// parts (a renderer, a label, a sound) as blank children, assets blank, arrays and lists empty,
	// strings empty; references to other live objects stay empty.
	static void Complete(GameObject root)
	{
		// Only MonoBehaviour components are visited, so built-in components such as Rigidbody or
		// BoxCollider are never filled.
		foreach (MonoBehaviour behaviour in root.GetComponents<MonoBehaviour>())
		{
			// The loop walks up the class chain and stops at the Unity or Photon MonoBehaviour
			// base. Combined with DeclaredOnly, each class's own fields, private ones included,
			// are visited exactly once.
			for (Type t = behaviour.GetType(); t != typeof(MonoBehaviour) && t != typeof(Photon.MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// A field is skipped if the serializer would not write it, if it already has a
					// value, if it is hidden from the inspector, or if its type is one of the
					// leftEmpty references between live objects.
					if (!SceneObjects.Serialized(f) || f.GetValue(behaviour) != null || f.IsDefined(typeof(HideInInspector)) || Array.IndexOf(leftEmpty, f.FieldType) >= 0)
					{
						continue;
					}
					// An empty value from SceneObjects is used when one exists for the type.
					// Otherwise Part builds a child object, component or instance for the field.
					f.SetValue(behaviour, SceneObjects.EmptyValue(f.FieldType) ?? Part(root, f.Name, f.FieldType));
				}
			}
		}
	}

	static object Part(GameObject root, string name, Type type)
	{
		// A field named with the "this" prefix points at the prefab itself when it is a
		// GameObject, or at a component the root already carries.
		if (name.StartsWith("this") && (type == typeof(GameObject) || root.GetComponent(type) != null))
		{
			// The prefab's own parts: its transform, sprite, collider ...
			return type == typeof(GameObject) ? root : root.GetComponent(type);
		}
		if (type == typeof(AnimationCurve))
		{
			return new AnimationCurve();
		}
		if (type == typeof(GameObject))
		{
			return Child(root, name, Vector3.zero);
		}
		if (type == typeof(Transform))
		{
			return Child(root, name, Vector3.zero).transform;
		}
		// Any other concrete component type gets its own child holding one new component of that
		// type. A renderer also receives a fresh material of its own.
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
		{
			Component part = Child(root, name, Vector3.zero).AddComponent(type);
			if (part is Renderer)
			{
				((Renderer)part).sharedMaterial = new Material((Shader)null);
			}
			return part;
		}
		// Plain classes are created through their parameterless constructor, but only if they are
		// Unity objects or marked Serializable and are not abstract.
		if (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) != null && (typeof(Object).IsAssignableFrom(type) || type.IsDefined(typeof(SerializableAttribute), false)) && !type.IsAbstract)
		{
			return Activator.CreateInstance(type);
		}
		// Nothing fits, so the field stays null.
		return null;
	}
}
