/*
 * Destroys the assigned parent window when clicked, whatever that window's name is.
 */
using UnityEngine;

public class ButtonCloseWindow : MonoBehaviour {

	public GameObject parentWindow;

	void OnClick()
	{
        if (parentWindow.name.Contains("PopupRateMe"))
        {
        }
        
		Destroy(parentWindow);
	}
}
