/*
 * A level button gated by PlayerInfo.currentUnlockedLevel. Start shows the lock sprite for levels
 * above that value. A click loads the level and closes the window only when levelIndex is at or
 * below it.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {

	public GameObject parentWindow;
	public int levelIndex;
	public GameObject lockedSprite;

	void Start()
	{
		if(PlayerInfo.currentUnlockedLevel < levelIndex){
			lockedSprite.SetActiveRecursively(true);
			
		}
		else{
			lockedSprite.SetActiveRecursively(false);
		}
	}
	
	void OnClick()
	{
		if(PlayerInfo.currentUnlockedLevel >= levelIndex){
			Singleton<GameManager>.Instance.LoadLevel(levelIndex);
			Destroy(parentWindow);
		}
	}
}
