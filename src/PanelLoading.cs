/*
 * Shows a loading overlay. init and initDelegate scale its mask on portrait or square screens.
 * When isSDK is set on Android, they also ask the activity to show a native view over the
 * rectangle between pLeft and pTop. Both then schedule the panel to close itself after three
 * seconds. Start takes keyboard focus from keyMonitor, and Escape is ignored while the overlay is
 * up. Closing hides the native view, hands focus back, destroys the panel and reports "close".
 */
using UnityEngine;
using DG.Tweening;
public class PanelLoading : MonoBehaviour {

	public GameObject pLeft; 
	public GameObject pTop;
	public GameObject mask;

	private GameObject previousReceiver;
	public static bool isSDK = false;
	//设置委托
	public delegate void panelClose(string para);
	//声明事件
	public event panelClose CallBack;
	void Start () {
		setCurrentGO ();
	}
	
	void Update () {
	}
	void setCurrentGO(){
		// Restored in onButtonClose when the overlay closes itself.
		previousReceiver = keyMonitor.getInstance ().CurrentReceiver;
		keyMonitor.getInstance ().CurrentReceiver = gameObject;
	}
	void onKeyCode(KeyCode kc){
		if(kc == KeyCode.Escape){
		}
	}
	
	public void init(){
		// On a portrait or square screen the mask is scaled to 4.5 times getAspect(). In landscape
		// it keeps the prefab scale.
		if (UIadaptation.getXY ().x <= UIadaptation.getXY ().y) {
			mask.transform.localScale = new Vector3 (UIadaptation.getAspect () * 4.5f, UIadaptation.getAspect () * 4.5f, 1);
		} else {
		}

		Vector3 p1 = Camera.main.WorldToScreenPoint(pLeft.transform.position);
		Vector3 p2 = Camera.main.WorldToScreenPoint(pTop.transform.position);
		int startX = (int)p1.x;
		int startY = (int)p1.y;
		int wid = (int)(p2.x - p1.x);
		// The casts truncate screen coordinates to whole pixels; if pTop lies left of or below
		// pLeft, the width or height comes out negative.
		int height = (int)(p2.y - p1.y);
		SendShowNative (startX, startY, wid, height);

		// Nothing in this class cancels this call, so the overlay always closes after three
		// seconds.
		Invoke("onButtonClose",3f);
	}
	public void initDelegate(panelClose cb){
		if (UIadaptation.getXY ().x <= UIadaptation.getXY ().y) {
			mask.transform.localScale = new Vector3 (UIadaptation.getAspect () * 4.5f, UIadaptation.getAspect () * 4.5f, 1);
		} else {
		}
		
		Vector3 p1 = Camera.main.WorldToScreenPoint(pLeft.transform.position);
		Vector3 p2 = Camera.main.WorldToScreenPoint(pTop.transform.position);
		
		int startX = (int)p1.x;
		int startY = (int)p1.y;
		int wid = (int)(p2.x - p1.x);
		int height = (int)(p2.y - p1.y);
		SendShowNative (startX, startY, wid, height);
		// This replaces any earlier subscribers, so only cb hears "close"; the timer starts after
		// the callback is set.
		CallBack = cb;
		Invoke("onButtonClose",3f);
	}
	
	/// <summary>
	/// Restores key focus, removes the panel and reports "close".
	/// </summary>
	void onButtonClose(){
		
		SendCloseNative ();

		keyMonitor.getInstance ().CurrentReceiver = previousReceiver;
		Destroy (gameObject);

		if(CallBack != null){
			CallBack("close");
		}
		// Cleared so the delegate is not kept after the panel is gone.
		CallBack = null;
	}
	void SendShowNative(int startX,int startY,int width,int height){
		SafeCall ("showNative",startX,startY,width,height); 
	}
	void SendCloseNative(){
		SafeCall ("closeNative");
	}

	void SafeCall(string method, params object[] args)
	{
		// Off Android, or with isSDK false, the native call does nothing.
		if (Application.platform == RuntimePlatform.Android && isSDK) {
			AndroidJavaClass pluginclass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = pluginclass.GetStatic<AndroidJavaObject>("currentActivity");
			// 查找调用的方法
			activity.Call (method, args);
		}

	}
}
