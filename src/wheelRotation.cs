/*
 * Spins a visual wheel to match its WheelCollider's rpm, without steering. It spawns the slip
 * prefab at the contact point whenever sideways slip exceeds 1.5.
 */
using UnityEngine;

public class wheelRotation : MonoBehaviour
{

    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    public float RotationValue;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // No steer angle is applied here; only the accumulated spin about the local x axis follows
        // the collider.
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, 0, 0);
        RotationValue += CorrespondingCollider.rpm * 1 * 6 * Time.deltaTime;

        WheelHit CorrespondingGroundHit = new WheelHit();
        CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);

        // This fires on every frame the threshold is exceeded. For example, skidding for 1 s at 60
        // fps spawns 60 instances.
        if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 1.5f && SlipPrefab)
        {
            Instantiate(SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
        }
    }
}
