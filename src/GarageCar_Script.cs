/*
 * Drives a car with front-wheel torque and automatic gear selection, and can be frozen through a
 * static switch. Each Update sets drag from speed, derives engine RPM from the front wheels and
 * the current gear ratio, and lets ShiftGears pick a gear. It then applies torque and only
 * afterwards sets speedFactor from freezeCar: 0 with locked axes when frozen, 2.5 otherwise.
 * Because of that order, each frame's torque uses the speedFactor set in the previous frame.
 */
using UnityEngine;
using System;
[Serializable]
    public class GarageCar_Script : MonoBehaviour {
		public WheelCollider FrontLeftWheel;
		public WheelCollider FrontRightWheel;
		public float[] GearRatio;
		
		public int CurrentGear;
		
		public float EngineTorque = 600.0f;
		public float MaxEngineRPM = 3000.0f;
		public float MinEngineRPM = 1000.0f;
		[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
		public static float  speedFactor;
		private float EngineRPM;
		
		float originalWidth = 1024f;
		float originalHeight = 768f;
		
		Vector3 scale;
		
		public GUISkin skin;
		
		[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
		public static bool freezeCar;
		
		public virtual void Start() {
			GetComponent<Rigidbody>().centerOfMass = new Vector3(-0.013f,0,0);
		}
		
		public virtual void Update () {
			// Drag grows with speed, so at 50 m/s it is 0.2.
			GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude/250.0f;
			
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
			
			ShiftGears();  
			
	  		// A higher ratio gives less torque: 600 at ratio 4 with factor 2.5 gives 375 per
	  		// wheel. GearRatio must be non-empty and CurrentGear within its range.
	  		FrontLeftWheel.motorTorque =  EngineTorque/GearRatio[CurrentGear] * speedFactor;
	      	FrontRightWheel.motorTorque = EngineTorque/GearRatio[CurrentGear] * speedFactor;
	      	
	      if(freezeCar) {
	      	speedFactor = 0;
	      	GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
	     	Debug.Log("freezze true ");
	      	
	      } else{
	      		speedFactor = 2.5f;
	      		 GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	      		 Debug.Log("freezze false ");
	      }
		}
	
		/// <summary>
		/// When over the limit, the shift takes the lowest-index gear that puts the front-left
		/// wheel below MaxEngineRPM. When under the limit, it takes the highest-index gear above
		/// MinEngineRPM. If no gear fits, the current gear stays. With ratios {4,2,1}, a wheel at
		/// 1000 rpm and gear 0, RPM is 4000, so gear 1 (2000) is chosen.
		/// </summary>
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
	}
