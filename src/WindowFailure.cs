/*
 * Failure window that resets GameManager's banner data when it starts.
 */
using UnityEngine;

public class WindowFailure : Window {

    void Start()
    {
        Singleton<GameManager>.Instance.resetBannerData();
    }

    void Update() 
	{		
       
    }

	void OnDestroy()
	{
	

	}
}
