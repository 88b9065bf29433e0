using UnityEngine;


/// <summary>
/// Behaviour comes from Window: placed under UIROOT in Awake.
/// </summary>
public class WindowVehicleSelection : Window {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
