/*
 * Saves colorIndex in GameManager, then has the RotatingTractor refresh its chassis color. The
 * tractor is looked up by tag once, in Start.
 */
using UnityEngine;

public class ButtonChooseColor : MonoBehaviour {

    public int colorIndex;

    private RotatingTractor tractor;

    // Use this for initialization
    void Start () {
        tractor = GameObject.FindGameObjectWithTag(Constants.TAG_ROTATING).GetComponent<RotatingTractor>();

    }
    
    void OnClick()
    {
        Singleton<GameManager>.Instance.SetVehicleCurrentColor(colorIndex);
        tractor.UpdateChasisColor();
    }
}
