/*
 * Runs the garage screen, where the player browses up to three cars and starts a race.
 * carsButtonCounter is a 1-based index into grageCarsArray, saved under "SelectedPlayerCar". Next
 * and Previous act only after GarageTarget1Controller_Script sets isNotDisableFunction on a
 * collision. They activate the neighbouring car and re-arm the target trigger. Once
 * GarageTarget2Controller_Script1 raises setTriggerOFF on a collision, Update hides the car that
 * was shown before. Race saves the choice, shows an interstitial and loads "Scene", while Back
 * loads the main menu.
 */
using UnityEngine;


public class GarageController_Script : MonoBehaviour
{
	
	private float originalWidth = 1024;
	private float originalHeight = 768;	
	private Vector3 scale;
	public GUISkin skin;
	
	public GameObject adChar;
	
	/// <summary>
	/// //Variables
	/// </summary>
	int carsButtonCounter=1;
	
	/// <summary>
	/// Indexed with carsButtonCounter-1 or carsButtonCounter, and the counter stays in 1..3, so
	/// only elements 0 to 2 are touched.
	/// </summary>
	public GameObject[] grageCarsArray;
	/// <summary>
	/// Only element 0 is used. Its collider becomes a trigger while a new car drives in and turns
	/// solid again once setTriggerOFF is raised.
	/// </summary>
	public GameObject[] targetArray;
	
	/// <summary>
	/// Static, so it outlives this object. Start clears it and each switch clears it again, so one
	/// collision on the first target allows one switch.
	/// </summary>
	public static bool isNotDisableFunction=false;
	
	
	public StartUpSoundController_Script startUpSoundController;
	
	
	/// <summary>
	/// Direction of the last switch: true means the old car is at index carsButtonCounter-2, false
	/// means it is at index carsButtonCounter.
	/// </summary>
	bool isNext;
	

	public GUIStyle nextButtonStyle;
	public GUIStyle previousButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle raceButtonStyle;
	
	
	

	// Use this for initialization
	void Start () 
	{
	

		// Restores the last chosen car, so a saved 3 shows grageCarsArray[2]; without a saved
		// value car 1 is shown.
		if (PlayerPrefs.HasKey("SelectedPlayerCar"))
		{
			carsButtonCounter=PlayerPrefs.GetInt("SelectedPlayerCar");
			grageCarsArray[carsButtonCounter-1].SetActive(true);
		}
		
		else
		{
			carsButtonCounter=1;
			grageCarsArray[carsButtonCounter-1].SetActive(true); 
		}


		startUpSoundController =(StartUpSoundController_Script) FindObjectOfType (typeof(StartUpSoundController_Script));

		// Both flags are static and keep their values across scene loads, so they are reset here
		// to stop a stale collision from unlocking buttons or hiding a car.
		isNotDisableFunction = false;
		GarageTarget2Controller_Script1.setTriggerOFF = false;
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		
		// This runs every frame while the flag stays set, hiding the same old car and saving the
		// counter again each time.
		if(GarageTarget2Controller_Script1.setTriggerOFF)
		{
			targetArray[0].gameObject.collider.isTrigger =false;
			
			// Moving Next from 1 to 2 leaves the old car at index 0 (2-2). Moving Previous from 2
			// to 1 leaves it at index 1, the new counter.
			if(isNext)
			{
				
				grageCarsArray[carsButtonCounter-2].transform.localPosition 
					= new Vector3(-145.2511f,-86.95724f,-210.2898f);
				
				grageCarsArray[carsButtonCounter-2].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			}
			
			else
			{
				grageCarsArray[carsButtonCounter].transform.localPosition 
					= new Vector3(-145.2511f,-86.95724f,-210.2898f);
				
				grageCarsArray[carsButtonCounter].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			}
		}
		
	
	}

