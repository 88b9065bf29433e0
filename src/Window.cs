/*
 * Base for UI windows. On Awake it reparents under the UIROOT-tagged object and moves to the
 * origin. It then restores the local scale that reparenting altered.
 */
using UnityEngine;

public class Window : MonoBehaviour
{
    void Awake()
    {
        Vector3 scale = transform.localScale;

        transform.parent = GameObject.FindGameObjectWithTag("UIROOT").transform;
        transform.position = Vector3.zero;

        transform.localScale = scale;
    }
}
