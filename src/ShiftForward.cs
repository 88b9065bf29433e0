/*
 * Selects forward by setting GameManager's currentGear to 0; ShiftReverse uses 1.
 */
using UnityEngine;

public class ShiftForward : MonoBehaviour {
	
	void OnClick()
	{
		Singleton<GameManager>.Instance.currentGear = 0;
	}
}
