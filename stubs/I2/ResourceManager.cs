// Stand-in for I2 Localization (not a rebuild): ResourceManager, which asks registered bundle managers and then Resources for an asset.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public interface IBundlesManager
	{
		T LoadFromBundle<T>(string path) where T : Object;
	}

	public class ResourceManager
	{
		public static readonly ResourceManager mInstance = new ResourceManager();
		public readonly List<IBundlesManager> mBundleManagers = new List<IBundlesManager>();

		public T LoadFromResources<T>(string path) where T : Object
		{
			foreach (IBundlesManager manager in mBundleManagers)
			{
				T asset = manager.LoadFromBundle<T>(path);
				if (asset != null) return asset;
			}
			return Resources.Load<T>(path);
		}
	}
}
