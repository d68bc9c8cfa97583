// Stand-in for Amplify Color (not a rebuild): the color-grading effect base and volume base; grading itself is a renderer's part.
using System.Collections.Generic;
using UnityEngine;
using AmplifyColor;

public class AmplifyColorBase : MonoBehaviour
{
	public Texture LutTexture;
	public Texture LutBlendTexture;
	public float BlendAmount;
	public bool UseVolumes;
	public LayerMask VolumeCollisionMask = ~0;
	public VolumeEffectFlags EffectFlags = new VolumeEffectFlags();

	// Volumes the effect is inside, last entered last.
	readonly List<AmplifyColorVolumeBase> enteredVolumes = new List<AmplifyColorVolumeBase>();

	public void EnterVolume(AmplifyColorVolumeBase volume)
	{
		if (!enteredVolumes.Contains(volume)) enteredVolumes.Add(volume);
	}

	public void ExitVolume(AmplifyColorVolumeBase volume)
	{
		enteredVolumes.Remove(volume);
	}
}

public class AmplifyColorVolumeBase : MonoBehaviour
{
	public VolumeEffectContainer EffectContainer = new VolumeEffectContainer();
}
