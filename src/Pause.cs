using UnityEngine;

public class Pause : IGameState {

    public void Initialize(int index) {

    }

    /// <summary>
    /// Freezes play while paused; OnExit resumes at 1.
    /// </summary>
    public void OnEnter() {
        Time.timeScale = 0;
    }

    public void OnExit() {
        Time.timeScale = 1;
    }

    public void Update() {

    }
}
