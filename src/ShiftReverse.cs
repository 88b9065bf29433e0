/*
 * Selects reverse by setting currentGear to 1, the counterpart of ShiftForward's 0.
 */
using UnityEngine;

public class ShiftReverse : MonoBehaviour {
	
	void OnClick()
	{
		Singleton<GameManager>.Instance.currentGear = 1;
	}
}
