/*
 * Goes back by instantiating the assigned backWindow prefab and then destroying the window this
 * button belongs to.
 */
using UnityEngine;

public class ButtonBack : MonoBehaviour {

    public GameObject parentWindow;
    public GameObject backWindow;

    void OnClick()
    {
        Instantiate(backWindow);
        Destroy(parentWindow);
    }

    void Update()
    {

    }
}
