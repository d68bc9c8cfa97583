using UnityEngine;

// The game's constants that no file of src declared. New values join G (G.DataAndConstants.cs);
// the holders below keep the names the decompiled files read them under and take every value
// from G, so each constant has one definition.

public static partial class G
{
	// Deck gun ballistics: the muzzle speed (units per second), gravity on a shell and the
	// elevation that gives the longest reach.
	public static readonly float deckGunShellSpeed = 100f;

	public static readonly float shellGravity = 9.81f;

	public static readonly float deckGunLaunchAngle = 45f;

	// Time scale of a shell fired by the computer in single player (1 = as fast as the player's).
	public static readonly float aiShellTimeScale = 1f;

	public static readonly float torpedoSpeedInKnots = 40f;

	public static readonly float torpedoSpeed = torpedoSpeedInKnots * knotToMeterSpeed;

	// How fast a torpedo climbs or dives to its running depth, units per second.
	public static readonly float torpedoDepthChangeSpeed = 4f;

	public static readonly float torpedoLifeTime = 60f;

	// A projectile that is late (a pooled or network-delayed launch) catches up in fixed steps of
	// projectileCatchUpStep seconds, for at most projectileMaxCatchUpTime seconds.
	public static readonly float projectileCatchUpStep = 0.02f;

	public static readonly float projectileMaxCatchUpTime = 2f;

	public static readonly float depthChargeMaxDamage = 100f;

	public static readonly float depthChargeSinkSpeed = 4f;

	// Height of splashes and surface markers above the water (below it when seen from under).
	public static readonly float waterSplashHeight = 0.5f;

	// Sea water, tonnes per cubic metre: the weight of water a full ballast tank holds.
	public static readonly float seaWaterDensity = 1.025f;

	// Rigidbody mass per unit of displacement: 1, as the buoyancy and the ballast weight
	// (NavalVesselControl.ApplyVesselPhysics) read the displacement unconverted.
	public static readonly float tonnesToKilograms = 1f;

	public static readonly Vector3 back = Vector3.back;

	// A sound under water fades over this many units of depth.
	public static readonly float underWaterSoundAttenuation = 50f;

	// Beyond this range the player's manual torpedo is armed at once.
	public static readonly float manualMaxTorpedoSafetyRange = 150f;

	// How the computer steers a homing torpedo: one check per interval, simulated faster than real
	// time, turning at most this many degrees a second.
	public static readonly float aiTorpedoCheckInterval = 0.5f;

	public static readonly float aiTorpedoSimulationSpeedMultiplier = 2f;

	public static readonly float aiTorpedoMaxDegreesPerSecond = 30f;

	// Orbit camera offsets per unit of hull length.
	public static readonly float shipOrbitCameraZFactor = 1.5f;

	public static readonly float shipOrbitCameraYFactor = 0.5f;

	public static readonly float shipOrbitBaseFactor = 0.25f;

	public static readonly float shipMaxHeightFactor = 2f;

	public static readonly float submarineOrbitCameraZFactor = 1.25f;

	public static readonly float submarineOrbitCameraYFactor = 0.4f;

	public static readonly float submarineOrbitBaseFactor = 0.2f;

	public static readonly float submarineMaxHeightFactor = 1.5f;

	// Multiplayer oil well: the control meter moves by these amounts a second while one side holds
	// the well alone, faster while it takes it back from the other side.
	public static readonly float oilWellControlFillSpeed = 0.1f;

	public static readonly float oilWellFillSpeed = 0.05f;

	// Multiplayer rewards: coins per kill and per surviving vessel, a victory bonus, and the tier
	// bonuses in percent.
	public static readonly int killBonusMultiplier = 50;

	public static readonly int survivalBonusMultiplier = 25;

	public static readonly int victoryBonus = 100;

	public static readonly int tier1BonusPercent = 0;

	public static readonly int tier2BonusPercent = 10;

	public static readonly int tier3BonusPercent = 20;

	// Sprites of the kill feed: how the vessel was lost.
	public static readonly string killByDeckGunSprite = "HUD_DeckGun";

	public static readonly string killByTorpedoSprite = "HUD_Torpedo";

	public static readonly string killByRammingSprite = "HUD_Ramming";

	// Offset of a tribune icon from the map point it belongs to.
	public static readonly Vector3 tribuneIconOffset = Vector3.zero;

	public static readonly Vector3 buyHandPingPong = new Vector3(0f, 1f, 0f);
}

