/*
 * Draws a radius-1 gizmo sphere at this object's position and at each child transform's position.
 */
using UnityEngine;

public class WayPoints : MonoBehaviour {

	void OnDrawGizmos()
	{
		Component [] checkPoints = gameObject.GetComponentsInChildren(typeof(Transform));
		
		foreach(Transform checkP in checkPoints)
		{
			Gizmos.DrawSphere(checkP.position,1);
		}
	}
	
}
