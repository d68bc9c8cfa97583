/*
 * Forwards trigger entries on this child collider to the parent's PickupItem, if one exists.
 */
using UnityEngine;

public class PickupTriggerForward : MonoBehaviour
{
	public void OnTriggerEnter( Collider other ){ PickupItem pickup = base.transform.parent.GetComponent <PickupItem >();if ( pickup != null ){ pickup.OnTriggerEnter ( other );}}
}
