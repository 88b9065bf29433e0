/*
 * Each click toggles a latch that, while on, sets the shared accelerating flag again every frame.
 */
using UnityEngine;

public class AutoAccelerate : MonoBehaviour {
	
	private bool isActive;
	
	void OnClick()
	{
		isActive = !isActive;
	}
	
	void Update()
	{
		if(isActive)
		{
			Singleton<GameManager>.Instance.accelerating = true;
		}
	}
}
