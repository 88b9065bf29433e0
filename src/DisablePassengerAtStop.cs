using UnityEngine;

public class DisablePassengerAtStop : MonoBehaviour
{
    public GameObject PassengerAtStop;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        // Only objects tagged Passenger hide the waiting group; other colliders are ignored.
        if (other.transform.gameObject.tag == "Passenger")
        {
            print("trigger");
            PassengerAtStop.SetActive(false);
        }

    }
}
