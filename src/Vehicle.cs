/*
 * Handles the player tractor's crash and its paint. When it collides with an obstacle-tagged
 * object, it stops the PlayerVehicle on the same object and swaps the looping sound for a crash
 * sound. It then spawns a crash effect near the contact and, one second later, pushes the defeat
 * state onto the GameManager's state stack. At start it applies the chassis texture chosen by the
 * GameManager color index.
 */
using UnityEngine;
using System.Collections;

public class Vehicle : MonoBehaviour {

	float speed; // in meters / second
	public GameObject cameraTarget;
	public Transform cameraTransform1, cameraTransform2, cameraTransform3;

	// Tractor materials and colors
	public Renderer chasisRenderer;
	public Texture materialSet_1, materialSet_2, materialSet_3;

	const float INSTANT_LOSE_SPEED_THRESHOLD = 150f;
	
	const float MAX_HEALTH = 3; 			// Maximum amount of health, where once 0 reached, game is over
	const float DAMAGE_PER_HIT = 1; 	// Amount of damage taken from each hit
	float currentHealth = MAX_HEALTH;

	PlayerVehicle playerVehicle;
	
	// Sounds
	public AudioClip crashSound;

	// Use this for initialization
	void Start () 
	{
		currentHealth = MAX_HEALTH;
		// PlayerVehicle must sit on this same GameObject, because the crash handler calls FullStop
		// on it.
		playerVehicle = GetComponent<PlayerVehicle>();
		UpdateChasisColor();
	}
	
	void UpdateChasisColor()
	{
		int currColor = Singleton<GameManager>.Instance.GetVehicleCurrentColor();
		// Needs at least three material slots; color indices 0 to 2 map to sets 1 to 3, and other
		// indices change nothing.
		Material topMat = chasisRenderer.materials[0];
		Material mainMat = chasisRenderer.materials[2];
		
		if(currColor == 0)
		{	
			topMat.mainTexture = materialSet_1;
			mainMat.mainTexture = materialSet_1;
		}
		else if(currColor == 1)
		{
			topMat.mainTexture = materialSet_2;
			mainMat.mainTexture = materialSet_2;
		}
		else if(currColor == 2)
		{
			topMat.mainTexture = materialSet_3;
			mainMat.mainTexture = materialSet_3;	
		}
		else if(currColor == 3)
		{
		}
	}

	// Collision detection refer to http://docs.unity3d.com/Documentation/ScriptReference/Collision.html
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == Constants.TAG_OBSTACLE)
		{
			// Player crash into obstacles
			playerVehicle.FullStop();
			SoundManager.Instance.StopLoopedSound();
			SoundManager.Instance.PlaySound(Constants.SFX_CRASH, this.gameObject);
			// The effect is placed 2.5 units below the first contact point and is left unparented,
			// so it stays where the crash happened.
			EffectManager.PlayUnparentedEffect(Singleton<GameManager>.Instance.prefabs.fxCrash, other.contacts[0].point + new Vector3(0f, -2.5f, 0f));
			StartCoroutine(CrashCoroutine());
		}
	}
	
	IEnumerator CrashCoroutine()
	{
		yield return new WaitForSeconds(1.0f);
		Singleton<GameManager>.Instance.stateManager.PushState
                (Singleton<GameManager>.Instance.gameStates.defeat);
		// The looped sound is stopped again after the defeat state is pushed, as well as at
		// impact.
		SoundManager.Instance.StopLoopedSound();
	}
}
