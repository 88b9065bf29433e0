using UnityEngine;

public class ShootBulletDemo : MonoBehaviour {

    public Rigidbody projectile_object; // The object
    public float speed; // Shoot speed

    void Start() {

    }

    void Update() {

        // One projectile per Fire1 press, not while held.
        if (Input.GetButtonDown("Fire1")) { // Check if the fire button is pressed

            Rigidbody projectile_object_clone = Instantiate(projectile_object, transform.position, transform.rotation) as Rigidbody; // Instantiate object
            // Velocity follows this object's forward axis, with speed as its length.
            projectile_object_clone.velocity = transform.TransformDirection(new Vector3(0, 0, speed)); // Add velocity

        }
    }
}
