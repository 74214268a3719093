/*
 * Pushes this rigidbody across the X-Z plane from the input axes and keeps its start position in a
 * static field.
 */
using UnityEngine;

public class player : MonoBehaviour {

	public static int currentLap;
	public static int currentCheckpoint;

	public Transform[] checkPointsArray;

	/// <summary>
	/// Scales each axis value, so full input gives a force of 8.
	/// </summary>
	private int moveMultiplier = 8;
	public static Vector3 startPos;

	
	void Start () {
		startPos = transform.position;
	}
	
	void FixedUpdate () {	
		GetComponent<Rigidbody>().AddForce(Input.GetAxis("Horizontal") * moveMultiplier, 0, 
		                                Input.GetAxis("Vertical") * moveMultiplier);
	}
}
