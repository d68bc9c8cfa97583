/*
 * Each frame, advances two offsets kept half a cycle apart, wraps them into [0, 6) and writes both
 * to this renderer's material.
 */
using UnityEngine;
public class FlowmapAnimator : MonoBehaviour { // Animates a material's "flowMapOffset" properties over time to show the water flow.
 public float flowSpeed;
 private Material material;
 private float cycle;
 private float halfCycle;
 private float flowMapOffset0;
 private float flowMapOffset1;
 private void Start() {
  material = GetComponent<Renderer>().material;
  cycle = 6f;
  halfCycle = cycle * 0.5f;
  flowMapOffset0 = 0f;
  // Starting at 3 keeps the offsets 3 apart modulo 6.
  flowMapOffset1 = halfCycle;
  material.SetFloat("halfCycle", halfCycle);
 }
 private void Reset() {
  flowSpeed = 0.25f;
 }
 private void Update() {
  flowMapOffset0 += flowSpeed * Time.deltaTime;
  flowMapOffset1 += flowSpeed * Time.deltaTime;
  // A loop rather than one subtraction handles large frame steps, such as 6.2 wrapping to 0.2.
  while (flowMapOffset0 >= cycle) {
   flowMapOffset0 -= cycle;
  }
  while (flowMapOffset1 >= cycle) {
   flowMapOffset1 -= cycle;
  }
  material.SetFloat("flowMapOffset0", flowMapOffset0);
  material.SetFloat("flowMapOffset1", flowMapOffset1);
 }
}
