using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class HelperTests
{
	[Fact]
	public void Mathfx_nearest_points_normalize_and_falloff()
	{
		Assert.Equal(new Vector3(2, 0, 0), Mathfx.NearestPointStrict(new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(5, 1, 0)));
		Assert.Equal(new Vector3(5, 0, 0), Mathfx.NearestPoint(new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(5, 1, 0)));
		Assert.Equal(new Vector2(0, 0), Mathfx.NearestPointStrict(new Vector2(0, 0), new Vector2(2, 0), new Vector2(-3, 1)));
		Assert.Equal(new Vector2(-3, 0), Mathfx.NearestPoint(new Vector2(0, 0), new Vector2(2, 0), new Vector2(-3, 1)));
		Assert.Equal(new Vector2(0.6f, 0.8f), Mathfx.Normalize(new Vector2(3, 4)));
		Assert.Equal(0.94, Mathfx.GaussFalloff(0, 2), 2);
		Assert.Equal(0.0026, Mathfx.GaussFalloff(2, 2), 4);
	}

	class SpeedProbe : NcEffectBehaviour
	{
		public float rate;
		public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) => rate = fSpeedRate;
	}

	[Fact]
	public void Detached_effect_forwards_runtime_speed_and_dont_active_never_stays_active()
	{
		Play.Open("home");
		var probe = new GameObject("link").AddComponent<SpeedProbe>();
		var detach = NcDetachObject.Create(new GameObject("effect"), probe.gameObject);
		detach.OnUpdateEffectSpeed(2, false);
		Assert.Equal(0, probe.rate);
		detach.OnUpdateEffectSpeed(3, true);
		Assert.Equal(3, probe.rate);

		var never = new GameObject("never");
		never.AddComponent<NcDontActive>();
		Assert.False(never.activeSelf);
		never.SetActive(true);
		Assert.False(never.activeSelf);
	}
}

public class HomeTests
{
	[Fact]
	public void Home_opens_from_the_saved_settings_and_scales_on_portrait()
	{
		UserData.getInstance().MusicSound = UserData.getInstance().EffectSound = 1;
		var output = Play.Open("home");
		Assert.Contains("activity: UTAshowTableScreen(home)", output);
		Assert.Equal("home_musicON", Play.Sprite("buttonSoundMusic"));
		Assert.Equal("home_effectON", Play.Sprite("buttonSoundEffect"));
		var music = Play.Find("Itself").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		Assert.Matches("^bg[1-8]$", music.clip.name);
		Assert.Null(Play.Find("productIconButton"));
		Assert.True(ADControl.getInstance().IsCanShowRest);
		Assert.Equal(new Vector3(1, 1, 1), Play.Find("bg").transform.localScale);

		UserData.getInstance().MusicSound = UserData.getInstance().EffectSound = 0;
		Exchange.isShowProductIcon = true;
		Play.Run("screen 720 1280", "load home", "screen 1280 720");
		Assert.Equal("home_musicOFF", Play.Sprite("buttonSoundMusic"));
		Assert.Equal("home_effectOFF", Play.Sprite("buttonSoundEffect"));
		Assert.NotNull(Play.Find("productIconButton"));
		Assert.Equal(0.5625f, Play.Find("bg").transform.localScale.x);
		Assert.Equal(0.5625f, Play.Find("qq").transform.localScale.x);
		UserData.getInstance().MusicSound = UserData.getInstance().EffectSound = 1;
		Exchange.isShowProductIcon = false;
	}

	[Fact]
	public void Background_fades_a_step_every_twentieth_of_a_second()
	{
		Play.Open("home", "wait 1");
		Assert.Equal(0.4, Play.Colour("bg1").a, 1);
		Assert.Equal(0.6, Play.Colour("bg2").a, 1);
	}

	[Fact]
	public void Music_and_effect_toggles_switch_and_save()
	{
		UserData.getInstance().MusicSound = UserData.getInstance().EffectSound = 1;
		Assert.Contains("clickMainButton, 4", Play.Open("home", "tap HomeControl onSoundMusic"));
		var music = Play.Find("Itself").GetComponent<AudioSource>();
		Assert.Equal(0, UserData.getInstance().MusicSound);
		Assert.Equal("home_musicOFF", Play.Sprite("buttonSoundMusic"));
		Assert.False(music.isPlaying);
		Play.Run("tap HomeControl onSoundMusic");
		Assert.Equal(1, UserData.getInstance().MusicSound);
		Assert.Equal("home_musicON", Play.Sprite("buttonSoundMusic"));
		Assert.True(music.isPlaying);

		Play.Run("tap HomeControl onSoundEffect");
		Assert.Equal(0, UserData.getInstance().EffectSound);
		Assert.Equal("home_effectOFF", Play.Sprite("buttonSoundEffect"));
		Assert.DoesNotContain("one shot", Play.Run("key Escape"));
		Play.Run("tap HomeControl onSoundEffect");
		Assert.Equal(1, UserData.getInstance().EffectSound);
		Assert.Equal("home_effectON", Play.Sprite("buttonSoundEffect"));
	}

