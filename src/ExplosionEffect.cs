using UnityEngine;

public partial class ExplosionEffect : MonoBehaviour {

	private float effectPlayTime;
	private float preExplosionDelay;
	private float postExplosionDelay;
	private bool effectNotPlaying=true;
	private bool preExplosionNotPlaying=false;
	private bool postExplosionNotPlaying=false;

	private bool isAboveWater;
	private bool isShip;

	private Transform explosionEffectInstance;
	private ParticleSystem explosionEffect;

	private Transform postExplosionSurfaceEffectInstance;
	private ParticleSystem postExplosionSurfaceEffect;

	private NavalVesselControl shipControl;

	private Vector3 explosionPoint;



	//same as below but with ship and water waves
	public void SetupExplosion(NavalVesselControl shipControl,Vector3 explosionPoint,bool isAboveWater,bool isShip,float preExplosionDelay,float postExplosionDelay)
	{
		this.enabled=false;
		effectNotPlaying=true;
		this.shipControl=shipControl;
		this.explosionPoint=explosionPoint;
		this.isAboveWater=isAboveWater;
		this.isShip=isShip;
		this.preExplosionDelay=preExplosionDelay;
		this.postExplosionDelay=postExplosionDelay;

	}
	
	//use with explosion prefabs if effect is attached to ship
	public void TriggerExplosion(NavalVesselControl shipControl,Vector3 explosionPoint,bool isAboveWater,bool isShip,float preExplosionDelay,float postExplosionDelay)
	{
		this.enabled=true;
		effectNotPlaying=true;
		this.shipControl=shipControl;
		this.explosionPoint=explosionPoint;
		this.isAboveWater=isAboveWater;
		this.isShip=isShip;
		this.preExplosionDelay=preExplosionDelay;
		this.postExplosionDelay=postExplosionDelay;

	}
	
	//use with explosion prefabs if effect is attached to ship
	public void TriggerExplosionExplicit(NavalVesselControl shipControl,Vector3 explosionPoint,bool isAboveWater,bool isShip,float preExplosionDelay,float postExplosionDelay)
	{
		this.enabled=true;
		effectNotPlaying=true;
		this.shipControl=shipControl;
		this.explosionPoint=explosionPoint;
		this.isAboveWater=isAboveWater;
		this.isShip=isShip;
		this.preExplosionDelay=preExplosionDelay;
		this.postExplosionDelay=postExplosionDelay;
	}

	public void RestartExplosion(NavalVesselControl shipControl,Vector3 explosionPoint,bool isAboveWater,bool isShip,float preExplosionDelay,float postExplosionDelay)
	{
		this.enabled=true;
		effectNotPlaying=true;
		this.shipControl=shipControl;
		this.explosionPoint=explosionPoint;
		this.isAboveWater=isAboveWater;
		this.isShip=isShip;
		this.preExplosionDelay=preExplosionDelay;
		this.postExplosionDelay=postExplosionDelay;
	}

