using UnityEngine;

/// <summary>
/// Parent of a level's parking spots: a stop reached turns the arrow to the next stop, and the last
/// spot completes the level.
/// </summary>
public class LevelsArchitecture : MonoBehaviour
{
    public GameObject Arrow;
    public GameObject Gameplay_script;

    public void Parking_Done(bool last)
    {
        if (last)
        {
            Gameplay_script.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
        }
        else
        {
            Arrow.GetComponent<ArrowLookAtScript>().chnage_destination();
        }
    }
}
