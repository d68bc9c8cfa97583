// Stand-in for Unity Standard Assets image effects (not a rebuild): camera post effects that keep the settings src sets; the drawing is a renderer's part.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Bloom : MonoBehaviour
	{
		public float bloomIntensity = 0.5f;
	}

	public class BlurOptimized : MonoBehaviour
	{
		public float blurSize = 3.0f;
	}

	public class BlurOptimizedOrtho : MonoBehaviour
	{
		public float blurSize = 3.0f;
	}

	public class GlobalFog : MonoBehaviour
	{
		public float startDistance;
	}

	public class NoiseAndGrain : MonoBehaviour
	{
	}

	public class SunShafts : MonoBehaviour
	{
	}

	public class VignetteAndChromaticAberration : MonoBehaviour
	{
		public float blur;
	}
}
