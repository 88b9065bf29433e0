/*
 * Pauses game time and opens the failure window on entering the defeat state; leaving restores
 * normal time.
 */
using UnityEngine;

public class Defeat : IGameState {

    public void Initialize(int index) {
       
    }

    public void OnEnter() {
        Time.timeScale = 0;
        Object.Instantiate(Singleton<GameManager>.Instance.prefabs.windowFailure);
    }

    public void OnExit() {
        Time.timeScale = 1;
    }

    public void Update() {

    }
}
