/*
 * Polls Escape or A each frame while LockScreen is not locking and forwards both as Escape to the
 * keyMonitor singleton. keyMonitor relays the key by SendMessage "onKeyCode" to whichever object
 * last set itself as CurrentReceiver.
 */
using UnityEngine;

public class ItselfKeyMonitor :MonoBehaviour
{
	void Start()
	{
		DontDestroyOnLoad(this);
	}
	void Update()
	{
		if(!LockScreen.getInstance().isLocking())
		{
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.A))
			{
				keyMonitor.getInstance().receiverKeyCode(KeyCode.Escape);
			}
		}
	}
}

public class keyMonitor
{
	private GameObject currentReceiver;
	
	private keyMonitor(){}
	private static keyMonitor km=new keyMonitor();
	
	public static keyMonitor getInstance()
	{
		return km;
	}
	
	public void receiverKeyCode(KeyCode kc)
	{
		// Unity's object test treats a destroyed receiver as false, so the key is dropped.
		if(kc==KeyCode.Escape && currentReceiver)
		{
			currentReceiver.SendMessage("onKeyCode",kc);
		}
	}
	
	public GameObject CurrentReceiver
	{
		get	{return currentReceiver;}
		set	{currentReceiver=value;}
	}
}
