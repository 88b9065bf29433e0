using UnityEngine;

public class VehicleSelectionScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Scene names must match Build Settings entries exactly for loading to succeed.
	/// </summary>
	public void NextBtnClicked() {
		Application.LoadLevel ("Level Selection Scene");
	}
	
	public void BackBtnClicked() {
		print ("MainMenu");
		Application.LoadLevel ("MainMenuScene");
	}
}
