/*
 * Stops any looped sound, then asks GameManager to return to the menu.
 */
using UnityEngine;

public class ButtonBackToMenu : MonoBehaviour {
	
	void OnClick()
	{
		SoundManager.Instance.StopLoopedSound();
		Singleton<GameManager>.Instance.BackToMenu();
	}
}
