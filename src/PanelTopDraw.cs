/*
 * Drives the top bar of the drawing screen. Start registers listeners for stamp, background and
 * pen changes and makes this object the Escape receiver. Each listener stores the chosen value
 * here and updates the indicator sprites. The pen, stamp and background buttons broadcast "pause"
 * and open a picker panel, seeded with the stored pen type, stamp name or background type. The
 * eraser is applied directly by broadcast. Back and Escape both load "home".
 */
using System;
using UnityEngine;

public class PanelTopDraw :MonoBehaviour
{
	
	public GameObject   panelExitInstantiate;
	
	public GameObject   buttonBack;
	public GameObject   buttonPen;
	public GameObject   buttonPic;
	public GameObject   buttonEaser;
	public GameObject   buttonBG;
	public GameObject   buttonShare;
	
	public GameObject   panel_drawPen;
	public GameObject   panel_pic;
	public GameObject   panel_bg;
	public GameObject   panel_share;
	
	public GameObject   penColorUp;
	public GameObject   penColorDown;
	public GameObject   penColorDown2;
	
	public GameObject   panel_staticBG;
	public GameObject   panel_pureBG;
	
	public GameObject panel_ban;
	public GameObject pic;
	
	
	
	
	private PenType currentPenType;
	/// <summary>
	/// BGType 1 means a plain-colour background, and any other value a sprite background, as
	/// onChangeBg reads it.
	/// </summary>
	private int BGType=1;
	private int BGid=1;
	private Color currentColor=Color.red;
	private String picName="stamp_1";

	
	void Start()
	{
        Exchange.HaveSave = false;
		
        UIAlignment();
		Messenger.AddListener<string>("pic",onChangePic);
		// Listener argument types must match the broadcasters' exactly, e.g. <int,Color,string>
		// for "bg".
		Messenger.AddListener<int,Color,string>("bg",onChangeBg);
		Messenger.AddListener<PenType,Color,Color>("changeDrawPen",onChangeDrawPen);
		
		setCurrentGO();
		init();

        InteractionControl.getInstance().sendMessages("UTAshowTableScreen", "draw");

        ADControl.getInstance().IsCanShowRest = true;

        //注册消息
        ADControl.getInstance().PanelRestShowCallBack += onPanelRestShow;
	}

    private void onPanelRestShow(bool isShowPanelRest)
    {
    }
	
	private void setCurrentGO()
	{
		keyMonitor.getInstance().CurrentReceiver=gameObject;
	}
	
	private void UIAlignment()
	{
        if (UIadaptation.getXY().x <= UIadaptation.getXY().y)
        {
            // When width does not exceed height, x and y are multiplied by the aspect and z is set
            // to 1. panel_ban's calc is sent after this scaling.
            gameObject.transform.localScale = new Vector3(UIadaptation.getAspect() * gameObject.transform.localScale.x, UIadaptation.getAspect() * gameObject.transform.localScale.y, 1);
        }
		panel_ban.SendMessage("calc");
	}
	
	private void init()
	{
		// Starts from PenType's default value with the saved single colour; the second colour
		// passed is white.
		onChangeDrawPen(currentPenType,Exchange.drawSaveColorSingleC,Color.white);
	}
	
	void onKeyCode(KeyCode kc)
	{
		if(kc==KeyCode.Escape)
		{
			onBack();
		}
	}
	
	
	void Update ()
	{
	}
	
	private void change()
	{
		Messenger.Broadcast<Color>("color",Color.red);
		Messenger.Broadcast<colorPenTye>("colorPenTye",colorPenTye.Pen);
	}
	
