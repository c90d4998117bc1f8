/*
 * Drives the top bar of the colouring screen. Messenger listeners added in Start keep
 * currentColor, pt and picName in step with the pen indicator and stamp sprites. Escape reaches
 * onKeyCode through keyMonitor and goes to onBack, which loads "selectColor". paintType holds the
 * mode, 0 for pen and 1 for stamp. onPic and onPen send the new mode to panel_ban and slide the
 * two bottom panels 1.5 units in opposite directions over 0.2s. Overlay panels open only after
 * "pause" true is broadcast.
 */
using UnityEngine;
using DG.Tweening;

public class PanelTop :MonoBehaviour
{
	public GameObject   panelExitInstantiate;
	
	public GameObject   buttonBack;	
	public GameObject   buttonPen;
	public GameObject   buttonPic;
	public GameObject   buttonEaser;
	public GameObject   buttonShare;
	
	public GameObject   panel_pen;
	public GameObject   panel_ban;
	public GameObject   panel_share;
	
	public GameObject   penColorUp;
	public GameObject   penColorDown;
	
	public GameObject   panel_downColor;	
	public GameObject   panel_downPic;
	public GameObject   pic;
	
	
	private Color currentColor=Color.blue;
	private colorPenTye pt=colorPenTye.Crayon;
	private string picName="stamp_1";
	private int paintType=0;
	
	
	void Start()
	{
        Exchange.HaveSave = false;
		
        UIAlignment();
		// Each listener is keyed by message name and argument types, so a broadcast must use the
		// same generic types to reach it.
		Messenger.AddListener<Color>("color",onChangeColor);
		Messenger.AddListener<colorPenTye>("colorPenTye",onChangePen);
		Messenger.AddListener<string>("pic",onChangePic);
		setCurrentGO();
		
		init();

        InteractionControl.getInstance().sendMessages("UTAshowProgress", string.Empty);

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
	}
	
	void onKeyCode(KeyCode kc)
	{
		if(kc==KeyCode.Escape)
		{
			onBack();
		}
	}
	
	private void init()
	{	
		// The initial tint matches currentColor's starting value of blue.
		penColorDown.GetComponent<tk2dSprite>().color=Color.blue;
	}
	
	
	void Update ()
	{
	}
	
	private void change()
	{
		// Broadcasts go to every listener, this object's onChangeColor and onChangePen included.
		Messenger.Broadcast<Color>("color",Color.red);
		Messenger.Broadcast<colorPenTye>("colorPenTye",colorPenTye.Pen);
	}
	
	private void onBack()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickColorButton", "1");
		if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		Application.LoadLevel("selectColor");
	}
	
	private void onPen()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickColorButton", "2");
		if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		// Leaving stamp mode moves both panels back by the 1.5 units onPic moved them, restoring
		// their pen-mode positions, and then opens the pen panel. In pen mode only the pen panel
		// opens.
		if(paintType==1)
		{
			paintType=0;
			Messenger.Broadcast<bool>("pause",true);
			panel_ban.SendMessage("onChangePaintType",paintType);
			GameObject go=Instantiate(panel_pen) as GameObject;
			
			// The new pen panel's init receives the current pen type by SendMessage.
			go.SendMessage("init",pt);
			panel_downPic.transform.DOLocalMoveY(panel_downPic.transform.localPosition.y-1.5f,0.2f);
			panel_downColor.transform.DOLocalMoveY(panel_downColor.transform.localPosition.y+1.5f,0.2f);
		}
		else
		{
			Messenger.Broadcast<bool>("pause",true);
			GameObject go=Instantiate(panel_pen) as GameObject;
			go.SendMessage("init",pt);
		}
	}
	
	private void onPic()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickColorButton", "3");
		if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		// When already in stamp mode, a second tap only reports the click and plays the sound.
		if(paintType==1)
		{
		
		}
		else
		{
			paintType=1;
			Messenger.Broadcast<bool>("pause",true);
			panel_ban.SendMessage("onChangePaintType",paintType);
			// Input is locked and play is paused for the 0.2s slide. Both are released only in the
			// OnComplete of the downColor tween.
			LockScreen.getInstance().lockAll();
			panel_downPic.transform.DOLocalMoveY(panel_downPic.transform.localPosition.y+1.5f,0.2f);
			panel_downColor.transform.DOLocalMoveY(panel_downColor.transform.localPosition.y-1.5f,0.2f).OnComplete(delegate(){
			Messenger.Broadcast<bool>("pause",false);
			LockScreen.getInstance().unlockAll();
			});
		}
	}
	
	private void onEaser()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickColorButton", "4");
		 if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();
		}
		panel_ban.SendMessage("onEaser");
		
	}
	
	private  void  onShareAuto()
	{
		// The auto share records this screen as source 1 and also passes 1 to the panel's init.
		// onShare opens the same panel without calling init.
		Exchange.shareCreateBy=1;
		Messenger.Broadcast<bool>("pause",true);
		GameObject go=Instantiate(panel_share) as GameObject;
		go.SendMessage("init",1);
	}
	
	private void onShare()
	{
		InteractionControl.getInstance().sendMessages("UTAclickButton", "clickColorButton", "5");
		 if(UserData.getInstance().EffectSound>=1)
		{
			AudioManagerScript.getInstance().playButton();

        }
		Exchange.shareCreateBy=1;
		Messenger.Broadcast<bool>("pause",true);
		Instantiate(panel_share);
	}
	
	 private void onChangeColor(Color c)
	{
		currentColor=c;
		penColorDown.GetComponent<tk2dSprite>().color=c;
	}
	
	private void onChangePen(colorPenTye _pt)
	{
		pt=_pt;
		// Crayon uses one icon pair and every other pen type uses the other. Both branches then
		// reapply currentColor to the lower sprite.
		if(	_pt==colorPenTye.Crayon)
		{
			penColorUp.GetComponent<tk2dSprite>().SetSprite("coloring_szbic");
			penColorDown.GetComponent<tk2dSprite>().SetSprite("coloring_szbicd");
			penColorDown.GetComponent<tk2dSprite>().color=currentColor;
		}
		else
		{
			penColorUp.GetComponent<tk2dSprite>().SetSprite("coloring_lbbic");
			penColorDown.GetComponent<tk2dSprite>().SetSprite("coloring_lbbicd");
			penColorDown.GetComponent<tk2dSprite>().color=currentColor;
		}
	}
	
	private void onChangePic(string _name)
	{
		// picName keeps the last stamp name, and the stamp preview sprite switches to it.
		picName=_name;
		pic.GetComponent<tk2dSprite>().SetSprite(_name);
	}
	
	
}
