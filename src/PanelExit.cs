/*
 * Runs a dialog whose type picks its background sprite. init and initDelegate measure the screen
 * rectangle between the pLeft and pTop markers, and on Android with isSDK set they ask the current
 * activity to show a native view there. Start takes keyboard focus from keyMonitor and saves the
 * previous receiver. Escape triggers close, or quit when the type is "xiuxi". Both buttons hide
 * the native view and play a click when EffectSound is at least 1. They then hand focus back and
 * report to CallBack, and close also destroys the panel while quit leaves that to the callback.
 */
using UnityEngine;
using DG.Tweening;
public class PanelExit : MonoBehaviour {
	public GameObject buttonQuit;
	public GameObject buttonClose;
	public GameObject pLeft; 
	public GameObject pTop;
	public GameObject bg;
	public string type;
	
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
		// Saved so that either button can hand focus back to this receiver.
		previousReceiver = keyMonitor.getInstance ().CurrentReceiver;
		keyMonitor.getInstance ().CurrentReceiver = gameObject;
	}
	void onKeyCode(KeyCode kc){
		if(kc == KeyCode.Escape){
			if(!type.Equals("xiuxi")){
				onButtonClose ();
			}else{
				onButtonQuit();
			}
		}
	}

	public void init(string t){
		type = t;
		if (t.Equals ("tuichu")) {
			bg.GetComponent<tk2dSlicedSprite>().SetSprite("exit_tuichu");
		} else if (t.Equals ("fanhui")) {
			bg.GetComponent<tk2dSlicedSprite>().SetSprite("exit_fanhui");
		}else if(t.Equals("xiuxi")){
			bg.GetComponent<tk2dSlicedSprite>().SetSprite("exit_xiuxi");
			buttonClose.SetActive(false);
			// With the close button hidden, quit moves to horizontal centre; its z is reset to 0.
			buttonQuit.transform.localPosition = new Vector3(0,buttonQuit.transform.localPosition.y,0);
		}

		Vector3 p1 = Camera.main.WorldToScreenPoint(pLeft.transform.position);
		Vector3 p2 = Camera.main.WorldToScreenPoint(pTop.transform.position);
		int startX = (int)p1.x;
		int startY = (int)p1.y;
		// For example, pLeft at screen (100.7, 200) and pTop at (500, 600.9) give startX 100,
		// startY 200, width 399 and height 400, because each cast truncates. A pTop left of or
		// below pLeft gives a negative size.
		int wid = (int)(p2.x - p1.x);
		int height = (int)(p2.y - p1.y);
		SendShowNative (startX, startY, wid, height);
	}
	public void initDelegate(string t,panelClose cb){
		type = t;
		if (t.Equals ("tuichu")) {
			bg.GetComponent<tk2dSlicedSprite>().SetSprite("exit_tuichu");
		} else if (t.Equals ("fanhui")) {
			bg.GetComponent<tk2dSlicedSprite>().SetSprite("exit_fanhui");
		}else if(t.Equals("xiuxi")){
			bg.GetComponent<tk2dSlicedSprite>().SetSprite("exit_xiuxi");
			buttonClose.SetActive(false);
			buttonQuit.transform.localPosition = new Vector3(0,buttonQuit.transform.localPosition.y,0);
		}
		
		Vector3 p1 = Camera.main.WorldToScreenPoint(pLeft.transform.position);
		Vector3 p2 = Camera.main.WorldToScreenPoint(pTop.transform.position);

		int startX = (int)p1.x;
		int startY = (int)p1.y;
		int wid = (int)(p2.x - p1.x);
		int height = (int)(p2.y - p1.y);
		SendShowNative (startX, startY, wid, height);
		// Assigning to the event replaces any earlier subscribers, so only cb receives the result.
		CallBack = cb;
	}

	void onButtonClose(){

		SendCloseNative ();
		if(UserData.getInstance().EffectSound >= 1){
			AudioManagerScript.getInstance().playButton();
		}
		keyMonitor.getInstance ().CurrentReceiver = previousReceiver;
		// Destroy takes effect at the end of the frame, so the callback below still runs on a live
		// object.
		Destroy (gameObject);

		if(CallBack != null){
			CallBack("close");
		}
		// Cleared so that a repeated press does not report a second time.
		CallBack = null;
	}

	void onButtonQuit(){
		SendCloseNative ();
		if(UserData.getInstance().EffectSound >= 1){
			AudioManagerScript.getInstance().playButton();
		}
		keyMonitor.getInstance ().CurrentReceiver = previousReceiver;
		if(CallBack != null){
			CallBack("quit");
		}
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
		// Off Android, or with isSDK false, nothing happens.
		if (Application.platform == RuntimePlatform.Android && isSDK) {
			AndroidJavaClass pluginclass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = pluginclass.GetStatic<AndroidJavaObject>("currentActivity");
			// 查找调用的方法
			activity.Call (method, args);
		}
	
	}
}