	[Fact]
	public void Home_opens_drawing_and_colouring_with_sound_and_analytics()
	{
		var output = Play.Open("home", "tap HomeControl onPen");
		Assert.Contains("activity: UTAclickButton(clickMainButton, 2)\naudio: one shot button", output);
		Assert.NotNull(Play.Find("PanelTopDraw"));
		output = Play.Open("home", "tap HomeControl onColor");
		Assert.Contains("activity: UTAclickButton(clickMainButton, 1)\naudio: one shot button", output);
		Assert.Contains("Level 'selectColor'", output);
		Assert.NotNull(Play.Find("HomeControl"));
	}

	[Fact]
	public void Back_key_on_home_asks_for_the_exit_ad()
	{
		var output = Play.Open("home", "key Escape");
		Assert.Contains("audio: one shot button\nactivity: UTAshowExitAD()", output);
		Assert.NotNull(Play.Find("HomeControl"));
	}

	[Fact]
	public void Message_badge_shows_the_count_and_hides_at_zero()
	{
		Play.Open("home", "tap HomeControl getQQ 3");
		Assert.Equal("3", Play.Find("num").GetComponent<tk2dTextMesh>().text);
		Play.Run("tap HomeControl getQQ 0");
		Assert.Null(Play.Find("qq"));
	}
}

public class ColouringTests
{
	[Fact]
	public void Colouring_page_opens_blue_and_follows_colour_pen_and_stamp()
	{
		var output = Play.Open("colorGame");
		Assert.Contains("activity: UTAshowProgress()\nactivity: UTAshowTableScreen(draw)", output);
		Assert.Equal(Color.blue, Play.Colour("penColorDown"));
		Assert.Same(Play.Find("PanelTop"), Play.Receiver);
		Play.Run("tap PanelTop change");
		Assert.Equal(Color.red, Play.Colour("penColorDown"));
		Assert.Equal("coloring_lbbic", Play.Sprite("penColorUp"));
		Assert.Equal("coloring_lbbicd", Play.Sprite("penColorDown"));
		Messenger.Broadcast("colorPenTye", colorPenTye.Crayon);
		Assert.Equal("coloring_szbic", Play.Sprite("penColorUp"));
		Assert.Equal("coloring_szbicd", Play.Sprite("penColorDown"));
		Assert.Equal(Color.red, Play.Colour("penColorDown"));
		Messenger.Broadcast("pic", "stamp_2");
		Assert.Equal("stamp_2", Play.Sprite("pic"));
	}

	[Fact]
	public void Stamp_mode_locks_the_screen_while_the_trays_slide_and_pen_mode_slides_them_back()
	{
		var output = Play.Open("colorGame", "tap PanelTop onPic", "key Escape");
		Assert.True(LockScreen.getInstance().isLocking());
		Assert.DoesNotContain("clickColorButton, 1", output);
		Play.Run("wait 1", "tap PanelTop onPic", "wait 1");
		Assert.False(LockScreen.getInstance().isLocking());
		Assert.Equal(1.5f, Play.Find("panel_downPic").transform.localPosition.y, 3);
		Assert.Equal(-1.5f, Play.Find("panel_downColor").transform.localPosition.y, 3);
		Play.Run("tap PanelTop onPen", "wait 1");
		Assert.Equal(0, Play.Find("panel_downPic").transform.localPosition.y, 3);
		Assert.Equal(0, Play.Find("panel_downColor").transform.localPosition.y, 3);
		Assert.NotNull(Play.Find("panel_pen(Clone)"));
	}

	[Fact]
	public void Colouring_eraser_share_and_back()
	{
		Exchange.shareCreateBy = 0;
		var output = Play.Open("colorGame", "tap PanelTop onEaser", "tap PanelTop onShare");
		Assert.Contains("clickColorButton, 4", output);
		Assert.Contains("SendMessage onEaser has no receiver on panel_ban", output);
		Assert.Contains("clickColorButton, 5", output);
		Assert.Equal(1, Exchange.shareCreateBy);
		Assert.NotNull(Play.Find("panel_share(Clone)"));
		output = Play.Run("key Escape");
		Assert.Contains("clickColorButton, 1", output);
		Assert.Contains("Level 'selectColor'", output);
	}
}

