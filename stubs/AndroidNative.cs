// Plain stand-ins for the Android native plug-in (Google Play, sharing, dialogs, billing): no
// service runs here, each call prints what it was asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
	static T single;

	public static T instance { get { if (single == null) single = new T(); return single; } }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public void UnlockAchievementById(string achievementId)
	{
		Console.WriteLine("Google Play: achievement " + achievementId + " unlocked");
	}
}

public class PlayServiceExample : MonoBehaviour
{
	public int score;

	public void submitScore()
	{
		Console.WriteLine("Google Play: score " + score + " submitted to the leaderboard");
	}

	public void showLeaderBoard()
	{
		Console.WriteLine("Google Play: leaderboard shown");
	}

	public void showAchievementsUI()
	{
		Console.WriteLine("Google Play: achievements shown");
	}
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		Console.WriteLine("Share: \"" + caption + "\" \"" + message + "\" with a " + texture.width + "x" + texture.height + " picture"
			+ (packageNamePattern == "" ? "" : " to " + packageNamePattern));
	}
}

public enum AndroidDialogResult { YES, NO }

// The dialog waits until the player's answer is given to it (Answer, by the host).
public class AndroidDialog
{
	internal static List<AndroidDialog> open = new List<AndroidDialog>();
	public event Action<AndroidDialogResult> OnComplete;

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		Console.WriteLine("Dialog: " + title + ": " + message + " [" + yes + "/" + no + "]");
		AndroidDialog dialog = new AndroidDialog();
		open.Add(dialog);
		return dialog;
	}

	public static bool Answer(AndroidDialogResult result)
	{
		if (open.Count == 0) return false;
		AndroidDialog dialog = open[0];
		open.RemoveAt(0);
		if (dialog.OnComplete != null) dialog.OnComplete(result);
		return true;
	}
}

public class BaseIOSFeaturePreview : MonoBehaviour
{
}

// Billing always answers not paid: nothing here can make a purchase paid.
public static class GameBillingManagerExample
{
	public static void init()
	{
		Console.WriteLine("Billing: started");
	}

	public static void purchase(string productId)
	{
		Console.WriteLine("Billing: purchase of " + productId + " asked; not paid");
	}
}
