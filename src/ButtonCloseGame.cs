using UnityEngine;

public class ButtonCloseGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}

	void OnClick()
	{
		// Application.Quit does nothing in the editor.
		Application.Quit();
	}
}
