/*
 * Draws a sphere of radius one in the editor at this object's position and at each child's
 * position.
 */
using UnityEngine;

public class DrawWaypointGizmos_Script : MonoBehaviour {

	public DrawWaypointGizmos_Script (){
	}

	void OnDrawGizmos (){

		foreach(Transform t in gameObject.GetComponentsInChildren(typeof(Transform))){
			
			Gizmos.DrawSphere(t.position,1.0f);
		}
	}
}
