/*
 * Collision with an object named "TukTuk" starts a coroutine that, after 0.6 seconds, calls
 * level_fail_dailoug on Gameplayscript's Gameplay_Script_Handler.
 */
using UnityEngine;
using System.Collections;

public class GameOverscript : MonoBehaviour
{
    /// <summary>
    /// Needs a Gameplay_Script_Handler component by the time the delay ends.
    /// </summary>
    public GameObject Gameplayscript;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "TukTuk")
        {
            StartCoroutine(Delay());
        }
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.6f);
        Gameplayscript.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
    }

}
