using UnityEngine;

/*
This script turns any object into that which is aimed at another object.
Useful for turrets and seeker missiles.
*/
public class ArrowLookAtScript : MonoBehaviour {
    public Transform[] Targets;
    public int count;
    public GameObject[] totalLevels;
    // Use this for initialization
    void Start()
    {
        count = 0;
        // Targets needs at least two slots, filled from the selected level's first two children.
        Targets[0] = totalLevels[PlayerPrefs.GetInt("Selected_level")].transform.GetChild(0).transform;
        Targets[1] = totalLevels[PlayerPrefs.GetInt("Selected_level")].transform.GetChild(1).transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(Targets[count]);
    }
    /// <summary>
    /// One-way switch: repeat calls stay on the second stop.
    /// </summary>
    public void chnage_destination()
    {
        count = 1;
    }
}
