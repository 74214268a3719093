/*
 * Drives the player's car once Timer_Script.startRace is set. Start shifts the centre of mass,
 * finds the sound controller, asks it to switch to gameplay music, and looks up the object that
 * follows the car for sound. Each Update sets speed-based drag, computes engine RPM, and shifts
 * gears with the same search as the garage car. It then applies torque scaled by
 * Carcontroller_script.speedFactor, steers, updates the speedometer and moves the sound object
 * onto the car. OnGUI draws a top banner and a hold-to-brake button on the scaled 1024x768 layout.
 */
using UnityEngine;
using System;

    [Serializable]
	public class PlayerCar_Script : MonoBehaviour {
		
		
		public GUIStyle speedTextStyle;
	//------------------------------------------
		public WheelCollider FrontLeftWheel;
		public WheelCollider FrontRightWheel;
		public float[] GearRatio;
		
		private int CurrentGear;
		
		public float EngineTorque = 600.0f;
		public float MaxEngineRPM = 3000.0f;
		public float MinEngineRPM = 1000.0f;
		private float EngineRPM;
		
		//---------------------------------
		
		GameObject[] checkPointsArray;
		
		float originalWidth = 1024f;
	    float originalHeight = 768f;
	 

    	Vector3 scale;
    	
    	public GUISkin skin;
    	
   		int speedFactor;
   		int speedoMeter;
   		
   		[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
		public static int packageBarWidth = 500;
	
		public GameObject carFollowSoundGO;
		
		public Texture bgLayertopTexture;
		
		public GUIStyle brakeButtonStyle;

		
		public StartUpSoundController_Script startUpSoundController;
		

		public virtual void Start () {
			GetComponent<Rigidbody>().centerOfMass = new Vector3(0.75f,0,0);
			
			startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));

		    //SEND MESSAGE
		
		    startUpSoundController.SendMessage("setGamePlayBGMusic");
		    
		    // Whatever the Inspector assigned is replaced by the object named "StartUpController",
		    // and Update moves that object every frame, so it must exist in the scene.
		    carFollowSoundGO = GameObject.Find("StartUpController"); 
		    
		}

		
		public virtual void Update () {
			// Until the race starts, nothing is driven, steered or measured, and the drag is left
			// unchanged.
			if(Timer_Script.startRace) {
			GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude/250.0f;
		
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
		
			ShiftGears();
		
	  		// Carcontroller_script's buttons set speedFactor to 1, 0 or -1, so at torque 600 and
	  		// ratio 3 each wheel gets 200, 0 or -200.
	  		FrontLeftWheel.motorTorque =  EngineTorque/GearRatio[CurrentGear] * Carcontroller_script.speedFactor;
	      	FrontRightWheel.motorTorque = EngineTorque/GearRatio[CurrentGear] * Carcontroller_script.speedFactor;
	      
	      
		
	      	// On mobile the car steers by tilt, elsewhere by the Horizontal axis. Each input is
	      	// multiplied by 15, so an input of 0.5 gives 7.5 degrees.
	      	if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
		 		 FrontLeftWheel.steerAngle = 15 * Input.acceleration.x;
		 		 FrontRightWheel.steerAngle =  15 * Input.acceleration.x;
	      	} else {
	      	 	FrontLeftWheel.steerAngle = 15 * Input.GetAxis("Horizontal");
		         FrontRightWheel.steerAngle =  15 * Input.GetAxis("Horizontal");
	      	}
		
	     
		       // The speed is multiplied by 1.2 and truncated, so 25 m/s reads 30.
		       speedoMeter = (int)(GetComponent<Rigidbody>().velocity.magnitude * 1.2f);
			   carFollowSoundGO.transform.position = transform.position;
			}  
		}
		
		public virtual void ShiftGears() {
			if(EngineRPM >= MaxEngineRPM) {
				var AppropriateGear = CurrentGear;
				
				for(var i = 0; i < GearRatio.Length; i++) {
					if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM) {
						AppropriateGear = i;
						break;
					}
				}
				
				CurrentGear = AppropriateGear;
			}
			
			if(EngineRPM <= MinEngineRPM) {
				var AppropriateGear = CurrentGear;
				
				for (var i = GearRatio.Length-1; i >= 0; i--) {
					if(FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM ) {
						AppropriateGear = i;
						break;
					}
				}
				
				CurrentGear = AppropriateGear;
			}
		}
		
		


		public virtual void OnGUI() {
      scale.x = Screen.width / originalWidth; // calculate hor scale
      scale.y = Screen.height / originalHeight; // calculate vert scale
      scale.z = 1;
      
      // store the original matrix
      var svMat = GUI.matrix; // save current matrix

      // substitute matrix - only scale is altered from standard
      GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
  GUI.skin = skin;
        GUI.skin.button.fontSize = 30;

        GUI.skin.label.fontSize = 40;
      	GUI.DrawTexture (new Rect (0,76,1024,171), bgLayertopTexture);

      
   	    //BRAKE ON SCENE1
   	     if(GUI.RepeatButton( new Rect (750,640,72,87),string.Empty, brakeButtonStyle))
   	     {
   	     if(Timer_Script.startRace)
   	     	GetComponent<Rigidbody>().drag = 3.5f;
   	     } 
  
      GUI.matrix = svMat; // restore
	}
	}
