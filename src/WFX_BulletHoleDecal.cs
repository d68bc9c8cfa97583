/*
 * Gives a quad a random tile of a frames.x by frames.y texture sheet when enabled, optionally
 * spins it, then fades its tint alpha to zero and removes it. Awake reads the material's tint
 * once; each OnEnable resets lifetime and alpha and restarts Fade, so an object reused after
 * deactivation replays the whole fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class WFX_BulletHoleDecal : MonoBehaviour {

  public float lifetime = 10;
  public float fadeoutpercent = 80;
  public Vector2 frames;
  public bool randomRotation;
  public bool deactivate = false;

  private float currentLifetime;
  private float fadePercent;
  private Color color;
  private float startAlpha;

  static Vector2[] vertex = { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 0), new Vector2(1, 1) };

  private void OnEnable() {
    // Example: frames (4,2) and index 5 give x=1, y=1, so the UVs span u 0.25–0.5 and v 0.5–1.
    int index = Random.Range(0, (int)(frames.x * frames.y));
    int x = (int)(index % frames.x);
    int y = (int)(index / frames.x);
    Vector2[] v = new Vector2[vertex.Length];
    for (int i = 0; i < vertex.Length; i++) {
      v[i].x = (vertex[i].x + x) * (1.0f / frames.x);
      v[i].y = (vertex[i].y + y) * (1.0f / frames.y);
    }
    GetComponent<MeshFilter>().mesh.uv = v;
    if (randomRotation){
      transform.Rotate(0f, 0f, Random.Range(0f, 360f), Space.Self);
    }

    currentLifetime = lifetime;
    // The remaining-time threshold at which fading begins: lifetime 10 and 80 percent start fading
    // over the last 8 seconds.
    fadePercent = currentLifetime * (fadeoutpercent/100);
    color.a = startAlpha;
    GetComponent<Renderer>().material.SetColor("_TintColor", color);
    // Keeps only one Fade running on this component.
    StopAllCoroutines();
    StartCoroutine("Fade");
  }

  IEnumerator Fade() {
    while(currentLifetime > 0) {
      currentLifetime -= Time.deltaTime;
      if(currentLifetime <= fadePercent) {
        // Alpha falls linearly from startAlpha to 0 as the remaining time drops to zero.
        color.a = Mathf.Lerp(0, startAlpha, currentLifetime / fadePercent);
        GetComponent<Renderer>().material.SetColor("_TintColor", color);
      }
      yield return null;
    }
    if (deactivate)
      gameObject.SetActive(false);
    else
      Destroy(gameObject);
  }

  void Awake() {
    color = GetComponent<Renderer>().material.GetColor("_TintColor");
    startAlpha = color.a;
  }

}
