/*
 * Drives a rigidbody car each frame from input held by the GameManager singleton. While the
 * accelerating flag is set, a forward force is pushed along the car's own facing. Above a small
 * speed, the accumulated wheel rotation turns the car about the up axis. PressBrake halts all
 * linear motion at once.
 */
using UnityEngine;

public class PhyshicsMovement : MonoBehaviour {

	Rigidbody myRigidBody;
	public float speed = 50000;
	public float steeringSpeed = 0.00001f;
	const float MAX_STEER_ANG = 200f;

	const float STEER_ADJUSTMENT_FACTOR = 0.05f;
	const float DEFAULT_BRAKE_TORQUE = 10f;


	// Use this for initialization
	void Start () {
		myRigidBody = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(Singleton<GameManager>.Instance.accelerating)
		{
			myRigidBody.AddForce(transform.TransformDirection(speed * Vector3.forward));
		}
		else
		{
		}

		// Rotate the car left or right controlled by steeringWheel
		if(GetComponent<Rigidbody>().velocity.magnitude > 1f)
		{
			float sign = Mathf.Sign(Singleton<GameManager>.Instance.acumWheelRotation);
			float currAngle = Mathf.Abs(Singleton<GameManager>.Instance.acumWheelRotation);
			// The wheel angle is capped at 200 and the turn grows with speed. For example, a wheel
			// value of -300 at speed 10 gives +200 × 0.00001 × 10 = 0.02.
			float finalAngle = -1 * sign * Mathf.Clamp(currAngle, 0f, MAX_STEER_ANG) * steeringSpeed * GetComponent<Rigidbody>().velocity.magnitude;
			transform.RotateAround(Vector3.up, finalAngle);
		}
	}
	
	public void PressBrake()
	{		
		myRigidBody.velocity = Vector3.zero;
	}		
}
