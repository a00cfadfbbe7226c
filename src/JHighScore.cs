/*
 * Sends score submission, leaderboard display and achievement display to a PlayServiceExample
 * component on the same GameObject. It unlocks five achievements through GooglePlayManager and
 * shares screenshots through AndroidSocialGate. Posting a score sets that component's score field
 * and then calls submitScore, so the order matters. Each share method starts a coroutine that
 * captures the whole screen after rendering and hands the capture to a share intent.
 */
using UnityEngine;

using System.Collections;

public class JHighScore : BaseIOSFeaturePreview {

	private static bool IsInitialized = false;

	string leaderBoardId = "HighDrift";

	string TEST_ACHIEVEMENT_1_ID = "ONE";
	string TEST_ACHIEVEMENT_2_ID = "LIKE_A_BOSS";
	string TEST_ACHIEVEMENT_3_ID = "Pro";
	string TEST_ACHIEVEMENT_4_ID = "Drifter";
	string TEST_ACHIEVEMENT_5_ID = "Addicted";

	// Use this for initialization
	void Awake () {
	}

    public void ShowScores()
    {
        GetComponent<PlayServiceExample>().showLeaderBoard();
    }


    public void PostScore(int score)
    {
        // The score travels through the field because submitScore takes no argument, so the field
        // has to be set first.
        GetComponent<PlayServiceExample>().score=score;
        GetComponent<PlayServiceExample>().submitScore(); 
    }

    public void ShowAchievements()
    {
        GetComponent<PlayServiceExample>().showAchievementsUI();
    }
    #region Achievements
    public void SubmitAchievements(int id)
    {
        // Each branch saves the key it checks, so once an id has been unlocked, a later call with
        // the same id matches no branch and does nothing. Ids outside 1 to 5 also do nothing.
        if ((id == 1) && (!ES2.Exists("TEST_ACHIEVEMENT_1_ID")))
        {
            ES2.Save(TEST_ACHIEVEMENT_1_ID, "TEST_ACHIEVEMENT_1_ID");
            SA_Singleton<GooglePlayManager>.instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_1");
        }
        else if ((id == 2) && (!ES2.Exists("TEST_ACHIEVEMENT_2_ID")))
        {
            ES2.Save(TEST_ACHIEVEMENT_2_ID, "TEST_ACHIEVEMENT_2_ID");
            SA_Singleton<GooglePlayManager>.instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_2");
        }
        else if ((id == 3) && (!ES2.Exists("TEST_ACHIEVEMENT_3_ID")))
        {
            ES2.Save(TEST_ACHIEVEMENT_3_ID, "TEST_ACHIEVEMENT_3_ID");
            SA_Singleton<GooglePlayManager>.instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_3");
        }
        else if ((id == 4) && (!ES2.Exists("TEST_ACHIEVEMENT_4_ID")))
        {
            ES2.Save(TEST_ACHIEVEMENT_4_ID, "TEST_ACHIEVEMENT_4_ID");
            SA_Singleton<GooglePlayManager>.instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_4");

        }
        else if ((id == 5) && (!ES2.Exists("TEST_ACHIEVEMENT_5_ID")))
        {
            ES2.Save(TEST_ACHIEVEMENT_5_ID, "TEST_ACHIEVEMENT_5_ID");
            SA_Singleton<GooglePlayManager>.instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_5");

        }
	}
	#endregion




    public void PostTwitter()
    {
		StartCoroutine ( PostTwitterScreenshot());
    }

    IEnumerator PostTwitterScreenshot()
    {
        // Reading pixels has to wait until the frame has finished rendering, or the capture can
        // show an incomplete frame.
        yield return new WaitForEndOfFrame();

        int width  = Screen.width;
        int height = Screen.height;
        // The texture matches the current screen size: a 1920 by 1080 screen gives a 1920x1080 RGB
        // texture with no mipmaps, filled from the bottom-left origin.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply commits the pixels just read, so the texture holds them before it is passed to the
        // share call.
        tex.Apply();
			AndroidSocialGate.StartShareIntent("Fun Game....", "Mad Drift https://play.google.com/store/apps/details?id=com.garmetix.maddrift",tex,"");


        Destroy(tex);
    }

    public void PostFB()
    {
        StartCoroutine(PostFBScreenshot());
    }

    IEnumerator PostFBScreenshot()
    {
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
			// This is the same capture as in the other two share coroutines; only the last
			// argument to StartShareIntent differs.
			AndroidSocialGate.StartShareIntent("Fun Game....", "Mad Drift https://play.google.com/store/apps/details?id=com.garmetix.maddrift",tex,"facebook.katana");


        Destroy(tex);
    }

    public void ShareScreenShot()
    {

       StartCoroutine(PostScreenshot());
    }

    IEnumerator PostScreenshot()
    {
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
			AndroidSocialGate.StartShareIntent("Fun Game....", "Mad Drift https://play.google.com/store/apps/details?id=com.garmetix.maddrift",tex,"");


        Destroy(tex);
    }
}
