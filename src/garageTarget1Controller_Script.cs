/*
 * Any collision here freezes the garage car and unlocks the garage's Next and Previous buttons.
 */
using UnityEngine;

public class GarageTarget1Controller_Script : MonoBehaviour 
{
	void OnCollisionEnter(Collision other)
	{
		
		GarageCar_Script.freezeCar=true;
		GarageController_Script.isNotDisableFunction=true;
		
	}
}
