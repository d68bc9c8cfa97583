/*
 * Animates a pooled sonar blip sprite whose height and alpha follow curves over a set lifetime,
 * then despawns it to "SonarExplosionBlipPool". SetUpSonarExplosionBlip starts the timer and
 * registers the blip in a shared static list. Update removes expired blips from that list, and
 * ClearSonarExplosionBlips despawns every registered blip at once.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;

public class SonarExplosionBlip : MonoBehaviour
{
	public Transform thisTransform;
	public UISprite thisSprite;
	public AnimationCurve sizeCurve;
	public AnimationCurve alphaCurve;
	
	public static List<SonarExplosionBlip> activeExplosionBlips;
	
	private float lifetime;
	private float effectSize;
	private bool doingEffect = false;
	private float effectStartTime;

	public void EndEffect ()
	{
		doingEffect = false;
		thisSprite.enabled = false;
		PoolManager.Pools["SonarExplosionBlipPool"].Despawn(thisTransform);
	}

	void Update ()
	{
		if (doingEffect)
		{
			// Normalized progress; with lifetime 2 and 1 second elapsed, num is 0.5.
			float num = (Time.time - effectStartTime) / lifetime;
			if (num > 1f)
			{
				// Leaves the shared list before despawning, so a later clear won't end it again.
				activeExplosionBlips.Remove(this);
				EndEffect();
			}
			else
			{
				// With blipSize 40 and a curve value of 0.5, the height is 20.
				thisSprite.spriteHeight = Mathf.RoundToInt(effectSize * sizeCurve.Evaluate(num));
				thisSprite.alpha = Mathf.Clamp01(alphaCurve.Evaluate(num));
			}
		}
	}

	public void SetUpSonarExplosionBlip (Transform parent, Vector3 localPosition, float blipLifetime, float blipSize)
	{
		thisTransform.SetParent(parent);
		thisTransform.localScale = Vector3.one;
		thisTransform.localPosition = localPosition;
		effectSize = blipSize;
		lifetime = blipLifetime;
		thisSprite.enabled = true;
		doingEffect = true;
		effectStartTime = Time.time;
		
		if (activeExplosionBlips == null)
		{
			activeExplosionBlips = new List<SonarExplosionBlip>();
		}
		activeExplosionBlips.Add(this);
	}

	public static void ClearSonarExplosionBlips ()
	{
		if (activeExplosionBlips == null)
		{
			return;
		}
		// EndEffect leaves the list untouched, so the count stays valid; the list is emptied once
		// afterward.
		int num = activeExplosionBlips.Count;
		for (int i = 0; i < num; i++)
		{
			activeExplosionBlips[i].EndEffect();
		}
		activeExplosionBlips.Clear();
	}

}
