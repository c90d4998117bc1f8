/*
 * Holds the rest panel's shared state in one static instance. The state covers whether the panel
 * may show and whether it is showing, a one-shot skip flag, the idle delay in seconds and a
 * listener told when the panel opens or closes. ADControlInterface registers itself through init
 * and reads these values.
 */
using UnityEngine;

public class ADControl {

	private GameObject adControl;
	private ADControlInterface adControlInterface;
	private bool isCanShow;
	private bool isShow;
	public bool isTempClose;
	/// <summary>
	/// The idle delay in seconds before the rest panel opens; a value of zero or less turns the
	/// timer off.
	/// </summary>
	public float touchTime = 5f;


	//single
	private static ADControl adc = new ADControl();
	private ADControl() {

	}
	public static ADControl getInstance(){
		return adc;
	}
	public delegate void panelRestShow(bool isshow);

	public event panelRestShow panelRestShowCallBack;

	public void init(GameObject go){
		this.adControl = go;
		this.adControlInterface = this.adControl.GetComponent<ADControlInterface> ();
	}

	public bool IsCanShowRest {
		get{ return  this.isCanShow; }
		set{ this.isCanShow = value; }
	}

	public bool IsShow {
		get{ return this.isShow; }
		set{ this.isShow = value; }
	}

	public bool IsTempClose{
		get{ return isTempClose; }
		set{ isTempClose = value; }
	}

	public float TouchTime{
		get{ return touchTime; }
		set{ touchTime = value; }
	}
	/// <summary>
	/// Exposes the event's backing delegate, so a caller can invoke it or replace every subscriber
	/// by assigning to it.
	/// </summary>
	public panelRestShow PanelRestShowCallBack{
		get{ return panelRestShowCallBack;}
		set{ panelRestShowCallBack = value;}
	}
}
