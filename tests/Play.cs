using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game runs on one engine and one set of singletons, as it does on a device.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays typed commands on the example host, as a user would, and returns what the game printed.
static class Play
{
	// Opens a level afresh, with no idle countdown left over from another test, then plays the lines.
	public static string Open(string level, params string[] lines)
	{
		Host.Start();
		GameObject.Find("Itself").GetComponent<ADControlInterface>().CancelInvoke("onShowExit");
		return Run(lines.Prepend("load " + level).ToArray());
	}

	public static string Run(params string[] lines)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (var line in lines) Host.Run(line);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	// The sprite of a shown object, or null while it is hidden.
	public static string Sprite(string name) => Find(name)?.GetComponent<tk2dBaseSprite>().spriteName;

	public static Color Colour(string name) => Find(name).GetComponent<tk2dBaseSprite>().color;

	public static GameObject Receiver => keyMonitor.getInstance().CurrentReceiver;
}
