using UnityEngine;

/// <summary>
/// Says whether the bike is unlocked: the saved "bikeunlock" of 2 that every other unlock check reads.
/// </summary>
public class Facebookmanager
{
	public static bool bikeon
	{
		get { return PlayerPrefs.GetInt("bikeunlock") == 2; }
	}
}
