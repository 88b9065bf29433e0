/*
 * Ends a run for the vehicle it is attached to: a LevelComp trigger freezes the truck and switches
 * to the water camera, while obstacle hits fill a bar that fails the level once full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelCompleteScript : MonoBehaviour
{
	public GameObject fireTruck;
	public GameObject LevelCompletePanal;
	public GameObject cameraRotation;
    public GameObject water;
    public GameObject fire;
    public GameObject Gameplayscript;
    public GameObject WaterCamera;
    public GameObject RccMaincamera;
    public GameObject Gp_buttons;
    public GameObject WaterFireBars;
    public Image frontimage;

    void Start ()
	{
		 
		Time.timeScale = 1;
        // Prefers the scene's RCCMainCamera over the inspector value when one exists.
        if(GameObject.Find("RCCMainCamera")){
            RccMaincamera = GameObject.Find("RCCMainCamera");
        }
         
	}

	void Update ()
	{

		
	}
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "LevelComp") {
			fireTruck.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("delay");
		}
		
	}
	IEnumerator delay ()
	{

        RccMaincamera.SetActive(false);
        WaterCamera.SetActive(true);
        Gp_buttons.SetActive(false);
        WaterFireBars.SetActive(true);
		// The two waits add up to six seconds of scaled time, and nothing runs after them.
		yield return new WaitForSeconds (5f);
        yield return new WaitForSeconds(1f);


	}
    void OnCollisionEnter(Collision other)
    {

        if (other.transform.tag == Constants.TAG_OBSTACLE)
        {
            // Each hit adds 0.1, so about ten hits fill the bar, and the next hit fails the level.
            if (frontimage.fillAmount < 1)
            {

                frontimage.fillAmount += 0.1f;
            }
            else
            {

                Gameplayscript.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
            }
        }
    }
}