public class DrawingTests
{
	[Fact]
	public void Drawing_page_opens_from_the_saved_pen_colour_and_scales_on_portrait()
	{
		Exchange.drawSaveColorSingleC = Color.blue;
		Play.Open("home", "screen 720 1280", "load drawGame", "screen 1280 720");
		Assert.Equal("draw_qbic", Play.Sprite("penColorUp"));
		Assert.Equal("draw_qbicd", Play.Sprite("penColorDown"));
		Assert.Equal(Color.blue, Play.Colour("penColorDown"));
		Assert.Null(Play.Find("penColorDown2"));
		Assert.Equal(0.5625f, Play.Find("PanelTopDraw").transform.localScale.x);
		Exchange.drawSaveColorSingleC = Color.red;
	}

	[Fact]
	public void Pen_panel_sets_each_pen_on_the_indicator_and_the_eraser_keeps_it()
	{
		Play.Open("drawGame", "tap PanelTopDraw onPen", "tap panel_drawPen(Clone) onChangeColor 0,0,1");
		Assert.Equal(Color.blue, Exchange.drawSaveColorSingleC);
		Assert.Equal(Color.blue, Play.Colour("penColorDown"));
		foreach (var (pen, up, down, down2) in new[] {
			("Single1", "draw_qbic", "draw_qbicd", null), ("Single2", "draw_fbic", "draw_fbicd", null),
			("Light", "draw_ygbic", "draw_ygbicd", null), ("Color", "draw_sbic", null, null),
			("Double", "draw_ssic", "draw_ssicd1", "draw_ssicd2") })
		{
			Play.Run("tap panel_drawPen(Clone) onChangePen " + pen);
			Assert.Equal(up, Play.Sprite("penColorUp"));
			Assert.Equal(down, Play.Sprite("penColorDown"));
			Assert.Equal(down2, Play.Sprite("penColorDown2"));
		}
		Assert.Equal(Color.white, Play.Colour("penColorDown"));
		Assert.Equal(Color.blue, Play.Colour("penColorDown2"));

		Play.Run("key Escape", "tap PanelTopDraw onEaser");
		Assert.Null(Play.Find("panel_drawPen(Clone)"));
		Assert.Same(Play.Find("PanelTopDraw"), Play.Receiver);
		Assert.Equal("draw_ssic", Play.Sprite("penColorUp"));
		Assert.False(Play.Find("buttonEaser").GetComponent<MeshRenderer>().enabled);
		Play.Run("tap PanelTopDraw onPen", "tap panel_drawPen(Clone) onChangeColor 1,0,0");
		Assert.Equal(Color.red, Play.Colour("penColorDown2"));
		Exchange.drawSaveColorSingleC = Color.red;
	}

	[Fact]
	public void Stamp_and_background_panels_set_the_page()
	{
		Play.Open("drawGame", "tap PanelTopDraw onPic", "tap panel_pic(Clone) onChangePic stamp_3", "tap panel_pic(Clone) onClose");
		Assert.Equal("stamp_3", Play.Sprite("pic"));
		Assert.Null(Play.Find("panel_pic(Clone)"));
		Play.Run("tap PanelTopDraw onBG", "tap panel_bg(Clone) onChangePure 0,1,0");
		Assert.Equal(new Color(0, 1, 0), Play.Colour("panel_pureBG"));
		Assert.Null(Play.Find("panel_staticBG"));
		Play.Run("tap panel_bg(Clone) onChangeStatic bg_2", "key Escape");
		Assert.Equal("bg_2", Play.Sprite("panel_staticBG"));
		Assert.Null(Play.Find("panel_pureBG"));
		Assert.Null(Play.Find("panel_bg(Clone)"));
		Assert.Same(Play.Find("PanelTopDraw"), Play.Receiver);
	}

	[Fact]
	public void Share_reports_its_own_id_and_back_goes_home()
	{
		Exchange.shareCreateBy = 0;
		var output = Play.Open("drawGame", "tap PanelTopDraw onShare");
		Assert.Contains("UTAclickButton(clickDrawButton, 6)", output);
		Assert.Equal(2, Exchange.shareCreateBy);
		Assert.NotNull(Play.Find("panel_share(Clone)"));
		Assert.Contains("clickDrawButton, 1", Play.Run("key Escape"));
		Assert.NotNull(Play.Find("HomeControl"));
	}
}

public class PanelTests
{
	[Fact]
	public void Exit_panel_types_close_once_and_quit()
	{
		Play.Open("home");
		var home = Play.Find("HomeControl");
		var reports = new List<string>();
		GameObject Open(string type)
		{
			reports.Clear();
			var panel = (GameObject)Object.Instantiate(home.GetComponent<HomeControl>().panelExitInstantiate);
			panel.GetComponent<PanelExit>().initDelegate(type, reports.Add);
			Play.Run("wait 0.02");
			Assert.Same(panel, Play.Receiver);
			Assert.Equal("exit_" + type, panel.transform.FindChild("bg").GetComponent<tk2dBaseSprite>().spriteName);
			return panel;
		}

		var exit = Open("tuichu");
		exit.SendMessage("onButtonClose");
		exit.SendMessage("onButtonClose");
		Play.Run("wait 0.02");
		Assert.Equal(new[] { "close" }, reports);
		Assert.False(exit);
		Assert.Same(home, Play.Receiver);

		exit = Open("fanhui");
		Play.Run("key Escape");
		Assert.Equal(new[] { "close" }, reports);
		Assert.False(exit);

		exit = Open("xiuxi");
		Assert.False(exit.transform.FindChild("buttonClose").gameObject.activeSelf);
		Play.Run("key Escape");
		Assert.Equal(new[] { "quit" }, reports);
		Assert.True(exit);
		Assert.Same(home, Play.Receiver);
	}

