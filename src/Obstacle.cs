using UnityEngine;

/// <summary>
/// Empty behaviour; the vehicle detects obstacles by their OBSTACLE tag, not by this type.
/// </summary>
public class Obstacle : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
