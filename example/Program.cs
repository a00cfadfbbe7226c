/*
 * Drives the game from lines on standard input: seed and blank lines first, then Scene.Build and
 * Host.Load, then one line at a time, each echoed with "> ", dispatched by Play and followed by a
 * Status line. Text after '#' is dropped and whitespace trimmed before any test. The loop stops at
 * end of input or once Host.quitting is set, and Host.Quit then sends OnApplicationQuit.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part: builds the scene, runs it at 50 frames a second and plays it from typed
/// lines, printing one status line after each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Seed lines before the first other line take effect before the scene loads, so that the
		// whole run, its first track too, can be repeated.
		string line = Console.ReadLine();
		// A first line that is neither blank nor a seed stays in line, so the loop below plays it
		// rather than losing it.
		while (line != null && (Clean(line) == "" || Clean(line).StartsWith("seed ")))
		{
			if (Clean(line) != "") Play(Clean(line));
			line = Console.ReadLine();
		}
		Scene.Build();
		Host.Load();
		Console.WriteLine(Status());
		for (; !Host.quitting && line != null; line = Console.ReadLine())
		{
			if (Clean(line) == "") continue;
			Console.WriteLine("> " + Clean(line));
			Play(Clean(line));
			Console.WriteLine(Status());
		}
		Host.Quit();
	}

	static string Clean(string line)
	{
		return line.Split('#')[0].Trim();
	}

	static void Play(string line)
	{
		// Callers pass only non-empty cleaned lines, so word[0] always exists.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		// wait S runs round(S × 50) steps of 0.02 s each: wait 1.5 gives 75 steps, wait 0 gives
		// none, and stepping stops early once the game quits.
		if (word[0] == "wait" && word.Length == 2)
			for (int i = (int)Math.Round(double.Parse(word[1], CultureInfo.InvariantCulture) * 50); i > 0 && !Host.quitting; i--) Host.Step();
		else if (word.Length == 2 && Enum.TryParse(word[1], out key) && (word[0] == "hold" || word[0] == "press"))
		{
			(word[0] == "hold" ? Host.held : Host.pressed).Add(key);
			// Step clears the pressed set at its end, so press lasts exactly one frame, while hold
			// lasts until release.
			if (word[0] == "press") Host.Step();
		}
		else if (word[0] == "release" && word.Length == 2 && Enum.TryParse(word[1], out key))
			Host.held.Remove(key);
		else if (word[0] == "click" && (word.Length == 3 || word.Length == 4))
		{
			GameObject target = GameObject.Find(word[1]);
			if (target == null) Console.WriteLine("There is no object " + word[1]);
			else target.SendMessage(word[2], word.Length == 4 ? int.Parse(word[3]) : null);
		}
		else if (word[0] == "yes" || word[0] == "no")
		{
			if (!AndroidDialog.Answer(word[0] == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO)) Console.WriteLine("No dialog is open");
		}
		else if (word[0] == "seed" && word.Length == 2)
			UnityEngine.Random.InitState(int.Parse(word[1]));
		else
			Console.WriteLine("Lines: wait S | hold KEY | release KEY | press KEY | click OBJECT METHOD [N] | yes | no | seed N (keys: A, D, Escape)");
	}

	static string Status()
	{
		GamePlayGlobal g = GamePlayGlobal.instance;
		string shown = string.Join(" ", UnityEngine.Object.FindObjectsOfType<Canvas>().Where(c => c.enabled).Select(c => c.name));
		GameObject model = Car.instance.carRenderObject;
		return string.Format(CultureInfo.InvariantCulture, "[{0:F2} s] canvases: {1} | score {2} | best {3} | car {4} {5}",
			Host.time, shown, g.currentScore.text, g.iHighestScore, model ? model.name : "-", Car.instance.transform.position);
	}
}
