/*
 * Fills two parking progress images while a Player-tagged collider stays inside this trigger, and
 * clears them when it leaves. When the images are full, it reports to the parent's
 * LevelsArchitecture through Parking_Done and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour
{

    public bool last;
    public GameObject ParkingBar;
    public Image InnerParking;
    public Image parking_p_image;
    /// <summary>
    /// Stops a last spot from calling Parking_Done(true) more than once.
    /// </summary>
    public bool once;

    public float speed = 0.01f;


    private void OnTriggerEnter(Collider other)
    {
        // The bar is shown only if this spot has not already been filled.
        if(other.gameObject.tag == "Player" && InnerParking.fillAmount < 1)
        {
            ParkingBar.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player" && InnerParking.fillAmount > 0)
        {
            InnerParking.fillAmount = 0;
            parking_p_image.fillAmount = 0;
            ParkingBar.SetActive(false);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if(InnerParking.fillAmount >= 1)
            {
                if(last)
                {
                    Debug.Log("Parking Script mein agaya");
                    if(!once)
                    {
                        once = true;
                        this.gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
                    }
                }
                else
                {
                    this.gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);
                }
                // The fills are reset here, so if the object is enabled again it starts empty.
                this.gameObject.SetActive(false);
                InnerParking.fillAmount = 0;
                parking_p_image.fillAmount = 0;
                ParkingBar.SetActive(false);
            }
            else
            {
                // This grows by speed on each stay callback, so the default 0.01 takes about 100
                // callbacks to reach 1.
                InnerParking.fillAmount += speed;
                parking_p_image.fillAmount += speed;
            }
        }
    }
}
