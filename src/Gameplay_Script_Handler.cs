using UnityEngine;

/// <summary>
/// The level's outcome dialogs, called by the level scripts: the victory state's window is the
/// level-complete dialog and the defeat state's the failure one.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour
{
    public void level_complete_dailoug()
    {
        Singleton<GameManager>.Instance.stateManager.PushState(Singleton<GameManager>.Instance.gameStates.victory);
    }

    public void level_fail_dailoug()
    {
        Singleton<GameManager>.Instance.stateManager.PushState(Singleton<GameManager>.Instance.gameStates.defeat);
    }
}
