/*
 * Adds a component that holds a linked GameObject and passes effect speed changes on to that
 * object, but only for runtime changes.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour
{
	public GameObject m_LinkGameObject;

	public static void Create(GameObject parentObj, GameObject linkObject)
	{
		NcDetachObject obj = parentObj.AddComponent<NcDetachObject>();
		obj.m_LinkGameObject = linkObject;
	}

	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) 
	{
		if (bRuntime)
		    NcEffectBehaviour.AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
	}
}
