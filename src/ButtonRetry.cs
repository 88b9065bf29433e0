/*
 * Restarts by loading the level at GameManager's current level index again.
 */
using UnityEngine;

public class ButtonRetry : MonoBehaviour {

	void OnClick()
	{
		Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.currentLevelIndex);
	}
}
