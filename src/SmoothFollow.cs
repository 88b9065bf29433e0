using UnityEngine;

/// <summary>
/// Camera that trails the target, keeping yaw and height eased each frame and always facing it.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    // The target we are following
    public Transform target;
    // The distance in the x-z plane to the target
    public float distance = 8f;
    // the height we want the camera to be above the target
    public float height = 4f;
    /// <summary>
    /// Lerp factor per frame is damping × deltaTime: 2 at 60 fps closes about 3% of the height gap
    /// each frame.
    /// </summary>
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    void Start()
    {
        if(PlayerPrefs.GetInt("soundOn") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        else if(PlayerPrefs.GetInt("soundOff") == 1)
        {
            AudioListener.volume = 0.0f;
        }
        
    }

    /// <summary>
    /// Runs after every Update, so the target has already moved this frame.
    /// </summary>
    void LateUpdate()
    {
        // Early out if we don't have a target
        if(!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        
        // Damp the height
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behindthe target
        transform.position = target.position;
        // Only the damped yaw places the camera, so the target's pitch and roll never swing it.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        Vector3 pos = transform.position;
        // The damped height replaces the target's height, so the camera rises and falls smoothly
        // over bumps.
        pos.y = currentHeight;
        transform.position = pos;

        // Always look at the target	
        transform.LookAt(target);
    }
}
