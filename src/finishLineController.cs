/*
 * Counts laps: when a collider enters this trigger, the static lap counter on Carcontroller_script
 * that matches its tag (player car, first enemy or second enemy) goes up by one.
 */
using UnityEngine;

public class finishLineController : MonoBehaviour {
	
	public StartUpSoundController_Script startUpSoundController;
	

	// Use this for initialization
	void Start () 
	{

		startUpSoundController =(StartUpSoundController_Script) FindObjectOfType (typeof(StartUpSoundController_Script));
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.CompareTag("playerCar"))
			Carcontroller_script.player_lapCount++;
		
		
		if(other.gameObject.CompareTag("enemyCar1"))
			Carcontroller_script.enemy1_lapCount++;
		
		
		if(other.gameObject.CompareTag("enemyCar2"))
			Carcontroller_script.enemy2_lapCount++;
		
	}
}
