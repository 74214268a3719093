/*
 * Any collision here raises a static flag that GarageController_Script's Update reads to hide the
 * previously shown car.
 */
using UnityEngine;

public class GarageTarget2Controller_Script1 : MonoBehaviour {
	
	
	public static bool setTriggerOFF=false;
	
	void OnCollisionEnter(Collision other)
	{
		setTriggerOFF=true;
	}
}
