/*
 * Runs the home screen. Start reports the screen, makes this object the Escape receiver, scales
 * art on portrait screens and sets the music and effect button sprites from the UserData flags,
 * where a value of 1 or more means on and 0 means off. Update cross-fades two background sprites
 * on a fixed timer. The toggle handlers flip those flags and keep the button sprites and
 * background music in step. onPen and onColor play an optional click sound and then load the
 * drawing or colouring scene. Escape only requests the exit ad, and getQQ shows or hides a count
 * badge.
 */
using System;
using UnityEngine;

public class HomeControl :MonoBehaviour
{
	public GameObject panelExitInstantiate;
	public GameObject panelLoadingInstantiate;
	
	public GameObject buttonSoundMusic;
	public GameObject buttonSoundEffect;
	public GameObject buttonColor;
	public GameObject buttonDraw;
	public GameObject bg;
	public GameObject bg1;
	public GameObject bg2;
	
	
	public GameObject qq;
	
    public GameObject productIconButton;

	
	private float deltaTime=0.0f;
	private float deltaTime2=0.0f;
	
	private float alpha1=0.0f;
	private float alpha2=1.0f;
	
	private float alphaStep=0.02f;
	
	private bool isBg1=false;
	private bool isBg2=false;
	
	
	/// <summary>
	/// Alpha steps by 0.02 every 0.05s, whatever the frame rate.
	/// </summary>
	void Update () 
	{	
	 	deltaTime+=Time.deltaTime;
		if(deltaTime>=0.05f)
		{
			deltaTime=0.0f;
			// alpha1 and alpha2 start at 0 and 1 and always move by opposite steps, so their sum
			// stays 1: bg1 fades in exactly as bg2 fades out.
			alpha1+=alphaStep;
			bg1.GetComponent<tk2dSprite>().color=new Color(1,1,1,alpha1);
			
			alpha2-=alphaStep;
			bg2.GetComponent<tk2dSprite>().color=new Color(1,1,1,alpha2);
			
			// alpha1 climbs past 2 before it turns, which takes about 101 ticks or roughly 5s from
			// 0, and falls below -1 before it climbs again. For part of each cycle, both sprites
			// get alpha values outside 0..1.
			if(alpha1>2)
			{
				alphaStep=-0.02f;
			}
			if(alpha1<-1)
			{
				alphaStep=0.02f;
			}
		}
	}
	
	private void UIAlignment()
	{
        // The scaling applies only when width does not exceed height, i.e. portrait or square. It
        // multiplies the current scale, so it must run once per load or it compounds.
        if (UIadaptation.getXY().x <= UIadaptation.getXY().y)
        {
            bg.transform.localScale *= UIadaptation.getAspect();
            qq.transform.localScale *= UIadaptation.getAspect();
        }
	}

	void Start()
	{
	
	    InteractionControl.getInstance().sendMessages("UTAshowTableScreen", "home");

		PanelMask.getInstance().unMaskAll();
		// After this, keyMonitor sends Escape to this object's onKeyCode.
		setCurrentGO();
        UIAlignment();
        
		
		if(UserData.getInstance().MusicSound>=1)
		{
			// Random.Range with int arguments excludes the upper bound, so bgNum is 1 to 8.
			ItselfAudio.bgNum = UnityEngine.Random.Range(1,9);
			buttonSoundMusic.GetComponent<tk2dSprite>().SetSprite("home_musicON");
			AudioManagerScript.getInstance().setBGmusic(true);
		}
		else
		{
			buttonSoundMusic.GetComponent<tk2dSprite>().SetSprite("home_musicOFF");
		}

		if(UserData.getInstance().EffectSound>=1)
		{
			buttonSoundEffect.GetComponent<tk2dSprite>().SetSprite("home_effectON");
		}
		else
		{
			buttonSoundEffect.GetComponent<tk2dSprite>().SetSprite("home_effectOFF");
		}

        if (Exchange.isShowProductIcon)
        {
            productIconButton.SetActive(true);
        }
        else
        {
            productIconButton.SetActive(false);
        }
        ADControl.getInstance().IsCanShowRest = true;
	}
	
	private void setCurrentGO()
	{
		keyMonitor.getInstance().CurrentReceiver=gameObject;
	}


    void OnEnable()
    {
    }
    void OnDisable()
    {

    }

	private void onProduct()
	{
    }

    private void onSoundMusic()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickMainButton", "4");
		// The click is reported as button "4" before the toggle. Turning music back on picks a
		// fresh track number from 1 to 8 first, as Start does.
		if(UserData.getInstance().MusicSound>=1)
		{
			UserData.getInstance().MusicSound=0;
			buttonSoundMusic.GetComponent<tk2dSprite>().SetSprite("home_musicOFF");
			AudioManagerScript.getInstance().setBGmusic(false);

        }
		else
		{
            ItselfAudio.bgNum = UnityEngine.Random.Range(1, 9);
			UserData.getInstance().MusicSound=1;
			buttonSoundMusic.GetComponent<tk2dSprite>().SetSprite("home_musicON");
			AudioManagerScript.getInstance().setBGmusic(true);
		}
	}

    private void onSoundEffect()
    {
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickMainButton", "3");
        // Only the flag and the sprite change here; effect sounds are gated elsewhere by reading
        // EffectSound at each play.
        if (UserData.getInstance().EffectSound>=1)
        {
            UserData.getInstance().EffectSound = 0;
            buttonSoundEffect.GetComponent<tk2dSprite>().SetSprite("home_effectOFF");
        }
        else
        {
            UserData.getInstance().EffectSound = 1;
            buttonSoundEffect.GetComponent<tk2dSprite>().SetSprite("home_effectON");
        }
    }
	
	private void onBack()
	{

	}

    private void onPen()
    {
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickMainButton", "2");
        if (UserData.getInstance().EffectSound>=1)
        {
            AudioManagerScript.getInstance().playButton();
        }
            // The click sound plays only when effects are on; the scene load happens either way.
            Application.LoadLevel("drawGame");
    }
	
	private void onColor()
	{
        InteractionControl.getInstance().sendMessages("UTAclickButton", "clickMainButton", "1");
        if (UserData.getInstance().EffectSound >= 1)
        {
            AudioManagerScript.getInstance().playButton();
        }
            Application.LoadLevel("selectColor");
    }
	
	void onKeyCode(KeyCode kc)
	{
		if(kc==KeyCode.Escape)
		{
            // Escape plays the click sound only when effects are on, then requests the exit ad. It
            // does not leave the scene from here.
            if (UserData.getInstance().EffectSound >= 1)
            {
                AudioManagerScript.getInstance().playButton();
            }
			InteractionControl.getInstance().sendMessages("UTAshowExitAD",string.Empty);
		}
	}

    private void getQQ(String rs)
    {
        // "0" hides the badge; any other string is shown as is on the child named "num".
        if (rs.Equals("0"))
        {
            qq.SetActive(false);
        }
        else
        {
            qq.SetActive(true);
            qq.transform.FindChild("num").GetComponent<tk2dTextMesh>().text = rs;
        }
    }
}
