// Stand-in for Cartoon FX (not a rebuild): CFX_AutoDestructShuriken and CFX_Demo_Translate.
using System.Collections;
using UnityEngine;

// Destroys (or, with OnlyDeactivate, deactivates) its object once its particle systems have finished.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine(CheckIfAlive());
	}

	IEnumerator CheckIfAlive()
	{
		ParticleSystem system = GetComponent<ParticleSystem>();
		while (system != null)
		{
			yield return new WaitForSeconds(0.5f);
			if (system.IsAlive()) continue;
			if (OnlyDeactivate) gameObject.SetActive(false);
			else Destroy(gameObject);
			break;
		}
	}
}

// Demo mover: moves its object along a direction at a constant speed.
public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 axis = Vector3.forward;

	void Update()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