	private void onBack()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickDrawButton", "1");
		if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		Application.LoadLevel("home");
	}
	
	private void onPen()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickDrawButton", "2");
		if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		// Pen, stamp and eraser act as a group: the chosen button's MeshRenderer is turned off and
		// the other two are turned on.
		buttonPic.GetComponent<MeshRenderer>().enabled=true;
		buttonEaser.GetComponent<MeshRenderer>().enabled=true;
		buttonPen.GetComponent<MeshRenderer>().enabled=false;
		Messenger.Broadcast<bool>("pause",true);
		GameObject go=Instantiate(panel_drawPen) as GameObject;
		// The picker is seeded with the last real pen, since onChangeDrawPen never stores the
		// eraser.
		go.GetComponent<PanelDrawPen>().init(currentPenType);
	}

    private void onPic()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickDrawButton", "3");
		if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		buttonPen.GetComponent<MeshRenderer>().enabled=true;
		buttonEaser.GetComponent<MeshRenderer>().enabled=true;
		buttonPic.GetComponent<MeshRenderer>().enabled=false;
		// Re-broadcasts the current stamp name before opening the picker, so every "pic" listener,
		// this one included, reapplies it.
		Messenger.Broadcast<string>("pic",picName);
		Messenger.Broadcast<bool>("pause",true);
		GameObject go=Instantiate(panel_pic)as GameObject;
		go.GetComponent<PanelDrawPic>().init(picName);
	}
	
	private void onEaser()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickDrawButton", "4");
		 if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		buttonPen.GetComponent<MeshRenderer>().enabled=true;
		buttonPic.GetComponent<MeshRenderer>().enabled=true;
		buttonEaser.GetComponent<MeshRenderer>().enabled=false;
		// The eraser goes out through the same "changeDrawPen" message as the pens. This object's
		// own listener ignores it, so the indicator keeps showing the last pen.
		Messenger.Broadcast<PenType,Color,Color>("changeDrawPen",PenType.Easer,Color.white,Color.white);
	}
	
	private void onBG()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickDrawButton", "5");
		if (UserData.getInstance().EffectSound >= 1) 
		{
			AudioManagerScript.getInstance().playButton();
		}
		Messenger.Broadcast<bool>("pause",true);
		GameObject go=Instantiate(panel_bg) as GameObject;
		// The background picker opens on the current type, 1 for plain colour or any other value
		// for sprite.
		go.GetComponent<PanelDrawBG>().init(BGType);
	}
	
	private void onShareAuto()
	{
		// Source 2 marks this screen, while the colouring screen uses 1. The auto share also
		// passes 2 to the panel's init.
		Exchange.shareCreateBy=2;
		Messenger.Broadcast<bool>("pause",true);
		GameObject go=Instantiate(panel_share) as GameObject;
		go.SendMessage("init",2);
	}
	
	private void onShare()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickDrawButton", "6");
		if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
        }
        Exchange.shareCreateBy = 2;
		Messenger.Broadcast<bool>("pause",true);
		// Unlike onShareAuto, the panel is opened without an init message.
		Instantiate(panel_share);
    }

    void OnEnable()
    {
    }
	
	private void onChangeBg(int t,Color c,string id)
	{
		BGType=t;
		// Type 1 shows the plain panel tinted with c and ignores id. Any other type shows the
		// static panel with sprite id and ignores c. Only one of the two panels is active at a
		// time.
		if(BGType==1)
		{	
			panel_staticBG.SetActive(false);
			panel_pureBG.SetActive(true);
			panel_pureBG.GetComponent<tk2dSprite>().color=c;
		}
		else
		{
			panel_staticBG.SetActive(true);
			panel_pureBG.SetActive(false);
			panel_staticBG.GetComponent<tk2dSprite>().SetSprite(id);
		}
	}
	
	private void onChangePic(string _name)
	{
		picName=_name;
		pic.GetComponent<tk2dSprite>().SetSprite(_name);
	}
	
	private void onChangeDrawPen(PenType pt,Color c1,Color c2)
	{
		// Returning before currentPenType is written keeps the eraser from replacing the stored
		// pen.
		if(pt==PenType.Easer)
		{
			return;
		}
		currentPenType=pt;
		
		// Each single-colour pen hides the second tint sprite and tints the first with c1; only
		// the icon sprite names differ.
		if(currentPenType==PenType.Single1)
		{
			penColorDown2.SetActive(false);
			penColorDown.SetActive(true);
			penColorDown.GetComponent<tk2dSprite>().SetSprite("draw_qbicd");
			penColorDown.GetComponent<tk2dSprite>().color=c1;
			penColorUp.GetComponent<tk2dSprite>().SetSprite("draw_qbic");
		}
		else if(currentPenType==PenType.Single2)
		{
			penColorDown2.SetActive(false);
			penColorDown.SetActive(true);
			penColorDown.GetComponent<tk2dSprite>().SetSprite("draw_fbicd");
			penColorDown.GetComponent<tk2dSprite>().color=c1;
			penColorUp.GetComponent<tk2dSprite>().SetSprite("draw_fbic");
		}
		else if(currentPenType==PenType.Double)
		{
			penColorDown2.SetActive(true);
			penColorDown.SetActive(true);
			penColorDown.GetComponent<tk2dSprite>().SetSprite("draw_ssicd1");
			penColorDown.GetComponent<tk2dSprite>().color=c2;
			penColorDown2.GetComponent<tk2dSprite>().SetSprite("draw_ssicd2");
			penColorDown2.GetComponent<tk2dSprite>().color=c1;
			penColorUp.GetComponent<tk2dSprite>().SetSprite("draw_ssic");
		}
		else if(currentPenType==PenType.Light)
		{
			penColorDown2.SetActive(false);
			penColorDown.SetActive(true);
			penColorDown.GetComponent<tk2dSprite>().SetSprite("draw_ygbicd");
			penColorDown.GetComponent<tk2dSprite>().color=c1;
			penColorUp.GetComponent<tk2dSprite>().SetSprite("draw_ygbic");
		}
		else if(currentPenType==PenType.Color)
		{
			penColorDown2.SetActive(false);
			penColorDown.SetActive(false);
			penColorUp.GetComponent<tk2dSprite>().SetSprite("draw_sbic");
		}
	}
}
