// Stand-in for the AQUAS water asset (not a rebuild): the settings classes and components that src's AQUAS_LensEffects and CameraControl use; the water rendering itself is a renderer's part.
using System.Collections.Generic;
using UnityEngine;

public class AQUAS_Parameters
{
	[System.Serializable]
	public class UnderWaterParameters
	{
		public float fogDensity = 0.1f;
		public Color fogColor;
		public float bloom;
	}

	[System.Serializable]
	public class GameObjects
	{
		public GameObject mainCamera;
		public List<GameObject> waterPlanes = new List<GameObject>();
		public GameObject waterLens;
		public GameObject airLens;
		public GameObject oceanAboveWaterSoundHolder;
		public GameObject oceanBelowWaterSoundHolder;
		public bool useSquaredPlanes;
	}

	[System.Serializable]
	public class BubbleSpawnCriteria
	{
		public int minBubbleCount = 20;
		public int maxBubbleCount = 40;
	}

	[System.Serializable]
	public class WetLens
	{
		public float wetTime = 1f;
		public float dryingTime = 1.5f;
		public Texture2D[] sprayFrames;
		public Texture2D[] sprayFramesCutout;
		public float rundownSpeed = 7f;
	}

	[System.Serializable]
	public class CausticSettings
	{
		public Vector2 causticIntensity = new Vector2(0.6f, 0.2f);
		public Vector2 causticTiling = new Vector2(300f, 100f);
		public float maxCausticDepth;
	}

	[System.Serializable]
	public class Audio
	{
		public AudioClip[] sounds;
		public float underwaterVolume = 0.3f;
		public float surfacingVolume = 0.3f;
		public float diveVolume = 0.3f;
		public float oceanVolume = 0.3f;
	}
}

public class AQUAS_Caustics : MonoBehaviour
{
	public float maxCausticDepth;
}

public class AQUAS_Reflection : MonoBehaviour
{
}

public class AQUAS_Camera : MonoBehaviour
{
}