	[Fact]
	public void Rest_panel_opens_after_idle_time_and_quit_rearms_it()
	{
		var heard = new List<bool>();
		ADControl.panelRestShow handler = heard.Add;
		ADControl.getInstance().PanelRestShowCallBack += handler;
		Play.Open("home", "touch", "wait 4.9");
		Assert.Null(Play.Find("PanelExit(Clone)"));
		Play.Run("wait 0.2");
		var rest = Play.Find("PanelExit(Clone)");
		Assert.Equal("exit_xiuxi", rest.transform.FindChild("bg").GetComponent<tk2dBaseSprite>().spriteName);
		Assert.Null(Play.Find("buttonClose"));
		Assert.Equal(new[] { true }, heard);
		Play.Run("tap PanelExit(Clone) onButtonQuit");
		Assert.Null(Play.Find("PanelExit(Clone)"));
		Assert.Equal(new[] { true, false }, heard);
		ADControl.getInstance().PanelRestShowCallBack -= handler;
		Play.Run("touch", "wait 6");
		Assert.NotNull(Play.Find("PanelExit(Clone)"));
		Play.Run("tap PanelExit(Clone) onButtonQuit");

		Play.Run("touch");
		Engine.Frame(Host.Step, mouseDown: true);
		Play.Run("wait 6");
		Assert.Null(Play.Find("PanelExit(Clone)"));

		ADControl.getInstance().TouchTime = 0;
		Play.Run("touch", "wait 6");
		Assert.Null(Play.Find("PanelExit(Clone)"));
		ADControl.getInstance().TouchTime = 5;
	}

	[Fact]
	public void Rest_panel_on_resume_skips_once_after_a_banner_click_and_tells_the_pages()
	{
		var heard = new List<bool>();
		ADControl.panelRestShow handler = heard.Add;
		ADControl.getInstance().PanelRestShowCallBack += handler;
		Play.Open("colorGame", "tap Itself onClickBanner ad", "pause", "resume");
		Assert.Null(Play.Find("PanelExit(Clone)"));
		Play.Run("pause", "resume");
		Assert.NotNull(Play.Find("PanelExit(Clone)"));
		Assert.Equal(new[] { true }, heard);
		Play.Run("tap PanelExit(Clone) onButtonQuit");
		Assert.Null(Play.Find("PanelExit(Clone)"));
		Assert.Equal(new[] { true, false }, heard);
		ADControl.getInstance().PanelRestShowCallBack -= handler;
	}

	[Fact]
	public void Loading_panel_swallows_the_back_key_and_removes_itself_after_three_seconds()
	{
		Play.Open("home");
		var prefab = Play.Find("HomeControl").GetComponent<HomeControl>().panelLoadingInstantiate;
		var reports = new List<string>();
		((GameObject)Object.Instantiate(prefab)).GetComponent<PanelLoading>().initDelegate(reports.Add);
		Assert.DoesNotContain("UTAshowExitAD", Play.Run("key Escape", "wait 2.9"));
		Assert.NotNull(Play.Find("PanelLoading(Clone)"));
		Play.Run("wait 0.2");
		Assert.Equal(new[] { "close" }, reports);
		Assert.Null(Play.Find("PanelLoading(Clone)"));
		Assert.Same(Play.Find("HomeControl"), Play.Receiver);

		((GameObject)Object.Instantiate(prefab)).GetComponent<PanelLoading>().init();
		Play.Run("wait 3.1");
		Assert.Null(Play.Find("PanelLoading(Clone)"));
	}

	[Fact]
	public void Back_key_A_reaches_the_receiver_but_not_while_locked_or_once_it_is_destroyed()
	{
		Assert.Contains("UTAshowExitAD()", Play.Open("home", "key A"));
		LockScreen.getInstance().lockAll();
		Assert.DoesNotContain("UTAshowExitAD", Play.Run("key Escape"));
		LockScreen.getInstance().unlockAll();
		var gone = new GameObject("gone");
		keyMonitor.getInstance().CurrentReceiver = gone;
		Object.Destroy(gone);
		Assert.DoesNotContain("onKeyCode", Play.Run("wait 0.02", "key Escape"));
	}
}
