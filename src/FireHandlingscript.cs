/*
 * Pits two UI fill bars against each other. While a Water-tagged collider stays in this trigger,
 * the fire image fills, and the first Water entry starts a loop that drains the water image on a
 * timer. A full fire image hides the first child and, after a second, calls the completion dialog
 * on Gameplay_Script_Handler. An empty water image calls its failure dialog instead. lvlcomp and
 * lvlfail are shared, so only the first outcome reaches a dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FireHandlingscript : MonoBehaviour
{
    public bool IsWaterButtonPresed;
    public GameObject FireFrontImage;
    public GameObject waterfrontimage;
    public GameObject Gameplay_script;
    public bool lvlcomp;
    public bool lvlfail;
    public GameObject WaterCamera;
    bool once = false;
    bool Callonetime;
   
       

    public GameObject[] Fire_Object;



    // Update is called once per frame
    void Update()
    {
        if (IsWaterButtonPresed)
        {
            print("butoon us wirkuin");
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.gameObject.tag == "Water")
        {
            if (!Callonetime)
            {
                // Set before starting the loop so that later Water entries do not start more drain
                // loops running in parallel.
                Callonetime = true;
                StartCoroutine(Reduce_water());
            }
       } 
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.transform.gameObject.tag == "Water")
        {
            print("triggerstay");
            if (FireFrontImage.GetComponent<Image>().fillAmount < 1)
            {
                // At 0.002 per physics step of contact, filling from 0 to 1 takes 500 steps, and
                // the 0.4 mark is reached after 200.
                FireFrontImage.GetComponent<Image>().fillAmount += .002f;
                if(FireFrontImage.GetComponent<Image>().fillAmount >= .4)
                {
                    // Keeps the emitter change to a single assignment, however long contact lasts
                    // past the 0.4 mark.
                    if (!once)
                    {
                        once = true;
                        this.gameObject.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxEmission = 10;

                    }
                 }
            }
            else if(FireFrontImage.GetComponent<Image>().fillAmount >= 1)
            {
                // Success is only triggered once, and only if the drain has not already failed;
                // setting lvlcomp stops a later failure.
                if (!lvlfail && !lvlcomp)
                {
                    StartCoroutine(Level_complete());
                    lvlcomp = true;
                }
            }
        }
    }
    public void WaterButtonPressed()
    {
        IsWaterButtonPresed = true;
        WaterCamera.GetComponent<BoxCollider>().enabled = true;
    }
    public void WaterButtonReleased()
    {
        IsWaterButtonPresed = false;
        WaterCamera.GetComponent<BoxCollider>().enabled = false;



    }

    IEnumerator Level_complete()
    {
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        Gameplay_script.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
        StopCoroutine(Level_complete());
    }
    IEnumerator Level_fail()
    {
        yield return new WaitForSeconds(1);
        Gameplay_script.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
        StopCoroutine(Level_fail());

    }
    /// <summary>
    /// Each pass waits 0.3 s, removes 0.02 of fill and then starts a fresh copy of itself, so a bar
    /// starting full empties in 50 passes, about 15 s.
    /// </summary>
    IEnumerator Reduce_water()
    {
        yield return new WaitForSeconds(.3f);
        if (waterfrontimage.GetComponent<Image>().fillAmount > 0)
        {
            waterfrontimage.GetComponent<Image>().fillAmount -= .02f;
        }
        else if (waterfrontimage.GetComponent<Image>().fillAmount <= 0)
        {
            // Failure is skipped if the fire bar already completed. The loop keeps running
            // afterwards, but the flags stop a second dialog.
            if (!lvlcomp && !lvlfail)
            {
                lvlfail = true;
                StartCoroutine(Level_fail());
            }

        }
        StartCoroutine(Reduce_water());

    }

}
