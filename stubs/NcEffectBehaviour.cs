// Stand-in for the effects package's NcEffectBehaviour base class: only the runtime speed hook.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { }

	// Every effect of the object and its children takes the new speed at runtime.
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
	{
		foreach (var effect in target.GetComponentsInChildren<NcEffectBehaviour>()) effect.OnUpdateEffectSpeed(fSpeedRate, true);
	}
}
