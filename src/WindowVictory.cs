/*
 * Victory window that resets GameManager's banner data on start, as WindowFailure does.
 */
using UnityEngine;

public class WindowVictory : Window {

    void Start()
    {
        Singleton<GameManager>.Instance.resetBannerData();
    }

	void OnDestroy()
	{
	}
}
