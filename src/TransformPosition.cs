  /*
   * Pairs a Transform reference with a separately stored Vector3 position.
   */
  using UnityEngine;

public class TransformPosition
{
  
  public Transform target;
  public Vector3 position;
  
}
