using System.Linq;
using UnityEngine;
using Xunit;

public class CrashTests
{
	// An obstacle, a wall or the back line stops the car, swaps the music for the crash
	// sound and breaks the car; 2 s later the track is rebuilt, the car is home and the game is over.
	[Theory]
	[InlineData("Obsticle")]
	[InlineData("Wall")]
	[InlineData("Finish")]
	public void CrashStopsTheRunAndResetsTheGame(string tag)
	{
		Car car = Game.StartRun();
		GamePlayGlobal g = GamePlayGlobal.instance;
		Game.Run(1.2f);
		GameObject model = car.carRenderObject;
		Game.CrashInto(tag);
		Assert.True(car.rb.isKinematic);
		Assert.Equal(0, car.rb.velocity.magnitude);
		Assert.True(g.gameMusic.GetComponent<AudioManager>().stopMusic);
		Assert.True(g.crashSFX.GetComponent<AudioSource>().isPlaying);
		GameObject[] pieces = GameObject.FindGameObjectsWithTag("CarPeices");
		Assert.Equal(3, pieces.Length);
		Assert.All(pieces, p => Assert.False(p.GetComponent<Rigidbody>().isKinematic));
		Assert.All(pieces, p => Assert.False(p.GetComponent<SphereCollider>().isTrigger));
		Vector3 crashedAt = car.transform.position;
		Game.Run(1.9f);
		Assert.Equal(crashedAt.ToString(), car.transform.position.ToString());
		Game.Run(0.2f);
		Assert.Equal(new[] { "Gameovercanvas" }, Game.Shown());
		Assert.Equal(new Vector3(0, 1.77f, 0).ToString(), car.transform.position.ToString());
		Assert.False(car.rb.isKinematic);
		Assert.False(model);
		Assert.All(GameObject.FindGameObjectsWithTag("CarPeices"), p => Assert.True(p.GetComponent<Rigidbody>().isKinematic));
		Assert.Equal(20, GameObject.FindGameObjectsWithTag("Obsticle").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("player"));
		Assert.Equal(1, Game.Count("submitted"));
	}

	// With the bike unlocked, a bike crash hides the bike and drops broken bike parts.
	[Fact]
	public void BikeCrashDropsBrokenBikeParts()
	{
		Car car = Game.StartRun("BikeMode_Click", 2);
		Game.Run(0.5f);
		GameObject bike = car.carRenderObject;
		Assert.Equal("Bike(Clone)", bike.name);
		Game.CrashInto("Obsticle");
		Assert.False(bike.activeInHierarchy);
		Assert.Equal("BrokenBike(Clone)", GameObject.FindWithTag("CarPeices").name);
		Game.Run(2);
		Assert.Null(GameObject.Find("BrokenBike(Clone)"));
		Assert.Equal("Bike(Clone)", GameObject.FindWithTag("player").name);
	}

	// The score and the best show; a new best is saved, posted and flagged; an interstitial
	// on every 4th game over; banner and menu music return; a replay builds a fresh model.
	[Fact]
	public void GameOverShowsScoresAndReplayStartsAFreshRun()
	{
		Car car = Game.StartRun();
		GamePlayGlobal g = GamePlayGlobal.instance;
		int[] scores = { 7, 3, 9, 2 };
		for (int run = 0; run < 4; run++)
		{
			if (run > 0)
			{
				GameObject old = GameObject.FindWithTag("player");
				Game.Click("GamePlayGlobal", "GameOverModeSelect");
				Assert.Contains("modeunlock", Game.Shown());
				Game.Click("GamePlayGlobal", "CarMode_Click");
				Assert.DoesNotContain("tutorialcanvas", Game.Shown());
				Host.Step();
				Assert.False(old);
				Assert.Single(GameObject.FindGameObjectsWithTag("player"));
				Assert.False(g.highscoreimage.enabled);
			}
			Host.Step();
			car.transform.position = new Vector3(0, 1.77f, scores[run] * 100 + 50);
			Game.CrashInto("Wall");
			Game.Run(2);
			Assert.Equal(scores[run].ToString(), g.Currentscore_txt.text);
			int best = scores.Take(run + 1).Max();
			Assert.Equal(best, ES2.Load<int>("jIntHighScore1"));
			Assert.Equal(run == 0 || run == 2, g.highscoreimage.enabled);
			Assert.Equal(run == 0 ? "0" : scores.Take(run).Max().ToString(), g.Highscore_txt.text);
			Assert.Equal(run == 3 ? 1 : 0, Game.Count("interstitial"));
			Assert.True(g.menuMusic.GetComponent<AudioManager>().playMusic);
		}
		Assert.Equal("9", g.HighestScore.text);
		Assert.Equal(2, Game.Count("submitted"));
		Assert.Equal(1 + 4, Game.Count("banner shown"));
		Game.Run(1);
		Assert.True(g.menuMusic.GetComponent<AudioSource>().isPlaying);
	}

	// Scores 20, 40, 60 and 100, and 50 in five runs, each unlock their achievement once
	// per install.
	[Fact]
	public void MilestonesUnlockAchievementsOncePerInstall()
	{
		Car car = Game.StartRun();
		car.rb.isKinematic = true;
		foreach (int score in new[] { 20, 40, 60, 100, 20 })
		{
			car.transform.position = new Vector3(0, 1.77f, score * 100 + 10);
			Game.Run(0.1f);
		}
		Assert.Equal(new[] { 1, 3, 4, 2 }, Game.output.ToString().Split('\n').Where(l => l.Contains("achievement")).Select(l => l[l.IndexOf("ID_") + 3] - '0'));
		for (int run = 1; run <= 5; run++)
		{
			car.transform.position = new Vector3(0, 1.77f, 5010);
			Game.Run(0.1f);
			Assert.Equal(run == 5 ? 1 : 0, Game.Count("YOUR_ACHIEVEMENT_ID_5"));
			Game.Click("GamePlayGlobal", "CarMode_Click");
			car.rb.isKinematic = true;
		}
		Game.Load();
		car = Car.instance;
		Game.Click("GamePlayGlobal", "CarMode_Click");
		car.rb.isKinematic = true;
		car.transform.position = new Vector3(0, 1.77f, 2010);
		Game.Run(0.1f);
		Assert.Equal(0, Game.Count("achievement"));
	}
}