	void OnGUI()
	{	

		
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
		
		
		GUI.skin =skin;
		
		GUI.skin.button.fontSize=30;
		
		// Saves the current counter before loading the race scene. playButtonSound is reached by
		// name through SendMessage on the persistent sound controller.
		if(GUI.Button(new Rect (750,672,260,87),string.Empty,raceButtonStyle))
		{	
			PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar=false;
			HZInterstitialAd.show(string.Empty);
			Application.LoadLevel("Scene");
		}
		
		
		//Back Button
		if(GUI.Button(new Rect (10,679,230,80),string.Empty,backButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar=false;
			Application.LoadLevel("mainMenuScene");
		}

		Debug.Log("Counter :" + carsButtonCounter);
		
		// Next is drawn only below 3 and Previous only above 1, which keeps the counter within
		// 1..3.
		if(carsButtonCounter<3)
		if(GUI.Button(new Rect (930,320,80,160),string.Empty,nextButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			
			// A click still plays the sound while isNotDisableFunction is false, but nothing else
			// changes until the current car has hit the first target.
			if(carsButtonCounter<3 && isNotDisableFunction)
			switch(carsButtonCounter)
			{
			// Every case runs the same steps. It unfreezes the car, re-arms the trigger and shows
			// grageCarsArray[carsButtonCounter], which is the following car because the counter is
			// 1-based. Then it advances the counter.
			case 1:
				GarageCar_Script.freezeCar=false;
				GarageTarget2Controller_Script1.setTriggerOFF=false;
				targetArray[0].gameObject.collider.isTrigger =true;
				grageCarsArray[carsButtonCounter].SetActive(true);
				isNext=true;
				isNotDisableFunction=false;
				carsButtonCounter++;
				break;
				
			case 2:
				GarageCar_Script.freezeCar=false;
				GarageTarget2Controller_Script1.setTriggerOFF=false;
				targetArray[0].gameObject.collider.isTrigger =true;
				grageCarsArray[carsButtonCounter].SetActive(true);
				isNext=true;
				isNotDisableFunction=false;
				carsButtonCounter++;
				break;
				
			case 3:
				GarageCar_Script.freezeCar=false;
				GarageTarget2Controller_Script1.setTriggerOFF=false;
				targetArray[0].gameObject.collider.isTrigger =true;
				grageCarsArray[carsButtonCounter].SetActive(true);
				isNext=true;
				isNotDisableFunction=false;
				carsButtonCounter++;
				break;
			}
		}
		
		if(carsButtonCounter>1)
		if(GUI.Button(new Rect (30,320,80,160),string.Empty,previousButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			if(carsButtonCounter>1 && isNotDisableFunction)
			switch(carsButtonCounter)
			{
			// Mirror of Next: grageCarsArray[carsButtonCounter-2] is the preceding car, and the
			// counter then steps back.
			case 1:
				GarageCar_Script.freezeCar=false;
				GarageTarget2Controller_Script1.setTriggerOFF=false;
				
				targetArray[0].gameObject.collider.isTrigger =true;
				
				grageCarsArray[carsButtonCounter-2].SetActive(true);
				
				isNext=false;
				
				isNotDisableFunction=false;
				
				carsButtonCounter--;
				
				break;
				
				
			case 2:
				GarageCar_Script.freezeCar=false;
				
				GarageTarget2Controller_Script1.setTriggerOFF=false;
				
				targetArray[0].gameObject.collider.isTrigger =true;
				
				grageCarsArray[carsButtonCounter-2].SetActive(true);
				
				isNext=false;
				
				isNotDisableFunction=false;
				
				carsButtonCounter--;
				
				break;
				
			case 3:
				
				GarageCar_Script.freezeCar=false;
				
				GarageTarget2Controller_Script1.setTriggerOFF=false;
				
				targetArray[0].gameObject.collider.isTrigger =true;
				
				grageCarsArray[carsButtonCounter-2].SetActive(true);
				
				isNext=false;
				
				isNotDisableFunction=false;
				
				carsButtonCounter--;

				break;
			}
		}
		
		
		
		
		// Restores the matrix saved at the top, so the scaling does not leak into other OnGUI
		// calls.
		GUI.matrix =svMat;
	}
	
	
	
	
	
}
