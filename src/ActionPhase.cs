using UnityEngine;

public class ActionPhase : IGameState {

    public void Initialize(int index) {

    }

    public void OnEnter() {

    }

    public void OnExit() {

    }

    /// <summary>
    /// Counts the time played in the level; LoadLevel resets it to 0.
    /// </summary>
    public void Update() {
        Singleton<GameManager>.Instance.SetCurrentTime(Singleton<GameManager>.Instance.GetCurrentTime() + Time.deltaTime);
    }
}
