// Replacement for the particle-effect kit's base class (not its code): effects take speed changes,
// and a runtime change is handed to every effect on an object and its children.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
    public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
    {
    }

    public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
    {
        foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>())
            effect.OnUpdateEffectSpeed(fSpeedRate, true);
    }
}
