/*
 * Forwards brake button presses to the tagged PlayerVehicle. A press also cancels the shared
 * accelerating flag; a release only releases the brake.
 */
using UnityEngine;

public class Brake : MonoBehaviour {
	
	private PlayerVehicle vehicle;
	
	// Use this for initialization
	void Start () {
		vehicle = GameObject.FindGameObjectWithTag(Constants.TAG_VEHICLE).GetComponent<PlayerVehicle>();
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed){
			Singleton<GameManager>.Instance.accelerating = false;
			vehicle.PressBrake();
		}
		else{
			vehicle.ReleaseBrake();
		}
	}
}
