/*
 * Main menu window holding a mainMenuObject reference; its own Start and Update do nothing.
 */
using UnityEngine;

public class WindowMainMenu : Window {

	public GameObject mainMenuObject;
		
	void Start () {
		
	}

	void Update () {
        
    }
}