	/// <summary>
	/// Three phases run across fixed steps: spawn, then place and play after preExplosionDelay,
	/// then despawn after postExplosionDelay. Only one phase runs per step.
	/// </summary>
	void FixedUpdate () {
		if(effectNotPlaying)//setup the effect to play on the end of this cycle
		{
			effectNotPlaying=false;
			
			preExplosionNotPlaying=true;
			
			// Both delays count from this moment. For example, pre 0.5 and post 3 play the effect
			// about 0.5s after spawning and despawn it about 3s after spawning. A post delay at or
			// below the pre delay despawns on the next step after playing.
			effectPlayTime=Time.time;
			//play any effects we need
			if(isShip)//we are working with an actual ship so spawn from prefab
			{
				
				if(isAboveWater)//ship is above water so spawn initial effect on ship then later on surface
				{
					explosionEffectInstance=PathologicalGames.PoolManager.Pools["IslandPool"].Spawn(shipControl.aboveWaterExplosionPrefab);
					explosionEffect=explosionEffectInstance.GetComponent<ParticleSystem>();
					//setup surface explosion
					postExplosionSurfaceEffectInstance=PathologicalGames.PoolManager.Pools["Icons"].Spawn(shipControl.PostExplosionSurfacePrefab);
					postExplosionSurfaceEffect=postExplosionSurfaceEffectInstance.GetComponent<ParticleSystem>();
				}
				else //ship is underwater so spawn effect on surface
				{
					explosionEffectInstance=PathologicalGames.PoolManager.Pools["ComponentPool0"].Spawn(shipControl.underWaterExplosionOnSurfacePrefab);
					explosionEffect=explosionEffectInstance.GetComponent<ParticleSystem>();
				}
			}
			else //we're working with player setup so spawn directly from world transform
			{
				// shipControl is read on every path, including this one, so it must not be null.
				explosionEffectInstance=PathologicalGames.PoolManager.Pools["Missions"].Spawn(shipControl.underWaterExplosionPrefab);
				explosionEffect=explosionEffectInstance.GetComponent<ParticleSystem>();
			}
		}
		else if(Time.time-effectPlayTime>preExplosionDelay&&preExplosionNotPlaying)//do post explosion effect
		{
			preExplosionNotPlaying=false;
			postExplosionNotPlaying=true;
			if(isShip)//ship setup
			{
				if(isAboveWater)//ship above water so play main effect and also surface explosion
				{
					explosionEffectInstance.position=shipControl.thisTransform.TransformPoint(explosionPoint);
					explosionEffectInstance.rotation=Quaternion.Euler(Random.Range(270,540),Random.Range(0,360),Random.Range(1200,1500));
					postExplosionSurfaceEffectInstance.position=HUDMinimap.FindPositionOnPlane(shipControl.thisTransform.TransformPoint(explosionPoint),(G.waterLevel * G.worldUp),true)+(G.waterLevel * G.worldUp)*4;
					postExplosionSurfaceEffectInstance.rotation=Quaternion.identity;
					postExplosionSurfaceEffect.Play();
				}
				else //below water ships have the effect placed on the surface
				{
					explosionEffectInstance.position=HUDMinimap.FindPositionOnPlane(shipControl.thisTransform.TransformPoint(explosionPoint),(G.waterLevel * G.worldUp),true)+(G.waterLevel * G.worldUp)*5;
					explosionEffectInstance.rotation=Quaternion.Euler(270,270,270);
				}
			}
			else //player ship
			{
				explosionEffectInstance.position=shipControl.thisTransform.TransformPoint(explosionPoint);
				explosionEffectInstance.rotation=Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
			}

			// effectNotPlaying is always false here, so child particle systems are not played.
			explosionEffect.Play(effectNotPlaying);
			AudioSource sound=explosionEffectInstance.GetComponent<AudioSource>();
			if(sound!=null)
			{
				sound.clip=CameraControl.control.GetAppropriateExplosionAudioClip();
				// Random volume and pitch keep repeated explosions from sounding identical.
				sound.volume=Random.Range(.80f,.90f);
				sound.pitch=Random.Range(.9f,1.1f);
				sound.Play();
			}

		}
		else if(Time.time-effectPlayTime>postExplosionDelay&&postExplosionNotPlaying)//cleanup
		{
			postExplosionNotPlaying=false;
			// Despawn into the same pool used for spawning. isShip and isAboveWater must not
			// change between spawning and cleanup, or the wrong pool or an unset surface instance
			// is used.
			if(isShip)
			{
				if(isAboveWater)
				{
					PathologicalGames.PoolManager.Pools["IslandPool"].Despawn(explosionEffectInstance);
					PathologicalGames.PoolManager.Pools["Icons"].Despawn(postExplosionSurfaceEffectInstance);
				}
				else
					PathologicalGames.PoolManager.Pools["ComponentPool0"].Despawn(explosionEffectInstance);
			}
			else
			{
				PathologicalGames.PoolManager.Pools["Missions"].Despawn(explosionEffectInstance);
			}
			// Stops FixedUpdate until the next trigger enables the component again.
			this.enabled=false;
		}
	}
}
