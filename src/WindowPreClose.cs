/*
 * Pressing Escape while this window exists closes it. It destroys parentWindow and clears
 * GameManager's pre-close flag. If rotatingTractor is in the scene, it re-enables the renderers of
 * the tractor's parts. Finally, it resumes time at normal speed.
 */
using UnityEngine;


public class WindowPreClose : Window {

    public GameObject parentWindow;

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Destroy(parentWindow);
            Singleton<GameManager>.Instance.setPreClose(false);
            
            // Each part is looked up by its global name, so every listed object must exist with a
            // Renderer whenever rotatingTractor does.
            if (GameObject.Find("rotatingTractor"))
            {
                GameObject.Find("body_main").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_left").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_right").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_left2").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_right2").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_front_left").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_front_right").GetComponent<Renderer>().enabled = true;
            }
            
            Time.timeScale = 1;
        }
    }
}
