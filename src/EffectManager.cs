/*
 * Spawns particle-effect prefabs, either parented to a target or placed in world space, schedules
 * their destruction and returns the effect's duration. Every spawn path ends in SetAndPlay. Each
 * call overwrites the static fields that hold the last instance and its ParticleSystem. Spawned
 * instances are renamed to the prefab's name, which is what IsEffectPlaying matches on.
 */
using UnityEngine;
using System.Collections;

public static class EffectManager
{
	private static ParticleSystem currentEffect;
	private static GameObject currentEffectGO = null;
	
	public static float PlayEffect(GameObject effectPrefab, GameObject target, float time = 0.0f, bool loop = false)
	{
		currentEffectGO = GameObject.Instantiate(effectPrefab) as GameObject;
		currentEffectGO.name = effectPrefab.name;
		currentEffectGO.transform.parent = target.transform;
		// The prefab's world position becomes the local offset under the target. For example, an
		// effect authored at (0,1,0) appears one unit above the target's origin.
		currentEffectGO.transform.localPosition = effectPrefab.transform.position;
        currentEffectGO.transform.localRotation = effectPrefab.transform.localRotation;

        return SetAndPlay(currentEffectGO, time, loop);
    }

    public static float PlayUnparentedEffect(GameObject effectPrefab, GameObject target)
    {
        currentEffectGO = GameObject.Instantiate(effectPrefab, target.transform.position, target.transform.rotation) as GameObject;
        // The prefab's position is added in world space, so the offset ignores the target's
        // rotation.
        currentEffectGO.transform.position = currentEffectGO.transform.position + effectPrefab.transform.position;
        currentEffectGO.name = effectPrefab.name;

        return SetAndPlay(currentEffectGO);
    }

    public static float PlayUnparentedEffect(GameObject effectPrefab, Vector3 pos)
    {
        currentEffectGO = GameObject.Instantiate(effectPrefab, pos ,effectPrefab.transform.rotation) as GameObject;
        currentEffectGO.transform.position = currentEffectGO.transform.position + effectPrefab.transform.position;
        currentEffectGO.name = effectPrefab.name;

        return SetAndPlay(currentEffectGO);
    }

    private static float SetAndPlay(GameObject currentEffectGO, float time = 0.0f, bool loop = false)
    {
        currentEffect = currentEffectGO.GetComponent<ParticleSystem>();

        if (currentEffect != null)
        {
            if (!loop)
            {
                // A time of 0 means "use the particle duration". For example, time 2 destroys the
                // instance after 2 s, while time 0 with a duration of 5 destroys it after 5 s.
                // Looping effects are not scheduled for destruction here.
                if (time != 0.0f)
                {
                    GameObject.Destroy(currentEffectGO, time);
                }
                else
                {
                    GameObject.Destroy(currentEffectGO, currentEffect.duration);
                }
            }

            return currentEffect.duration;
        }

        // Without a ParticleSystem on the instance's root, nothing is destroyed and 0 is returned.
        return 0;
    }

    /// <summary>
    /// A variant that also schedules parentGO for destruction after the effect's duration.
    /// </summary>
    private static float SetAndPlay(GameObject currentEffectGO, GameObject parentGO)
    {
        currentEffect = currentEffectGO.GetComponent<ParticleSystem>();
        if (currentEffect != null)
        {
            GameObject.Destroy(currentEffectGO, currentEffect.duration);
            GameObject.Destroy(parentGO, currentEffect.duration);

            return currentEffect.duration;
        }

        return 0;
    }
    
    /// <summary>
    /// Depth-first search with an explicit stack over the target and all its descendants, comparing
    /// GameObject names with the prefab name.
    /// </summary>
    public static bool IsEffectPlaying(GameObject prefab, GameObject target)
    {
        System.Collections.Generic.Stack<Transform> stack = new System.Collections.Generic.Stack<Transform>();
		stack.Push(target.transform);

        while (stack.Count != 0)
        {
            Transform child = stack.Pop();
			
			if (prefab.name == child.gameObject.name)
			{
				return true;
			}
			foreach (Transform current in child)
			{
				stack.Push(current);
			}
        }
        return false;
    }
}
