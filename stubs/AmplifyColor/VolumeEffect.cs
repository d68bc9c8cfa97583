// Stand-in for Amplify Color (not a rebuild): per-volume effect settings (VolumeEffectContainer, VolumeEffect, VolumeEffectComponent, VolumeEffectComponentFlags).
using System.Collections.Generic;
using UnityEngine;

namespace AmplifyColor
{
	[System.Serializable]
	public class VolumeEffectContainer
	{
		public List<VolumeEffect> volumes = new List<VolumeEffect>();

		public VolumeEffect GetEffect(AmplifyColorBase effect) { return volumes.Find(v => v.gameObject == effect); }
		public VolumeEffect GetEffectInsert(AmplifyColorBase effect) { return GetEffect(effect); }
		public VolumeEffect GetEffectInsertMultiple(AmplifyColorBase effect) { return GetEffect(effect); }
	}

	[System.Serializable]
	public class VolumeEffect
	{
		public AmplifyColorBase gameObject;
		public List<VolumeEffectComponent> components = new List<VolumeEffectComponent>();

		public VolumeEffect(AmplifyColorBase effect) { gameObject = effect; }

		public void SetEnabled(Component c, VolumeEffectComponentFlags compFlags)
		{
			if (components.Find(x => x.componentName == compFlags.componentName) == null)
				components.Add(new VolumeEffectComponent(c, compFlags));
		}
	}

	[System.Serializable]
	public class VolumeEffectComponent
	{
		public string componentName;

		/// <summary>
		/// Keeps only the component's name and ignores c, where Amplify Color also records the
		/// component's flagged field values.
		/// </summary>
		public VolumeEffectComponent(Component c, VolumeEffectComponentFlags compFlags) { componentName = compFlags.componentName; }
	}

	[System.Serializable]
	public class VolumeEffectComponentFlags
	{
		public string componentName;
		public bool blendFlag;

		public VolumeEffectComponentFlags(Component c) { componentName = c.GetType() + ""; }
		public VolumeEffectComponentFlags(VolumeEffectComponent comp) { componentName = comp.componentName; blendFlag = true; }

		public void SetBlendFlag(Component c) { blendFlag = true; }
		public void SetBlendFlag(VolumeEffectComponent comp) { blendFlag = true; }
		public void SetEnabled(Component c) { blendFlag = true; }
		public void CopyFlagsFrom(VolumeEffectComponent comp) { componentName = comp.componentName; blendFlag = true; }
		public void SetColorLUT(Component c) { componentName = c.GetType() + ""; }
		public void SetParameters(Component c) { componentName = c.GetType() + ""; }
	}
}
