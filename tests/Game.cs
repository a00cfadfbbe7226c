using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game as example/ does, on saved data of its own in a fresh folder, with fixed random
/// numbers, and keeps what it prints.
/// </summary>
public static class Game
{
	public static StringWriter output;

	// A fresh install: no saved data yet. Saved values can be placed before Load.
	public static void Install()
	{
		Host.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "drift-test-" + Guid.NewGuid().ToString("N"));
		GamePlayGlobal.gamestart = false;
		GamePlayGlobal.Skidonoff = false;
		UnityEngine.Random.InitState(1);
	}

	// Launches the game (again) on the saved data that is there.
	public static GamePlayGlobal Load()
	{
		Host.Reset();
		output = new StringWriter();
		Console.SetOut(output);
		Scene.Build();
		Host.Load();
		return GamePlayGlobal.instance;
	}

	public static GamePlayGlobal Launch()
	{
		Install();
		return Load();
	}

	public static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 50); i > 0; i--) Host.Step();
	}

	public static void Click(string target, string method, object value = null)
	{
		GameObject.Find(target).SendMessage(method, value);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string[] Shown()
	{
		return UnityEngine.Object.FindObjectsOfType<Canvas>().Where(c => c.enabled).Select(c => c.name).ToArray();
	}

	public static int Count(string text)
	{
		return output.ToString().Split(text).Length - 1;
	}
}
