// The example host: plays the Unity engine's part on the stand-in in stubs/. It builds the persistent
// object, the prefabs and the levels, runs frames of 1/60 s, and turns typed commands into taps, keys,
// touches and waits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	public const float Step = 1 / 60f;
	private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	private static bool started;

	public static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine($"error: {e.Message}"); }
		}
	}

	// Once: the prefabs, the persistent object Itself, the levels, then level home on a 1280 x 720 screen.
	public static void Start()
	{
		if (started) return;
		started = true;
		Screen.width = 1280;
		Screen.height = 720;
		prefabs["panelExitInstantiate"] = Build("PanelExit", true, typeof(PanelExit));
		prefabs["panelLoadingInstantiate"] = Build("PanelLoading", true, typeof(PanelLoading));
		prefabs["panel_drawPen"] = Build("panel_drawPen", true, typeof(PanelDrawPen));
		prefabs["panel_pic"] = Build("panel_pic", true, typeof(PanelDrawPic));
		prefabs["panel_bg"] = Build("panel_bg", true, typeof(PanelDrawBG));
		prefabs["panel_pen"] = Build("panel_pen", true);
		prefabs["panel_share"] = Build("panel_share", true);
		var itself = Build("Itself", false, typeof(AudioSource), typeof(Itself), typeof(ItselfKeyMonitor), typeof(ItselfAudio), typeof(ADControlInterface));
		var locker = Child(itself, "locker");
		locker.tag = "locker";
		locker.AddComponent<BoxCollider>().enabled = false;
		Engine.levels["home"] = () => Build("HomeControl", false, typeof(HomeControl));
		Engine.levels["colorGame"] = () => Build("PanelTop", false, typeof(PanelTop));
		Engine.levels["drawGame"] = () => Build("PanelTopDraw", false, typeof(PanelTopDraw));
		Application.LoadLevel("home");
		Frame();
	}

	// One frame; after a level load, also the next, in which the new level starts, as the player sees it.
	private static void Frame(bool mouseDown = false, bool mouseUp = false, KeyCode? key = null)
	{
		if (Engine.Frame(Step, mouseDown, mouseUp, key)) Engine.Frame(Step);
	}

	public static void Run(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "tap" when w.Length > 2: Tap(w[1], w[2], w.Length > 3 ? w[3] : null); break;
			case "touch": Frame(mouseDown: true); break;
			case "key" when w.Length > 1 && Enum.TryParse(w[1], out KeyCode key): Frame(key: key); return;
			case "wait" when w.Length > 1:
				for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Step); n > 0; n--) Frame();
				return;
			case "pause": Engine.Pause(true); break;
			case "resume": Engine.Pause(false); break;
			case "load" when w.Length > 1: Application.LoadLevel(w[1]); break;
			case "screen" when w.Length > 2: Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
			case "show": Show(); return;
			default: Console.WriteLine($"unknown command: {line}"); return;
		}
		// The frame after a touch's press is its release.
		Frame(mouseUp: w[0] == "touch");
	}

	// What a button does: SendMessage to the object, with the argument turned into the method's parameter type.
	private static void Tap(string objectName, string method, string arg)
	{
		var go = GameObject.Find(objectName);
		if (!go)
		{
			Console.WriteLine($"no object named {objectName}");
			return;
		}
		var type = go.GetComponents<MonoBehaviour>().Select(b => Engine.Method(b.GetType(), method))
			.FirstOrDefault(m => m != null)?.GetParameters().FirstOrDefault()?.ParameterType;
		if (arg == null || type == null) go.SendMessage(method);
		else if (type.IsEnum) go.SendMessage(method, Enum.Parse(type, arg));
		else if (type == typeof(Color))
		{
			var c = arg.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			go.SendMessage(method, new Color(c[0], c[1], c[2]));
		}
		else go.SendMessage(method, Convert.ChangeType(arg, type, CultureInfo.InvariantCulture));
	}

	private static void Show()
	{
		foreach (var go in Object.FindObjectsOfType<GameObject>())
		{
			int depth = 0;
			for (var t = go.transform.parent; t != null; t = t.parent) depth++;
			var line = new string(' ', 2 * depth) + go.name;
			var sprite = go.GetComponent<tk2dBaseSprite>();
			if (sprite) line += $" sprite={sprite.spriteName} color={sprite.color}";
			var text = go.GetComponent<tk2dTextMesh>();
			if (text) line += $" text={text.text}";
			line += $" pos={go.transform.localPosition} scale={go.transform.localScale}";
			if (go.GetComponent<MeshRenderer>() is { enabled: false }) line += " renderer-off";
			if (go.GetComponent<BoxCollider>() is { enabled: false }) line += " collider-off";
			Console.WriteLine(line);
		}
	}

	// An object with these components; each script's GameObject fields are wired to the prefab of that
	// name or else to a child named after the field, and its strings are "" as the engine leaves them.
	private static GameObject Build(string name, bool prefab, params Type[] components)
	{
		var go = new GameObject(name);
		if (prefab) Engine.MakePrefab(go);
		foreach (var type in components)
		{
			var c = go.AddComponent(type);
			foreach (var f in type.GetFields().Where(f => !f.IsStatic))
			{
				if (f.FieldType == typeof(string)) f.SetValue(c, f.GetValue(c) ?? "");
				if (f.FieldType == typeof(GameObject)) f.SetValue(c, prefabs.GetValueOrDefault(f.Name) ?? Part(go, f.Name, type));
			}
		}
		return go;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// A child with the components that the scripts look up.
	private static GameObject Part(GameObject parent, string name, Type script)
	{
		var go = Child(parent, name);
		if (script == typeof(PanelExit) && name == "bg") go.AddComponent<tk2dSlicedSprite>();
		else go.AddComponent<tk2dSprite>();
		go.AddComponent<MeshRenderer>();
		if (name == "qq") Child(go, "num").AddComponent<tk2dTextMesh>();
		if (name == "mask") go.tag = "mask";
		return go;
	}
}
