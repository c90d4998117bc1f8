using UnityEngine;

public class UIadaptation {

	public static Vector2 getXY(){
		return new Vector2 (Screen.width, Screen.height);
	}

	/// <summary>
	/// The scale for a portrait or square screen: its width over its height, so 720 x 1280 gives
	/// 0.5625.
	/// </summary>
	public static float getAspect(){
		return getXY ().x / getXY ().y;
	}
}
