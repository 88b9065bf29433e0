/*
 * Pauses the game on a win and shows the victory window or, from the last level on, the end-game
 * window. It plays the victory sound on that window and flags an interstitial for the next load;
 * leaving restores time.
 */
using UnityEngine;

public class Victory : IGameState {

    public void Initialize(int index) {

    }

    public void OnEnter() {
        Time.timeScale = 0;

        GameObject go;

        if (Singleton<GameManager>.Instance.currentLevelIndex < Constants.LEVEL_COUNT)
            go= Object.Instantiate(Singleton<GameManager>.Instance.prefabs.windowVictory) as GameObject;
        else
            go = Object.Instantiate(Singleton<GameManager>.Instance.prefabs.windowEndGame) as GameObject;

        SoundManager.Instance.StopLoopedSound();
        SoundManager.Instance.PlaySound(Constants.SFX_VICTORY, go);

        if (!Singleton<GameManager>.Instance.isInterstitialPending())
            Singleton<GameManager>.Instance.setInterstitialPending(true);
    }

    public void OnExit() {
        Time.timeScale = 1;
    }

    public void Update() {

    }
}
