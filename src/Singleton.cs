using UnityEngine;

/// <summary>
/// Base for the scene-spanning managers. Awake makes this object the Instance and keeps it across
/// level loads; Instance asked before that finds the scene's T, or makes an object carrying one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

    private static T instance;

    public static T Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<T>();

                if (instance == null)
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }

    private void Awake() {
        instance = this as T;
        DontDestroyOnLoad(gameObject);
    }
}
