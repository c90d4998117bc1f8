/*
 * Adds itself to a parent object and passes runtime effect speed changes on to a separate linked
 * object. Create attaches the component and sets that link.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour {
	public GameObject m_LinkGameObject; 

	public static NcDetachObject Create(GameObject parentObj, GameObject linkObject) 
	{
		NcDetachObject pEffect = parentObj.AddComponent<NcDetachObject>();
		pEffect.m_LinkGameObject = linkObject;

		return pEffect;
    }

	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		if (bRuntime)
		{
			NcEffectBehaviour.AdjustSpeedRuntime(this.m_LinkGameObject, fSpeedRate);
		}
	}
}
