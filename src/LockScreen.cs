/*
 * Uses the BoxCollider on the object tagged "locker" as a global input lock, and ItselfKeyMonitor
 * ignores keys while it is enabled. The locker is looked up only once, when the static instance is
 * built; if none is found, every call does nothing.
 */
using UnityEngine;

public class LockScreen
{
	private GameObject locker;

	private LockScreen(){locker=GameObject.FindGameObjectWithTag("locker");}
	private static LockScreen ls=new LockScreen();	
	
	public static LockScreen getInstance()
	{
		return ls;
	}
	
	public void lockAll()
	{
		if(locker!=null)
		{
			locker.GetComponent<BoxCollider>().enabled=true;
		}
	}
	
	public void unlockAll()
	{
		if(locker!=null)
		{
			locker.GetComponent<BoxCollider>().enabled=false;
		}
	}
	
	public bool isLocking()
	{
		if(locker!=null && locker.GetComponent<BoxCollider>().enabled)
		{
			return true;
		}
		return false;
	}
}
