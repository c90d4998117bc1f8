// Stand-in for the small Messenger: named broadcasts between scripts, with one and with three arguments.
using System;
using System.Collections.Generic;
using System.Linq;

public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

public static class Messenger
{
	private static readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	public static void AddListener<T>(string eventType, Callback<T> handler) => Add(eventType, handler);
	public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) => Add(eventType, handler);

	public static void Broadcast<T>(string eventType, T arg1)
	{
		foreach (var handler in Live(eventType).OfType<Callback<T>>()) handler(arg1);
	}

	public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
	{
		foreach (var handler in Live(eventType).OfType<Callback<T, U, V>>()) handler(arg1, arg2, arg3);
	}

	private static void Add(string eventType, Delegate handler)
	{
		if (!listeners.TryGetValue(eventType, out var list)) listeners[eventType] = list = new List<Delegate>();
		list.Add(handler);
	}

	// A page destroyed by a level load hears no more.
	private static List<Delegate> Live(string eventType)
	{
		if (!listeners.TryGetValue(eventType, out var list)) return new List<Delegate>();
		list.RemoveAll(d => d.Target is UnityEngine.Object page && !page);
		return list.ToList();
	}
}
