/*
 * Passes 2D trigger entry and exit on to the effect that owns a trigger proxy, but only when that
 * effect uses volumes and its collision mask includes this object's layer.
 */
using UnityEngine;
 
[AddComponentMenu("Image Effects/Amplify Color Volume 2D")]
[RequireComponent( typeof( BoxCollider2D ) )]
public class AmplifyColorVolume2D : AmplifyColorVolumeBase {
	/// <summary>
	/// The mask test shifts 1 by the layer index; for layer 8 it checks bit 256 of
	/// VolumeCollisionMask.
	/// </summary>
	private void OnTriggerExit2D( Collider2D other ) { AmplifyColorTriggerProxy2D proxy = other.GetComponent<AmplifyColorTriggerProxy2D> (); if ( proxy != null && proxy.OwnerEffect.UseVolumes && ( ( proxy.OwnerEffect.VolumeCollisionMask & ( 1 << this.gameObject.layer ) ) != 0 ) ) { proxy.OwnerEffect.ExitVolume (this); } }
	/// <summary>
	/// Uses the same checks as exit, so enter and exit are forwarded under the same conditions.
	/// </summary>
	private void OnTriggerEnter2D( Collider2D other ) { AmplifyColorTriggerProxy2D proxy = other.GetComponent<AmplifyColorTriggerProxy2D> (); if ( proxy != null && proxy.OwnerEffect.UseVolumes && ( ( proxy.OwnerEffect.VolumeCollisionMask & ( 1 << this.gameObject.layer ) ) != 0 ) ) { proxy.OwnerEffect.EnterVolume (this); } }
}
