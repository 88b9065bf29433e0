using System.Collections.Generic;

/// <summary>
/// Stack of game states; the top one is the current state. A state that is covered gets OnExit,
/// and OnEnter again when it is uncovered.
/// </summary>
public class StateManager {

    private Stack<IGameState> states = new Stack<IGameState>();

    /// <summary>
    /// Replaces the whole stack with the given state.
    /// </summary>
    public void SetState(IGameState state) {
        if (states.Count > 0)
            states.Peek().OnExit();

        states.Clear();
        states.Push(state);
        state.OnEnter();
    }

    public void PushState(IGameState state) {
        if (states.Count > 0)
            states.Peek().OnExit();

        states.Push(state);
        state.OnEnter();
    }

    public void PopState() {
        states.Pop().OnExit();

        if (states.Count > 0)
            states.Peek().OnEnter();
    }

    public IGameState GetCurrentState() {
        return states.Peek();
    }
}
