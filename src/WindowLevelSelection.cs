using UnityEngine;

/// <summary>
/// Behaviour comes from Window: placed under UIROOT in Awake.
/// </summary>
public class WindowLevelSelection : Window {

	// Use this for initialization
	void Start () {
    }

	void OnDestroy()
	{
  
	}
	
}
