using UnityEngine;

/// <summary>
/// The drawing page's choice panels. In Start they take key focus and remember the previous
/// receiver, as PanelExit does; the close button and Escape give it back and remove the panel.
/// </summary>
public class PanelDraw : MonoBehaviour {
	private GameObject previousReceiver;

	void Start () {
		previousReceiver = keyMonitor.getInstance ().CurrentReceiver;
		keyMonitor.getInstance ().CurrentReceiver = gameObject;
	}
	void onKeyCode(KeyCode kc){
		if(kc == KeyCode.Escape){
			onClose ();
		}
	}

	void onClose(){
		keyMonitor.getInstance ().CurrentReceiver = previousReceiver;
		// PanelTopDraw paused painting when it opened the panel.
		Messenger.Broadcast<bool>("pause",false);
		Destroy (gameObject);
	}
}
