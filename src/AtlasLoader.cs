/*
 * Asynchronously loads an atlas prefab from Resources when enabled, gives its atlas and a name
 * from spriteNames to each sprite, activates the post-load objects, then optionally messages a
 * target. Disabling reverses this by deactivating those objects, clearing sprite atlases, and
 * unloading the atlas texture, material and unused assets.
 */
using UnityEngine;
using System.Collections;

public class AtlasLoader : MonoBehaviour {
	
	
	public string atlasPath;
	public UISprite[] sprites;
	public string[] spriteNames;

	public bool makePixelPerfect = true;
	public GameObject[] postLoadGOs;	

	public string onLoadCompleteMessage;
	public GameObject messageTarget;
	
	private ResourceRequest rrLoad;
	private UIAtlas atlasLoaded;
	private int i;

	/// <summary>
	/// Negative infinity makes the time check in OnEnable pass on first enable.
	/// </summary>
	private float loadTime = float.NegativeInfinity;

	void OnEnable () {
		if(Time.time > loadTime+1 && atlasPath != null && atlasPath != string.Empty){
			StartCoroutine("Load");
		}
	}

	IEnumerator Load()
	{
		
		rrLoad = Resources.LoadAsync(atlasPath);
		yield return rrLoad;
		
		atlasLoaded = (rrLoad.asset as GameObject).GetComponent<UIAtlas>();
		
		for (i=0;i<sprites.Length;i+=1) {
			sprites[i].atlas = atlasLoaded;
			// spriteNames is read at the same index, so it needs at least sprites.Length entries.
			sprites[i].spriteName = spriteNames[i];
			if(makePixelPerfect){
				sprites[i].MakePixelPerfect();	
			}
		}
		
		for (i=0;i<postLoadGOs.Length;i+=1) {
			NGUITools.SetActive(postLoadGOs[i], true);
		}
		
		if(messageTarget){
			messageTarget.SendMessage(onLoadCompleteMessage);			
		}	
	
	}

	void OnDisable () {

		i=0;
		while(i<postLoadGOs.Length){
			NGUITools.SetActive(postLoadGOs[i], false);
			i++;
		}
		i=0;
		while (i<sprites.Length) {
			sprites[i].atlas = null;
			i++;
		}
		
		if(atlasLoaded){
			// The texture is reached through the material, so it is unloaded before the material.
			Resources.UnloadAsset(atlasLoaded.spriteMaterial.mainTexture);			
		}
		
		if(atlasLoaded){
			Resources.UnloadAsset(atlasLoaded.spriteMaterial);
		}
		
		rrLoad = null;
		atlasLoaded = null;
		Resources.UnloadUnusedAssets();	
	}
}
