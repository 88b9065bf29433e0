/*
 * Each frame, aims this object at target, then pitches it slightly about its own x-axis.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
	public Transform target;
	
	void Start () {
	}
	
	void Update () {
		transform.LookAt (target);		
		// LookAt resets the rotation every frame, so this tilt never builds up: it is 2.4 ×
		// deltaTime degrees, about 0.04 at 60 fps.
		transform.Rotate (Vector3.right * Time.deltaTime * 2.4f);
	}
}
