/*
 * Runs engine frames over a light that carries CFX_LightIntensityFade and checks its intensity,
 * its self-destruction and its start delay.
 */
using UnityEngine;
using Xunit;

public class EffectTests : EngineTest
{
	[Fact]
	public void LightFadesOverFramesThenDestroysItself()
	{
		GameObject flash = new GameObject("flash", typeof(Light));
		flash.GetComponent<Light>().intensity = 4f;
		CFX_LightIntensityFade fade = flash.AddComponent<CFX_LightIntensityFade>();
		fade.finalIntensity = 0f;
		fade.duration = 1f;
		fade.autodestruct = true;
		Frames(31);
		float half = flash.GetComponent<Light>().intensity;
		// Halfway through fading from 4 to 0, intensity should be near 2.
		Assert.InRange(half, 1.8f, 2.2f);
		Frames(40);
		// Unity's == reports a destroyed object as null.
		Assert.True(flash == null);
	}

	[Fact]
	public void DelayKeepsTheLightOffUntilItEnds()
	{
		GameObject flash = new GameObject("flash", typeof(Light));
		flash.SetActive(false);
		CFX_LightIntensityFade fade = flash.AddComponent<CFX_LightIntensityFade>();
		fade.delay = 0.5f;
		flash.SetActive(true);
		Assert.False(flash.GetComponent<Light>().enabled);
		Frames(35);
		Assert.True(flash.GetComponent<Light>().enabled);
	}
}
