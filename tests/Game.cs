using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

	// A car run (mode 1) on an install that has seen the tutorial, or a bike run.
	public static Car StartRun(string mode = "CarMode_Click", int bikeunlock = 0)
	{
		Install();
		PlayerPrefs.SetInt("mytutorial", 1);
		PlayerPrefs.SetInt("bikeunlock", bikeunlock);
		Load();
		Click("GamePlayGlobal", "Play_Click");
		Click("GamePlayGlobal", mode);
		Host.Step();
		return Car.instance;
	}

	// Puts the first object with the tag just ahead of the car (the back line just behind), the car
	// moving into it.
	public static void CrashInto(string tag)
	{
		Car car = Car.instance;
		bool back = tag == "Finish";
		car.rb.velocity = new Vector3(0, 0, back ? -50 : 100);
		GameObject.FindWithTag(tag).transform.position = car.transform.position + new Vector3(0, 0, back ? -6.5f : 10);
		Host.Step();
		Host.Step();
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
