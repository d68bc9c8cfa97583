/*
 * Reports colliders carrying a trigger proxy entering or leaving this volume to the proxy's owning
 * color effect, but only while that effect uses volumes and its collision mask includes this
 * object's layer.
 */
using UnityEngine;

[RequireComponent( typeof( BoxCollider ) )]
[AddComponentMenu( "Image Effects/Amplify Color Volume" )]
public class AmplifyColorVolume : AmplifyColorVolumeBase
{
	void OnTriggerEnter( Collider other )
	{
		AmplifyColorTriggerProxy proxy = other.GetComponent<AmplifyColorTriggerProxy>();
		// The layer becomes a bit, so an object on layer 8 passes only if bit 256 is set in the
		// mask.
		if ( proxy != null && proxy.OwnerEffect.UseVolumes && ( proxy.OwnerEffect.VolumeCollisionMask & ( 1 << gameObject.layer ) ) != 0 )
			proxy.OwnerEffect.EnterVolume( this );
	}

	void OnTriggerExit( Collider other )
	{
		AmplifyColorTriggerProxy proxy = other.GetComponent<AmplifyColorTriggerProxy>();
		if ( proxy != null && proxy.OwnerEffect.UseVolumes && ( proxy.OwnerEffect.VolumeCollisionMask & ( 1 << gameObject.layer ) ) != 0 )
			proxy.OwnerEffect.ExitVolume( this );
	}
}
