/*
 * Plain holder that pairs a Vector3 position with an integer index.
 */
using UnityEngine;

public class IndexedPosition
{
	public Vector3 position;
	public int index;
}
