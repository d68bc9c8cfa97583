using UnityEngine;

/// <summary>
/// The graphics settings in force. They live in GameGlobals.graphicsSettings (loaded by the menu
/// from GraphicSettingInfo.dat); BenchMark fills them from what the device offers when there are
/// none yet.
/// </summary>
public static class GraphicsManager
{
	public static GraphicsSettings settings
	{
		get { return GameGlobals.graphicsSettings; }
		set { GameGlobals.graphicsSettings = value; }
	}

	/// <summary>
	/// Picks settings for this device: the full set with 2 GB of memory or more, a middle set with
	/// 1 GB, the lightest below. Settings already chosen are kept unless force is set.
	/// </summary>
	public static void BenchMark (bool force)
	{
		if (settings != null && !force)
			return;
		int memory = SystemInfo.systemMemorySize;
		bool high = memory >= 2048;
		bool mid = memory >= 1024;
		GraphicsSettings benchmarked = new GraphicsSettings ();
		benchmarked.systemMemorySize = memory;
		benchmarked.isTouchDevice = Application.isMobilePlatform;
		benchmarked.waterSetting = high ? WaterSetting.HighQualityWater : (mid ? WaterSetting.MidQualityWater : WaterSetting.LowQualityWater);
		benchmarked.hqNavalVessels = high;
		benchmarked.imageEffects = high;
		benchmarked.shadowsOn = high;
		benchmarked.fishOn = mid;
		benchmarked.underWaterPlantsOn = mid;
		benchmarked.chimneySmokeOn = mid;
		benchmarked.terrainQuality = high ? 1f : (mid ? 0.5f : 0f);
		benchmarked.particleEffectsQuality = high ? 1f : (mid ? 0.5f : 0f);
		benchmarked.antiAliasingQuality = high ? 0.5f : 0f;
		settings = benchmarked;
	}
}
