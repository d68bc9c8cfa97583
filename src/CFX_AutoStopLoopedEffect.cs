using UnityEngine;

//Stops a looped particle system once the set duration has passed and disables its demo translation.
[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;

	float effectTimer;

	void Update()
	{
		// The countdown restarts on each enable and fires once. A duration of zero or less never
		// stops the effect.
		if ((effectTimer > 0f))
		{
			effectTimer = (effectTimer - Time.deltaTime);
			if ((effectTimer <= 0f))
			{
				GetComponent<ParticleSystem>().Stop(true);
				CFX_Demo_Translate component = gameObject.GetComponent<CFX_Demo_Translate>();
				if ((component != null))
				{
					component.enabled = false;
				}
			}
		}
	}

	void OnEnable()
	{
		effectTimer = effectDuration;
	}
}
