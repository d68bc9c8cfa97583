/*
 * A checkpoint component that watches for a gameplay condition when polled and marks itself
 * triggered once that condition holds and an optional delay has passed. EnableCheckPoint resets
 * its state and prepares data for some types: the start time, the HUD animation or the list of
 * watched vessels. It must run before polling for TimeTrigger and NAmongMVesselsDead.
 * ValidateCheckPoint is called repeatedly and latches isActive on the first passing check, then
 * sets isTriggered after waitTime. TriggerCheckPoint activates it from outside, which is the only
 * way a CodeControlled checkpoint activates.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckPoint : MonoBehaviour {

	public CheckPointType checkPointType = CheckPointType.CodeControlled;
	public MessageType messageType;
	public string checkPointStartMessage;
	public string checkPointMessageId;
	
	public Transform checkPointTarget;
	public Transform checkPointArea;
	public float waitTime;

	public float triggerDistance;
	public float triggerTime;
	public float triggerSpeed;

	public float conversationMessageWaitTime;
	public float fullScreenNotificaitonOffset;
	
	public bool isTargetIndicatorRed;
	public bool hasCheckPointTarget;
	public bool hasWaitTime;
	public bool hasCheckPointMessage;
	public Author messageAuthor;
	
	public Transform[] vesselDeathTransforms;
	public int nValue;
	/// <summary>
	/// Once true, ValidateCheckPoint returns at once, so a triggered checkpoint stays triggered
	/// until EnableCheckPoint clears it.
	/// </summary>
	public bool isTriggered;
	public bool isfailureCheckPoint;
	
	/// <summary>
	/// True once the condition has been met. After that, only the wait is checked.
	/// </summary>
	private bool isActive;
	/// <summary>
	/// Time of activation. The wait is measured from here.
	/// </summary>
	private float watchDeltaTime;
	private float timeTriggeredAt;
	
	private List<NavalVesselControl> navalVessels = null;
	
	
	public void ValidateCheckPoint()
	{
		if(isTriggered)
			return;
		// Checks run only until the first success, because activation is latched. Leaving the area
		// or changing speed afterwards does not undo it.
		if(!isActive)
		{
			switch(checkPointType)
			{
				case CheckPointType.CodeControlled:
					
				break;
				
				case CheckPointType.SpeedCrossTrigger:
					if(NavalVesselControl.currentNavalVessel != null && (NavalVesselControl.currentNavalVessel.speedInKnots > triggerSpeed))
					{
						isActive = true;
						watchDeltaTime = Time.time;
					}
				break;
				
				case CheckPointType.SpeedDropTrigger:			
					if(NavalVesselControl.currentNavalVessel != null && (NavalVesselControl.currentNavalVessel.speedInKnots < triggerSpeed))
					{
						isActive = true;
						watchDeltaTime = Time.time;
					}
				break;
				
				case CheckPointType.AreaEnter:
					if(NavalVesselControl.currentNavalVessel != null)
					{
						// Compares squared distances. For example, with triggerDistance 50 the
						// vessel must be within 2500 squared units of the area centre.
						if((NavalVesselControl.currentNavalVessel.thisTransform.position - checkPointArea.position).sqrMagnitude<triggerDistance*triggerDistance)
						{
							isActive = true;
							watchDeltaTime = Time.time;
						}
					}						
				break;
				
				case CheckPointType.AreaEnterQuietly:
				
					if(NavalVesselControl.currentNavalVessel != null)
					{
						if((NavalVesselControl.currentNavalVessel.thisTransform.position - checkPointArea.position).sqrMagnitude<triggerDistance*triggerDistance && (!GamePlayManager.manager.IsPlayerBeingTargeted()))
						{
							isActive = true;
							watchDeltaTime = Time.time;
						}
					}						
				break;
				
				case CheckPointType.AreaExit:
				
					if(NavalVesselControl.currentNavalVessel != null)
					{
						if((NavalVesselControl.currentNavalVessel.thisTransform.position - checkPointArea.position).sqrMagnitude>triggerDistance*triggerDistance)
						{
							isActive = true;
							watchDeltaTime = Time.time;
						}
					}
						
				break;
				
				case CheckPointType.TimeTrigger:

					// timeTriggeredAt is stamped by EnableCheckPoint. For example, if it is
					// enabled at 10 s with triggerTime 5, it activates on the first poll after 15
					// s.
					if(Time.time>(timeTriggeredAt+triggerTime))
					{
						isActive = true;
						watchDeltaTime = Time.time;		
					}
				
				break;
				
				case CheckPointType.NAmongMVesselsDead:
					
					// Stays null until EnableCheckPoint builds the list for this type, so the
					// check does nothing before that.
					if(navalVessels != null)
					{	
						int vesselCount = navalVessels.Count;
						int nDestroyed = 0;
						
						if(vesselCount>0)
						{
							for(int i=0; i<vesselCount; i++)
							{
								if(navalVessels[i].destroyed)
								{
									nDestroyed++;
								}
							}
							
							// For example, with three matched vessels and nValue 2, it activates
							// on the poll after the second one is destroyed.
							if(nDestroyed >= nValue)
							{
								isActive = true;
								watchDeltaTime = Time.time;
							}
						}
					}
				
				break;

			}	

		}

		if(isActive==true)
		{		
			// A zero wait triggers in the same call that activated the checkpoint. Otherwise the
			// time must strictly pass activation plus waitTime.
			if(waitTime == 0)
			{
				isTriggered = true;
			}
			else 
			{
				if(Time.time>watchDeltaTime + waitTime)
				{
					isTriggered = true;		
				}
			}	
		}
	
	}
	
	/// <summary>
	/// Ignored if already active. In single player, a failure checkpoint triggers immediately and
	/// skips the wait. Other cases stamp the time so that the next ValidateCheckPoint applies
	/// waitTime.
	/// </summary>
	public void TriggerCheckPoint()
	{
		if(!isActive)
		{
			isActive = true;
			if(GameManager.isMultiplayerGame) 
			{
				watchDeltaTime = Time.time;
			}	
			else if(isfailureCheckPoint)
			{
				isTriggered = true;
			}
			else
			{
				watchDeltaTime = Time.time;
			}
		}
	}

	/// <summary>
	/// Clears the target, message and wait when their has-flags are off, so values left in those
	/// fields have no effect.
	/// </summary>
	public void EnableCheckPoint(GamePlayManager gameManager)
	{
		isTriggered = false;
		isActive = false;
		if(hasCheckPointTarget == false)
		{	
			checkPointTarget = null;
		}
		if(hasCheckPointMessage == false)
		{	
			messageType = MessageType.None;
		}
		
		if(hasWaitTime == false)
		{
			waitTime = 0f;			
		}

		switch(checkPointType)
		{
			case CheckPointType.TimeTrigger:
				timeTriggeredAt = Time.time;
			break;

			case CheckPointType.HUDSlideInTriggered:
				GameManager.manager.AnimateHudIn(this);
			break;
			
			case CheckPointType.HUDSlideOutTriggered:
				GameManager.manager.AnimateHudOut(this);
			break;

			case CheckPointType.NAmongMVesselsDead:
				
				int playerVesselCount;
				int i;
				int enemyVesselCount;
				playerVesselCount = gameManager.playerVessels.Count;
				enemyVesselCount = gameManager.enemyVessels.Count;
				
				navalVessels = new List<NavalVesselControl>();
				
				// Each death transform adds the first vessel whose creationPoint matches it, from
				// the player list and then from the enemy list. A transform that matches in both
				// lists adds two vessels.
				for(i=0; i<vesselDeathTransforms.Length; i++)
				{
					for(int j=0; j<playerVesselCount; j++)
					{
						if(gameManager.playerVessels[j].creationPoint == vesselDeathTransforms[i])
						{
							navalVessels.Add(gameManager.playerVessels[j]);
							break;
						}
					}
				}

				for(i=0; i<vesselDeathTransforms.Length; i++)
				{
					for(int j=0; j<enemyVesselCount; j++)
					{
						if(gameManager.enemyVessels[j].creationPoint == vesselDeathTransforms[i])
						{
							navalVessels.Add(gameManager.enemyVessels[j]);
							break;
						}
					}
				}
			break;
		}
	}
}
