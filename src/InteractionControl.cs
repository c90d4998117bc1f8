using UnityEngine;

public class InteractionControl {

	//single
	private static InteractionControl ic = new InteractionControl();
	private InteractionControl() {

	}
	public static InteractionControl getInstance(){
		return ic;
	}

	/// <summary>
	/// Calls the named Java method on the current activity with these arguments, the way
	/// PanelExit.SafeCall does; only on Android.
	/// </summary>
	public void sendMessages(string method, params string[] args){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass pluginclass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = pluginclass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call (method, args);
		}
	}
}
