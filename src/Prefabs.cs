/*
 * Inspector-serializable set of window and effect prefab references, reached through
 * GameManager.Instance.prefabs. For example, ButtonAccept instantiates windowLevelSelection from
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class Prefabs
{
    public GameObject windowMainMenu;
	public GameObject windowLevelSelection;
	public GameObject windowVehicleSelection;
	public GameObject windowVictory;
	public GameObject windowFailure;
    public GameObject windowEndGame;
    public GameObject fxCrash;
	public GameObject fxGoal;
	public GameObject fxPipeSmoke;
	public GameObject fxTrail;
	public GameObject popUpRateMe;
    public GameObject windowPreClose;
}