public static class ONHIHDEFEDL
{
	public static readonly Vector3 ADNIDKGMIJB = G.vectorZero;
	public static readonly Vector3 EODNLADKECG = G.v3one;
	public static readonly Vector3 ADBPCJHECOH = G.forward;
	public static readonly Vector3 FOHHJLDAPOI = G.worldUp;
	public static readonly Vector3 HCBLEANPKHF = G.worldRight;
	public static readonly Quaternion GPAMDEPDHJN = G.qI;
	public static readonly float OCEBCCNEOBH = G.knotToMeterSpeed;
	public static readonly float BFAJAJBNKCF = G.waterSplashHeight;
	public static readonly float IDOMCJNMDOL = G.seaWaterDensity;
	public static readonly LayerMask JFDAGMGIODC = G.allCombatMask;
	public static readonly LayerMask KBNOMAHNBHB = G.allCombatMask;
	public static readonly LayerMask ELEGGLBLJCG = G.terrainLayerMask;
	public static readonly Color KILFJLEONHF = G.friendlyRed;
	public static readonly Color MAILEHGLJCI = G.neutralYellow;
	public static readonly float ICMMLNHDJBK = G.deckGunShellSpeed;
	public static readonly float JDCGBPFFOFF = G.shellGravity;
	public static readonly float NDALCINLOJG = G.deckGunLaunchAngle;
	public static readonly float PDHPABPBFDD = G.aiShellTimeScale;
	public static readonly float EKNLLJEPGIL = G.torpedoSpeed;
	public static readonly float PGIJKHFJFMA = G.torpedoSpeed;
	public static readonly float IJKONFBAPHO = G.torpedoDepthChangeSpeed;
	public static readonly float HBOPDBHPBNF = G.torpedoTurningSpeed;
	public static readonly float JBPMCDPAIEJ = G.projectileCatchUpStep;
	public static readonly float DBKFEKHJADF = G.projectileMaxCatchUpTime;
	public static readonly float AAPAFHFKDKC = G.depthChargeDamageRange;
	public static readonly float GJJHPGJNIFG = G.depthChargeMaxDamage;
	public static readonly float NFBOHNICMGO = G.depthChargeSinkSpeed;
	public static readonly float MEIHGAIJEOH = G.oilWellControlFillSpeed;
	public static readonly float OKAKAEFOKGO = G.oilWellFillSpeed;
	public static readonly int HAFEAEKKNAD = G.killBonusMultiplier;
	public static readonly int NMFBFJFNFOG = G.survivalBonusMultiplier;
	public static readonly int OEDJBNJFHHA = G.tier1BonusPercent;
	public static readonly int IHBIEDAGIKH = G.tier2BonusPercent;
	public static readonly int LCCIIFLEPCH = G.tier3BonusPercent;
	public static readonly string AKBMALMDDMH = G.killByDeckGunSprite;
	public static readonly string FBMMOBFFEOD = G.killByRammingSprite;
	public static readonly string DPMAKBAJAOF = G.killByTorpedoSprite;

	public static PlayerData DCLGMKFOMCL { get { return GameGlobals.activePlayerData; } set { GameGlobals.activePlayerData = value; } }
	public static PlayerDataMultiplayer IOCIIHEFCJN { get { return GameGlobals.photonPlayerData; } set { GameGlobals.photonPlayerData = value; } }
	public static GameplaySettings DKGMGEPJFCH { get { return GameGlobals.gameplaySettings; } set { GameGlobals.gameplaySettings = value; } }
}

public static class ConstantManager
{
	public static readonly Vector3 verticalVector3 = G.worldUp;
	public static readonly Vector3 zeroVector3 = G.vectorZero;
	public static readonly Vector3 horizontalVector3 = G.back;
	public static readonly Vector3 horizontalScale = G.v3one;
	public static readonly float horizontalOffset = G.waterSplashHeight;
	public static readonly LayerMask groundLayerMask = G.terrainLayerMask;
	public static readonly LayerMask ceilingLayerMask = G.waterLayerMask;
}

public static class NavalConstants
{
	public static readonly Vector3 zeroVector = G.vectorZero;
	public static readonly Vector3 upVector = G.worldUp;
	public static readonly Vector3 unitScale = G.v3one;
	public static readonly float seaLevel = G.waterLevel;
	public static readonly float waterSurfaceHeight = G.waterSplashHeight;
	public static readonly float feetsPerMeter = G.metresPerFt;
	public static readonly float kmsPerKnot = G.knotToMeterSpeed;
	public static readonly float torpedoSpeedInKnots = G.torpedoSpeedInKnots;
	public static readonly float depthForMaxMinTargetingDist = G.torpedoDepthChangeSpeed;
	public static readonly float shellSpeed = G.torpedoSpeedInKnots;
	public static readonly float shellSpeedMultiplier = G.knotToMeterSpeed;
	public static readonly float shellDropRate = G.torpedoDepthChangeSpeed;
	public static readonly float deckGunShellSpeed = G.deckGunShellSpeed;
	public static readonly float deckGunGravity = G.shellGravity;
	public static readonly LayerMask vesselLayerDefault = G.allCombatMask;
	public static readonly LayerMask vesselLayerNoOwn = G.allCombatMask;
}

