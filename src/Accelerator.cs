/*
 * Drives the shared GameManager accelerating flag from a held button. While the button is held,
 * the flag is set and the sound object is played. After release, the sound stops and the flag is
 * cleared only once the release has lasted long enough.
 */
using UnityEngine;

public class Accelerator : MonoBehaviour {

	private const float ACCEL_WAIT_TIME = 0.5f;
	
	private float accelerationTimer;
	private bool buttonBeingPressed;
    public GameObject sound;

	// Use this for initialization
	void Start () {
		sound.SetActive(false);
	}
	
	void OnPress(bool isPressed)
	{
		buttonBeingPressed = isPressed;
	}

	// Update is called once per frame
	void Update () {
		
		if(buttonBeingPressed)
		{
  		    sound.SetActive(true);
			Singleton<GameManager>.Instance.accelerating = true;
			// Resetting the timer on every held frame makes the countdown start fresh from each
			// release.
			accelerationTimer = 0.0f;
		}
		else
		{
			sound.SetActive(false);
			accelerationTimer += Time.deltaTime;
			
			// The flag is cleared only after more than 0.5 s of continuous release. For example,
			// if the button is pressed again 0.3 s after release, accelerating stays true
			// throughout.
			if(accelerationTimer > ACCEL_WAIT_TIME)
			{
				if(Singleton<GameManager>.Instance.accelerating)
				{
					Singleton<GameManager>.Instance.accelerating = false;
				}
			}
		}
	}
}
