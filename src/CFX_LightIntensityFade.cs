/*
 * Fades the attached light from its starting intensity toward finalIntensity over duration
 * seconds, optionally after a delay with the light off, then may destroy the object.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class CFX_LightIntensityFade : MonoBehaviour {
	public float delay;
	public float finalIntensity;
	private float baseIntensity;
	public float duration = 1.0f;
	public bool autodestruct;
	
	private float fadeTimer;
	private float delayTimer;
	
	void Start () {
		baseIntensity = GetComponent<Light>().intensity;
	}
	
	// Update is called once per frame
	void Update () {
		if (delayTimer > 0) {
			delayTimer -= Time.deltaTime;
			if (delayTimer <= 0) {
				GetComponent<Light>().enabled = true;
			}
		}
		else {
			// Fraction of the fade done; with duration 2 and fadeTimer 1, intensity sits halfway
			// between base and final.
			if (fadeTimer/duration < 1) {
				//Fade Light
				GetComponent<Light>().intensity = Mathf.Lerp (baseIntensity, finalIntensity, fadeTimer/duration);
				
				//Timer updated
				fadeTimer += Time.deltaTime;
			}
			else {
				if (autodestruct) {
					Destroy (gameObject);
				}
			}
		}
	}
	
	void OnEnable () {
		//Initializations : Prepare for start delay
		fadeTimer = 0;
		delayTimer = delay;

		// The light stays off until Update counts the delay down.
		if (delay > 0) {
			GetComponent<Light>().enabled = false;
		}
	}
}