public static class PhysicsConstants
{
	public static readonly float projectileSpeedKnots = G.torpedoSpeedInKnots;
	public static readonly float unitsPerKnot = G.knotToMeterSpeed;
	public static readonly float projectileSinkSpeed = G.torpedoDepthChangeSpeed;
	public static readonly float unitsPerFoot = G.metresPerFt;
	public static readonly Vector3 gravityScaleFactor = G.worldUp;
}

public static class ConstantData
{
	public static readonly int collisionWithVesselsMask = G.allCombatMask;
	public static readonly int collisionWithTerrainMask = G.terrainLayerMask;
	public static readonly Vector3 NoExplosionDamageModifier = G.vectorZero;
	public static readonly Vector3 onTerrainExplosionModifier = G.worldUp;
	public static readonly Vector3 firingEjectionLocalDirection = G.forward;
	public static readonly float torpedoMovementSpeed = G.torpedoSpeed;
	public static readonly float torpedoHeightChangeSpeed = G.torpedoDepthChangeSpeed;
	public static readonly float torpedoTurningSpeed = G.torpedoTurningSpeed;
	public static readonly float torpedoLifeTime = G.torpedoLifeTime;
	public static readonly float torpedoCatchUpStep = G.projectileCatchUpStep;
	public static readonly float torpedoMaxCatchUpTime = G.projectileMaxCatchUpTime;
}

public static class NavalVesselConstants
{
	public static readonly Vector3 VectorZero = G.vectorZero;
	public static readonly Vector3 WorldUp = G.worldUp;
	public static readonly Vector3 TorpedoLocalForward = G.forward;
	public static readonly float ManualMaxTorpedoSafetyRange = G.manualMaxTorpedoSafetyRange;
	public static readonly float FriendlySurfaceWaterBallisticY = G.waterSplashHeight;
	public static readonly float SimulationDeltaTime = G.projectileCatchUpStep;
	public static readonly float AITorpedoFrameIntervalBetweenChecksInSeconds = G.aiTorpedoCheckInterval;
	public static readonly float AITorpedoHomingSimulationSpeedMultiplier = G.aiTorpedoSimulationSpeedMultiplier;
	public static readonly float AITorpedoMaxDegreesDeltaPerSecond = G.aiTorpedoMaxDegreesPerSecond;
}

public static class NavalBattleConstants
{
	public static readonly float torpedoBaseSpeed = G.torpedoSpeed;
	public static readonly LayerMask whatIsIntEnemyCheckingLM = G.allCombatMask;
}

public static class GlobalConstants
{
	public static readonly Vector3 zeroVector = G.vectorZero;
	public static readonly Vector3 seaLevelVector = G.worldUp;
	public static readonly float heightOfParticleEffectsAboveWater = G.waterSplashHeight;
	public static readonly LayerMask worldLayer = G.terrainLayerMask;
}

public static class GlobalVars
{
	public static readonly Vector3 localV3Up = G.worldUp;
	public static readonly Color friendlyReticleColour = G.friendlyRed;
	public static readonly Color enemyReticleColour = G.hostileGreen;
}

public static class Allegiances
{
	public static readonly Color Friendly = G.friendlyRed;
	public static readonly Color Hostile = G.hostileGreen;
}

public static class GlobVars
{
	public static readonly Vector3 zeroVector = G.vectorZero;
	public static readonly Vector3 unitScale = G.v3one;
	public static readonly Quaternion identityRotation = G.qI;
	public static readonly string torpedoModeText = G.killByTorpedoSprite;
	public static readonly string gunModeText = G.killByDeckGunSprite;
	public static readonly string rammedModeText = G.killByRammingSprite;
}

public static class ShipConstants
{
	public static readonly Vector3 Vector3Zero = G.vectorZero;
	public static readonly Vector3 Vector3One = G.v3one;
	public static readonly Quaternion QuaternionIdentity = G.qI;
	public static readonly string HUDCanonIcon = G.killByDeckGunSprite;
	public static readonly string torpedoIcon = G.killByTorpedoSprite;
	public static readonly string anchorIcon = G.killByRammingSprite;
	public static readonly LayerMask PCIndicatorLayerMask = G.terrainLayerMask;
}

