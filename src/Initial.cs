using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it only marks the phase on the state stack.
/// </summary>
public class Initial : IGameState {

    public void Initialize(int index) {

    }

    public void OnEnter() {

    }

    public void OnExit() {

    }

    public void Update() {

    }
}
