/*
 * Keeps a visual wheel matched to its WheelCollider each frame. The wheel is placed on the ground
 * under the collider, or hangs at full suspension drop when nothing is hit. It turns with the
 * collider's steer angle plus an accumulated spin. SlipPrefab is spawned at the contact point on
 * strong sideways slip.
 */
using UnityEngine;



    [System.Serializable]
	public class WheelAlignment_Script : MonoBehaviour {
		public WheelCollider CorrespondingCollider;
		public GameObject SlipPrefab;
		
		float RotationValue = 0.0f;
		
		public virtual void Update () {
			RaycastHit myRaycast = new RaycastHit();
			Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
			
			// The ray covers the full suspension travel plus the radius, and a hit puts the wheel
			// centre one radius above the ground.
			if(Physics.Raycast(ColliderCenterPoint, -CorrespondingCollider.transform.up, out myRaycast, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
				transform.position = myRaycast.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
			else
				transform.position = ColliderCenterPoint - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
			
			transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue,CorrespondingCollider.steerAngle,0);
			
			// Multiplying rpm by 6 (360/60) gives degrees per second, so 100 rpm adds 600 degrees
			// each second.
			RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
			
			WheelHit CorrespondingGroundHit = new WheelHit();
			
			CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
			
			//SLIP
			if(Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 2.0f && SlipPrefab)
				Instantiate(SlipPrefab,CorrespondingGroundHit.point,Quaternion.identity);
		}
	}
