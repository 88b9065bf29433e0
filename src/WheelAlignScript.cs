/*
 * Each frame, aligns a visual wheel with its WheelCollider's orientation, steer angle and
 * accumulated spin. It also spawns the slip prefab where sideways slip exceeds 1.5.
 */
using UnityEngine;

public class WheelAlignScript : MonoBehaviour {
		
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	public float RotationValue;	
		
	void Update () {
		transform.rotation = CorrespondingCollider.transform.rotation*Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle,0);
		// Multiplying rpm by 6 converts revolutions per minute to degrees per second (360/60). For
		// example, 100 rpm over a 0.02 s frame adds 12 degrees.
		RotationValue += CorrespondingCollider.rpm * 1 * 6 * Time.deltaTime;
		
		WheelHit CorrespondingGroundHit = new WheelHit();
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
		
		if(Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 1.5f && SlipPrefab)
		{
			Instantiate(SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
		}
	}
}
