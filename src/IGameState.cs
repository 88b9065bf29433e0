/*
 * Contract for each game phase: initialize by index, enter, exit, update.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IGameState
{
	void Initialize(int index);
	void OnEnter();
	void OnExit();
	void Update();
}
