/*
 * Steers a patrolling agent: callers pass their position to GetTargetPosition, which advances the
 * shared currentPatrolIndex once the current point is within patrolPointTriggerDist and returns
 * the point to head for. The gizmos draw each point and the segments joining them.
 */
using UnityEngine;

public class PatrolPath : MonoBehaviour
{
	public Transform[] patrolPoints;
	public PatrolType patrolType;
	public int currentPatrolIndex;
	
	public float patrolPointTriggerDist = 25f;
	
	private int direction = 1;
	
	public Vector3 GetTargetPosition( Vector3 curPos )
	{
		// Comparing squared distances avoids a square root; with the default 25, a point counts as
		// reached below 625.
		float SqrDistToCurrentPatrolPoint = Vector3.SqrMagnitude(curPos - patrolPoints[currentPatrolIndex].position);
		
		if (SqrDistToCurrentPatrolPoint < (patrolPointTriggerDist * patrolPointTriggerDist))
		{
			if ( patrolType == PatrolType.LinearThenReverse )
			{
				currentPatrolIndex += direction;
				
				if( currentPatrolIndex >= patrolPoints.Length )
				{
					// Stepping back keeps the index on the last point, so the agent stays there.
					currentPatrolIndex -= direction;
					return patrolPoints[currentPatrolIndex].position;
				}
			}
			else if ( patrolType == PatrolType.Looping )
			{
				currentPatrolIndex += direction;
				
				if( currentPatrolIndex >= patrolPoints.Length )
				{
					currentPatrolIndex = 0;
				}
			}
			else if ( patrolType == PatrolType.PingPong )
			{
				currentPatrolIndex += direction;
				
				// With three points, index 2 steps to 3, direction flips to -1 and the index
				// returns to 2; the next arrival moves it to 1.
				if( currentPatrolIndex >= patrolPoints.Length || currentPatrolIndex < 0)
				{
					direction *= -1;
					currentPatrolIndex += direction;
				}
			}
		}
	
		return patrolPoints[currentPatrolIndex].position;
	}
	
	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		// The first point is drawn larger when the object is selected.
		Gizmos.DrawSphere( patrolPoints[0].position, 35 );
	}

	void OnDrawGizmos()
	{
		for( int i = 0; i < patrolPoints.Length; i++ )
		{
			Gizmos.color = Color.yellow;
			Gizmos.DrawSphere( patrolPoints[i].position, 25 );
			
			if( i + 1 < patrolPoints.Length )
			{
				Gizmos.DrawLine( patrolPoints[i].position, patrolPoints[i + 1].position );
			}
		}
	}

}
