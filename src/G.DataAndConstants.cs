/*
 * Declares serializable records for level, vessel and settings state. It also holds the shared
 * constants in G, such as the world up vector and identity rotation that explosion placement
 * reads.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity and .NET serializers write these public fields; these classes hold data
/// only, with no behaviour.
/// </summary>
[Serializable]
public class StratLocData
{
    public int stratLocId;

    public DateTime lastTribunetime;
}

[Serializable]
public class OilFieldData
{
    public int oilFieldId;

    public DateTime lastTribunetime;
}

[Serializable]
public class GameLevelData
{
    public int stratLocId;

    public LevelType levelType;

    public int variant;

    public bool isFresh;
}

[Serializable]
public class VesselData
{
    public VesselClass vesselClass;

    public float vesselHealth;

    /// <summary>
    /// Copies the class and health as given, with no range check on the health value.
    /// </summary>
    public VesselData(VesselClass vesselClass, float vesselHealth)
    {
        this.vesselClass = vesselClass;
        this.vesselHealth = vesselHealth;
    }

    /// <summary>
    /// An explicit parameterless constructor is needed here: once another constructor is declared,
    /// C# no longer supplies one. All fields keep their defaults.
    /// </summary>
    public VesselData()
    {
    }
}

[Serializable]
public class GraphicsSettings
{
    public WaterSetting waterSetting;

    public bool hqNavalVessels;

    public bool imageEffects;

    public bool fishOn;

    public bool underWaterPlantsOn;

    public bool shadowsOn;

    public bool chimneySmokeOn;

    public float terrainQuality;

    public float particleEffectsQuality;

    public float antiAliasingQuality;

    public bool powerVRCard;

    public int systemMemorySize;

    public bool isTouchDevice;

    public string graphicsCardName;

    public int graphicsMemory;

    public bool isMaliGPU;

    /// <summary>
    /// Starts at -1, while every other field in this class starts at its type default.
    /// </summary>
    public int threeDMarkIceStormGPUScore = -1;
}

[Serializable]
public class GameplaySettings
{
    public bool deckGunTargetSnapping;

    public bool deckGunFiringRecoil;

    public bool directSubmarineControl;

    public bool targetLeadingSubmarines;

    public bool friendlyFire;

    public bool audioOn;
}

public static partial class G
{
    public static readonly Vector3 vectorZero = Vector3.zero;

    public static readonly Vector3 v3one = Vector3.one;

    public static readonly Vector3 forward = Vector3.forward;

    public static readonly Vector3 worldUp = Vector3.up;

    public static readonly Vector3 worldRight = Vector3.right;

    public static readonly Quaternion qI = Quaternion.identity;

    /// <summary>
    /// The only G field that is not readonly, so any code can change the water level at run time;
    /// the rest are fixed once the type is initialized.
    /// </summary>
    public static float waterLevel = 0.1f;

    public static readonly float gameTimeSpeed = 0.1f;

    /// <summary>
    /// One knot is 0.514444 metres per second, so 10 knots times this gives 5.14444.
    /// </summary>
    public static readonly float knotToMeterSpeed = 0.514444f;

    public static readonly float unitsPerNM = 1016.05f;

    /// <summary>
    /// Feet to metres: 100 ft times 0.3048 gives 30.48 m.
    /// </summary>
    public static readonly float metresPerFt = 0.3048f;

    /// <summary>
    /// A LayerMask built from an int is a bit set: 256 is bit 8 alone, and 512 below is bit 9
    /// alone.
    /// </summary>
    public static readonly LayerMask waterLayerMask = 256;

    public static readonly LayerMask terrainLayerMask = 512;

    /// <summary>
    /// 768 is 256 + 512, the union of the water and terrain masks above.
    /// </summary>
    public static readonly LayerMask seaBedMask = 768;

    /// <summary>
    /// 33024 is 32768 + 256, so it holds bit 15 plus the same bit as the water mask.
    /// </summary>
    public static readonly LayerMask allCombatMask = 33024;

    /// <summary>
    /// Each of these colours sets one main channel: friendlyRed is pure red and hostileGreen is
    /// pure green.
    /// </summary>
    public static readonly Color friendlyRed = new Color(0.9098039f, 0f, 0f);

    public static readonly Color neutralYellow = new Color(0.9f, 0.9f, 0.1f);

    public static readonly Color hostileGreen = new Color(0f, 0.9137255f, 0f);

    public static readonly float depthChargeDamageRange = 40f;

    public static readonly float torpedoMinDamageRange = 20f;

    public static readonly float torpedoDebrisDamageRange = 617.5f;

    public static readonly float torpedoInclination = 4f;

    public static readonly float torpedoTurningSpeed = 60f;

    public static readonly float torpedoTurningSpeedAtEnd = 0f;

    public static readonly float torpedoProximityXOffset = 7f;

    public static readonly float torpedoEPMDetonationDepth = 5f;

    public static readonly float torpedoBeachDepth = 125f;

    public static readonly float torpedoMaximumLaunchDepth = 80f;

    public static readonly float torpedoArmingTime = 5f;

    public static readonly float sensorPeriodPerNM = 1.25f;

    public static readonly float criticalFittingsVitalityThreshold = 35f;

    public static readonly float triggerPullAnimationDuration = 0.25f;

    public static readonly float deckGunRevolverRotationDuration = 0.25f;

    public static readonly float motorOrdItemPlungerDuration = 0.25f;

    public static readonly float feltRadarScannerRotationDuration = 0.25f;

    /// <summary>
    /// Each cover factor has a min and max pair; every min here is negative and every max positive.
    /// </summary>
    public static readonly float coverX1_0_RangeMinPercent = -1f;

    public static readonly float coverX1_0_RangeMaxPercent = 0.4615f;

    public static readonly float coverX1_25_RangeMinPercent = -0.4f;

    public static readonly float coverX1_25_RangeMaxPercent = 0.7692f;

    public static readonly float coverX1_5_RangeMinPercent = -0.7894f;

    public static readonly float coverX1_5_RangeMaxPercent = 0.2631f;

    public static readonly float coverX2_5_RangeMinPercent = -0.3158f;

    public static readonly float coverX2_5_RangeMaxPercent = 0.4736f;

    /// <summary>
    /// Reward amounts as int constants; the weekly value is three times the daily one.
    /// </summary>
    public static readonly int weeklyRewardValue = 300;

    public static readonly int dailyRewardValue = 100;

    public static readonly int firstDestroyKenningRewardValue = 50;

    public static readonly int enemyLevelUpRewardValue = 30;

    public static readonly int trainingTargetsDestroyedRewardValue = 60;

    public static readonly int pingPongRewardValue = 90;

    public static readonly int dailyNumTargetsDestroyedRewardValue = 10;

    public static readonly int dailyDamagingAttacksRewardValue = 20;

    public static readonly int killsSinceFittingsLostRewardValue = 30;

    public static readonly int firstKOTHWinRewardValue = 90;

    /// <summary>
    /// Request event names are kept as readonly strings so every sender and receiver reads one
    /// shared value.
    /// </summary>
    public static readonly string deckGunRequestEvent = "KI_DeckGun";

    public static readonly string depthChargeRequestEvent = "KI_DepthCharge";

    public static readonly string torpedoRequestEvent = "KI_Torpedo";

    /// <summary>
    /// These are under- and above-water pairs for two limits; each underwater value is lower than
    /// its above-water one.
    /// </summary>
    public static readonly float infLimUnderwaterAbsorptionCoefficient = 0.02f;

    public static readonly float infLimAbovewaterAbsorptionCoefficient = 1f;

    public static readonly float infLimUnderwaterCaustic = 0.008f;

    public static readonly float infLimAbovewaterCaustic = 0.04f;
}
