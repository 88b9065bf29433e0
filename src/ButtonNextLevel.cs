/*
 * Calls LoadLevel with currentLevelIndex while that index is below Constants.LEVEL_COUNT; at or
 * above it, returns to the menu instead.
 */
using UnityEngine;

public class ButtonNextLevel: MonoBehaviour {

    void OnClick()
	{
		if(Singleton<GameManager>.Instance.currentLevelIndex < Constants.LEVEL_COUNT){
			Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.currentLevelIndex);
		}
		else{
			Singleton<GameManager>.Instance.BackToMenu();
		}
	}
}
