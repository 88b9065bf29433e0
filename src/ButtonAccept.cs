/*
 * Replaces its parent window with a level-selection window instantiated from the shared prefabs.
 */
using UnityEngine;

public class ButtonAccept : MonoBehaviour
{

	public GameObject parentWindow;

	void OnClick()
	{
		Instantiate(Singleton<GameManager>.Instance.prefabs.windowLevelSelection);
		Destroy(parentWindow);
	}
}