public static class VesselSoundEffect
{
	public static readonly float KnotsPerSecondToMetersPerSecondMultiplier = G.knotToMeterSpeed;
	public static readonly float UnderWaterSoundAttenuationFactor = G.underWaterSoundAttenuation;
	public static readonly LayerMask ObstacleLayerMask = G.terrainLayerMask;
}

public static class globalAccessAndConstant
{
	public static readonly Vector3 GLOBALINITVECT = G.vectorZero;
	public static readonly Vector3 UPVECT = G.worldUp;
	public static readonly Quaternion GLOBALINIQUATN = G.qI;
	public static readonly Vector3 LOCALSCALEON2 = G.v3one;
	public static readonly float SOMESORTOFCLIPHEIGHT = G.waterSplashHeight;
	public static readonly LayerMask SIGHTLAYERMASK = G.terrainLayerMask;
	public static readonly float KNOTSTOMETERSPERSECOND = G.knotToMeterSpeed;
	public static readonly float KILOGTONCONVERT2 = G.tonnesToKilograms;
	public static readonly float DECKGUNMUZZLEVELOCITY = G.deckGunShellSpeed;
	public static readonly float GRAVITYACCELERATION = G.shellGravity;
	public static readonly float DECKGUNLAUNCHANGLE = G.deckGunLaunchAngle;
	public static readonly float SHIPORBITCAMERAZFACTOR = G.shipOrbitCameraZFactor;
	public static readonly float SHIPORBITCAMERAYFACTOR = G.shipOrbitCameraYFactor;
	public static readonly float SHIPORBITBASEFACTOR = G.shipOrbitBaseFactor;
	public static readonly float SHIPMAXHEIGHTFACTOR = G.shipMaxHeightFactor;
	public static readonly float SUBMARINEORBITCAMERAZFACTOR = G.submarineOrbitCameraZFactor;
	public static readonly float SUBMARINEORBITCAMERAYFACTOR = G.submarineOrbitCameraYFactor;
	public static readonly float SUBMARINEORBITBASEFACTOR = G.submarineOrbitBaseFactor;
	public static readonly float SUBMARINEMAXHEIGHTFACTOR = G.submarineMaxHeightFactor;
}

// Multiplayer scoring and oil well speeds.
public static class GameData
{
	public static readonly int killBonusMultiplier = G.killBonusMultiplier;
	public static readonly int survivalBonusMultiplier = G.survivalBonusMultiplier;
	public static readonly int victoryBonus = G.victoryBonus;
	public static readonly int gameCompleteBonusModifier = G.tier1BonusPercent;
	public static readonly int survivalBonusModifier = G.tier1BonusPercent;
	public static readonly int defeatKillBonusModifier = G.tier2BonusPercent;
	public static readonly int killBonusModifier = G.tier2BonusPercent;
	public static readonly int victoryBonusModifier = G.tier3BonusPercent;
	public static readonly int defeatSurvivalBonusModifier = G.tier3BonusPercent;
	public static readonly Vector3 newStartPosition = G.vectorZero;
	public static readonly Quaternion newStartRotation = G.qI;
	public static readonly Vector3 newStartScale = G.v3one;
}

public static class GameSettings
{
	public static readonly float multiplayerControlFillSpeed = G.oilWellControlFillSpeed;
	public static readonly float multiplayerFillSpeed = G.oilWellFillSpeed;
	public static readonly Vector3 com = G.forward;
}

public static class NetworkedMatch
{
	public static readonly float OIL_WELL_BATTLE_TIME_IN_SECONDS = G.oilWellControlFillSpeed;
	public static readonly float OIL_WELL_CAPTURE_WITHOUT_COMBAT_TIME = G.oilWellFillSpeed;
}

public static class GeneralVariables
{
	public static readonly Vector3 DefaultTribunePos = G.tribuneIconOffset;
}

public static class MenuConstants
{
	public static readonly Vector3 pingPongOffsetLimit = G.buyHandPingPong;
}

public static class FourPointTransform
{
	public static readonly Vector3 SCALE = G.v3one;
}

// Tutorial steps of PlayerData.playerProgress that the menu tests by name.
public static class GameProgress
{
	public const int NONE = 0;
	public const int ATTACK_ON_MAIN_TWO = 1;
	public const int BUYING_SHIP_IN_MENU_TWO = 16;
}
