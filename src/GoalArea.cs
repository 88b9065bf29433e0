/*
 * When an object tagged Constants.TAG_VEHICLE enters this trigger, freezes its rigidbody and
 * advances the level through GameManager. One second later it switches from the RCC main camera to
 * the water camera.
 */
using System.Collections;
using UnityEngine;

public class GoalArea : MonoBehaviour
{
    public GameObject water_camera;
    public GameObject MainRcc_camera;

    void Start()
    {
        // The inspector value is replaced only when an object named RCCMainCamera exists at start.
        if (GameObject.Find("RCCMainCamera"))
        {
            MainRcc_camera = GameObject.Find("RCCMainCamera");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constants.TAG_VEHICLE)
        {
            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            GameManager.Instance.IncrementLevel();
            StartCoroutine("delay");
            return;
        }
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1);
        MainRcc_camera.SetActive(false);
        water_camera.SetActive(true);
    }
}
