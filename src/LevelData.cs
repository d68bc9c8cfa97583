/*
 * Holds a level's setup as parallel per-enemy arrays indexed like enemyFleetLocations, draws spawn
 * markers in the editor, and can fill the stance and wait-time arrays with defaults when
 * per-vessel values are switched off.
 */
using UnityEngine;

public class LevelData : MonoBehaviour {

	public LevelType levelType;
	public Transform[] playerFleetLocations;
	public Transform[] enemyFleetLocations;
	public VesselClass[] enemyFleetVesselClasses;
	public Allegiance[] enemyVesselAllegiances;
	public bool hasDifferentEnemyStances = true;
	public VesselStance[] enemyVesselStances;
	public bool[] enemyVesselStartingStates;
	public PatrolPath[] enemyVesselPatrolPaths;
	public float[] waitBeforePatrolTimes;
	public CheckPoint[] checkPoints;
	public CheckPoint failureCheckPoint;
	public Transform convoyEscortLocation;
	public float convoyHealth;
	public bool hasWaitTimes;

	void OnDrawGizmos () {
		for (int i = 0; i < playerFleetLocations.Length; i++) {
			Gizmos.color = Color.green;
			Gizmos.DrawSphere (playerFleetLocations[i].position, 10f);
			// The line runs from 75 units behind the spawn point to 25 ahead along its facing, so
			// the longer tail shows which way the ship points.
			Gizmos.DrawLine (playerFleetLocations[i].position - playerFleetLocations[i].rotation * Vector3.forward * 75f, playerFleetLocations[i].position + playerFleetLocations[i].rotation * Vector3.forward * 25f);
		}
		for (int i = 0; i < enemyFleetLocations.Length; i++) {
			Gizmos.color = Color.red;
			Gizmos.DrawSphere (enemyFleetLocations[i].position, 10f);
			Gizmos.DrawLine (enemyFleetLocations[i].position - enemyFleetLocations[i].rotation * Vector3.forward * 75f, enemyFleetLocations[i].position + enemyFleetLocations[i].rotation * Vector3.forward * 25f);
		}
	}

	/// <summary>
	/// Each rebuilt array takes the length of enemyFleetLocations and replaces any values set in
	/// the inspector, so call this before reading those arrays by enemy index.
	/// </summary>
	public void CorrectDataIfWrong () {
		if (!hasWaitTimes) {
			waitBeforePatrolTimes = new float[enemyFleetLocations.Length];
			for (int i = 0; i < enemyFleetLocations.Length; i++) {
				waitBeforePatrolTimes[i] = 0f;
			}
		}
		if (!hasDifferentEnemyStances) {
			enemyVesselStances = new VesselStance[enemyFleetLocations.Length];
			for (int i = 0; i < enemyFleetLocations.Length; i++) {
				// With stances not varied, every enemy gets Aggressive.
				enemyVesselStances[i] = VesselStance.Aggressive;
			}
		}
	}
}
