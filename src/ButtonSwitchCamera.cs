/*
 * Cycles the main camera among three viewpoints defined on the tagged Vehicle, keeping the chosen
 * index in GameManager. Start reapplies the stored index, and each click advances 0→1→2→0 and
 * applies the new view. View 0 is a chase camera: SmoothFollow tracks cameraTarget and the camera
 * is unparented. Views 1 and 2 parent the camera to the vehicle at cameraTransform2 or
 * cameraTransform3 so it rides along.
 */
using UnityEngine;

public class ButtonSwitchCamera : MonoBehaviour
{

    private Vehicle vehicle;

    void Start()
    {
        // The vehicle is found only here, and OnClick relies on it. A Vehicle-tagged object with a
        // Vehicle component must therefore exist when this starts.
        vehicle = GameObject.FindGameObjectWithTag(Constants.TAG_VEHICLE).GetComponent<Vehicle>();

        // An index other than 0, 1 or 2 matches no branch, and the camera keeps its current
        // placement.
        if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 2)
        {
            Camera.main.GetComponent<SmoothFollow>().target = null;
            Camera.main.transform.position = vehicle.cameraTransform3.position;
            Camera.main.transform.rotation = vehicle.cameraTransform3.rotation;
            Camera.main.transform.parent = vehicle.transform;
        }
        else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 1)
        {
            Camera.main.GetComponent<SmoothFollow>().target = null;
            Camera.main.transform.position = vehicle.cameraTransform2.position;
            Camera.main.transform.rotation = vehicle.cameraTransform2.rotation;
            Camera.main.transform.parent = vehicle.transform;
        }
        else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 0)
        {
            Camera.main.GetComponent<SmoothFollow>().target = vehicle.cameraTarget.transform;
            Camera.main.transform.parent = null;
            Camera.main.transform.position = vehicle.cameraTransform1.position;
            Camera.main.transform.rotation = vehicle.cameraTransform1.rotation;
        }
    }

    void OnClick()
    {
        if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 0)
        {
            Singleton<GameManager>.Instance.SetCurrentCameraIndex(1);

            // With a null target, SmoothFollow's LateUpdate returns early, so it stops moving the
            // camera that is now parented to the vehicle.
            Camera.main.GetComponent<SmoothFollow>().target = null;
            Camera.main.transform.position = vehicle.cameraTransform2.position;
            Camera.main.transform.rotation = vehicle.cameraTransform2.rotation;
            Camera.main.transform.parent = vehicle.transform;
        }
        else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 1)
        {
            Singleton<GameManager>.Instance.SetCurrentCameraIndex(2);

            Camera.main.GetComponent<SmoothFollow>().target = null;
            Camera.main.transform.parent = vehicle.transform;
            Camera.main.transform.position = vehicle.cameraTransform3.position;
            Camera.main.transform.rotation = vehicle.cameraTransform3.rotation;
        }
        else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 2)
        {
            Singleton<GameManager>.Instance.SetCurrentCameraIndex(0);
            Camera.main.GetComponent<SmoothFollow>().target = vehicle.cameraTarget.transform;
            Camera.main.transform.parent = null;
            Camera.main.transform.position = vehicle.cameraTransform1.position;
            Camera.main.transform.rotation = vehicle.cameraTransform1.rotation;
        }
    }
}
