using UnityEngine;
using Xunit;

public class MenuTests
{
	// A locked bike opens the unlock canvas and shows the lock and the Facebook button; an
	// unlocked one starts a bike run and shows the OK button.
	[Fact]
	public void BikeModeOpensTheUnlockCanvasUntilTheBikeIsUnlocked()
	{
		GamePlayGlobal g = Game.Launch();
		Game.Click("GamePlayGlobal", "Play_Click");
		Game.Click("GamePlayGlobal", "BikeMode_Click");
		Host.Step();
		Assert.Equal(new[] { "modeunlock", "bikecanvas" }, Game.Shown());
		Assert.False(GamePlayGlobal.gamestart);
		Assert.True(g.lock_image.enabled);
		Game.Click("GamePlayGlobal", "Bike_Close");
		Assert.Equal(new[] { "modeunlock" }, Game.Shown());

		Car car = Game.StartRun("BikeMode_Click", 2);
		g = GamePlayGlobal.instance;
		Assert.Equal(new[] { "Gameplaycanvas" }, Game.Shown());
		Assert.Equal("Bike(Clone)", car.carRenderObject.name);
		Assert.False(g.lock_image.enabled);
		Assert.False(g.facebookbtn.activeInHierarchy);
		Assert.True(g.okbtn.activeInHierarchy);
		Game.Run(0.5f);
		Assert.True(car.transform.position.z > 0);
	}

	// A locked choice stores car 1, an unlocked one the car chosen, which the next car run
	// drives; the locks hide when unlocked or asked.
	[Theory]
	[InlineData(0, "Car1(Clone)")]
	[InlineData(2, "Car3(Clone)")]
	public void ChosenCarIsDrivenWhenUnlocked(int bikeunlock, string model)
	{
		Game.Install();
		PlayerPrefs.SetInt("bikeunlock", bikeunlock);
		GamePlayGlobal g = Game.Load();
		Game.Click("GamePlayGlobal", "ChooseCar_Click");
		Assert.Contains("ChooseCarCanvas", Game.Shown());
		Assert.Equal(bikeunlock != 2, g.CarLocks[0].activeInHierarchy);
		Game.Click("GamePlayGlobal", "CarClick", 3);
		Assert.Equal(bikeunlock == 2 ? 3 : 1, PlayerPrefs.GetInt("SelectCar"));
		Game.Click("GamePlayGlobal", "ChooseCar_Close");
		Assert.DoesNotContain("ChooseCarCanvas", Game.Shown());
		Game.Click("GamePlayGlobal", "LockDisable");
		Assert.False(g.CarLocks[1].activeInHierarchy);
		Game.Click("GamePlayGlobal", "CarMode_Click");
		Assert.Equal(model, Car.instance.carRenderObject.name);
	}

	// Mute silences all sound, turns both icons, stops the menu music and is remembered.
	[Fact]
	public void MuteIsToggledAndRemembered()
	{
		GamePlayGlobal g = Game.Launch();
		Game.Run(1.5f);
		Game.Click("GamePlayGlobal", "MuteGame");
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(g.soundonoff[1], g.sound.texture);
		Assert.Same(g.soundonoff[1], g.soundGameover.texture);
		Game.Run(2);
		Assert.False(g.menuMusic.GetComponent<AudioSource>().isPlaying);
		g = Game.Load();
		Assert.True(g.mute);
		Game.Click("GamePlayGlobal", "MuteGame");
		Assert.Equal(1, AudioListener.volume);
		Assert.Same(g.soundonoff[0], g.sound.texture);
		Game.Run(1.1f);
		Assert.True(g.menuMusic.GetComponent<AudioSource>().isPlaying);
		Assert.False(ES2.Load<bool>("bmute"));
	}

	// The purchase canvas; buying starts billing and asks 1 s later, never paid, so ads stay.
	[Fact]
	public void NoAdsPurchaseIsAskedButNeverPaid()
	{
		Game.Launch();
		Assert.Equal(1, Game.Count("Billing: started"));
		Game.Click("GamePlayGlobal", "Noadd_Click");
		Assert.Contains("purchasecanvas", Game.Shown());
		Game.Click("GamePlayGlobal", "Noadd_Close");
		Assert.DoesNotContain("purchasecanvas", Game.Shown());
		Game.Click("GamePlayGlobal", "Noadd_Click");
		Game.Click("GamePlayGlobal", "purchase_Click");
		Assert.DoesNotContain("purchasecanvas", Game.Shown());
		Assert.Equal(2, Game.Count("Billing: started"));
		Game.Run(0.9f);
		Assert.Equal(0, Game.Count("asked"));
		Game.Run(0.2f);
		Assert.Equal(1, Game.Count("purchase of com.rentemex.maddriftnoadds asked; not paid"));
		Game.Click("Myinapp", "Boost");
		Assert.Equal(2, Game.Count("not paid"));
		Assert.NotEqual(2, PlayerPrefs.GetInt("adremove"));
		Game.Click("jAddsReader", "ShowBanner");
		Assert.Equal(2, Game.Count("banner shown"));
	}

	// Leaderboard, achievements, and three shares of a capture taken at the end of the frame.
	[Fact]
	public void PlayServicesAndSharing()
	{
		Game.Launch();
		Game.Click("HighScoreManager", "ShowScores");
		Game.Click("HighScoreManager", "ShowAchievements");
		Assert.Equal(1, Game.Count("leaderboard shown"));
		Assert.Equal(1, Game.Count("achievements shown"));
		Game.Click("HighScoreManager", "ShareScreenShot");
		Game.Click("HighScoreManager", "PostTwitter");
		Game.Click("HighScoreManager", "PostFB");
		Assert.Equal(0, Game.Count("Share:"));
		Host.Step();
		Assert.Equal(3, Game.Count("Share: \"Fun Game....\" \"Mad Drift https://play.google.com/store/apps/details?id=com.garmetix.maddrift\" with a 1280x720 picture"));
		Assert.Equal(1, Game.Count("picture to facebook.katana"));
	}

	// Store links; Escape asks to quit, No stays, Yes quits and notes no network.
	[Fact]
	public void StoreLinksAndTheQuitDialog()
	{
		Game.Launch();
		Game.Click("GamePlayGlobal", "RateUs");
		Game.Click("GamePlayGlobal", "MoreGames");
		Assert.Equal(1, Game.Count("Open URL: https://play.google.com/store/apps/details?id=com.garmetix.maddrift&hl=en"));
		Assert.Equal(1, Game.Count("Open URL: https://play.google.com/store/apps/developer?id=RenteMex&hl=en"));
		Host.Step();
		Assert.False(AndroidDialog.Answer(AndroidDialogResult.YES));
		Host.pressed.Add(KeyCode.Escape);
		Host.Step();
		Assert.Equal(1, Game.Count("Dialog: Quit App"));
		Assert.True(AndroidDialog.Answer(AndroidDialogResult.NO));
		Assert.False(Host.quitting);
		Host.pressed.Add(KeyCode.Escape);
		Host.Step();
		PlayerPrefs.SetInt("Interneton", 1);
		Assert.True(AndroidDialog.Answer(AndroidDialogResult.YES));
		Assert.True(Host.quitting);
		Host.Quit();
		Assert.Equal(0, PlayerPrefs.GetInt("Interneton"));
	}
}
