/*
 * Handles a window button click: a pre-close window is removed and play resumes, while any other
 * window is replaced by a new copy of the next window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonNext : MonoBehaviour {
    public GameObject parentWindow;
    public GameObject nextWindow;

    private void OnClick() {
        // Matching is by substring, so names with a suffix such as "(Clone)" also take this path.
        if (parentWindow.name.Contains("WindowPreClose")) {
            Destroy(parentWindow);
            Singleton<GameManager>.Instance.setPreClose(false);

            if (GameObject.Find("rotatingTractor"))
            {
                // Switches the tractor parts' renderers back on so they are drawn again.
                GameObject.Find("body_main").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_left").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_right").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_left2").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_right2").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_front_left").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_front_right").GetComponent<Renderer>().enabled = true;
            }
            // A scale of 1 restores normal game-time speed.
            Time.timeScale = 1;


        } else
        {
            Instantiate(nextWindow);
            Destroy(parentWindow);
        }
    }
}
