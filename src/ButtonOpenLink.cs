/*
 * Opens the inspector-set link string through the platform's URL handler when clicked.
 */
using UnityEngine;

public class ButtonOpenLink : MonoBehaviour {

	public string link;

    void OnClick()
    {
        Application.OpenURL(link);
    }
}
