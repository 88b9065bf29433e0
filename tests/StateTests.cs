/*
 * Checks StateManager's stack: Pause sets the time scale to 0 and Initial sets it to 1, a state
 * covered by a push is entered again when the push is popped, and SetState replaces the whole
 * stack, leaving nothing to pop back to.
 */
using UnityEngine;
using Xunit;

public class StateTests
{
    [Fact]
    public void CoveredStateExitsAndIsEnteredAgainWhenUncovered()
    {
        Host.Reset();
        StateManager states = new StateManager();
        IGameState pause = new Pause();
        states.SetState(pause);
        Assert.Equal(0f, Time.timeScale);

        states.PushState(new Initial());
        Assert.Equal(1f, Time.timeScale);
        states.PopState();
        Assert.Same(pause, states.GetCurrentState());
        Assert.Equal(0f, Time.timeScale);

        states.PushState(new Pause());
        states.SetState(new Initial());
        Assert.Equal(1f, Time.timeScale);
        Assert.IsType<Initial>(states.GetCurrentState());
        states.PopState();
        Assert.Throws<System.InvalidOperationException>(() => states.GetCurrentState());
    }
}
