using UnityEngine;
using Xunit;

public class LaunchTests
{
	// The main menu alone, menu music after 1 s fading in to 0.3, the banner after 1 s, and
	// no network noted.
	[Fact]
	public void LaunchShowsTheMainMenuWithMusicAndBanner()
	{
		GamePlayGlobal g = Game.Launch();
		Assert.Equal(new[] { "MainMenucanvas" }, Game.Shown());
		AudioSource menu = g.menuMusic.GetComponent<AudioSource>();
		Game.Run(0.9f);
		Assert.False(menu.isPlaying);
		Assert.Equal(0, Game.Count("banner shown"));
		Game.Run(0.2f);
		Assert.True(menu.isPlaying);
		Assert.Equal(1, Game.Count("Ads: banner shown at the bottom"));
		Game.Run(2);
		Assert.Equal(0.3f, menu.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Interneton"));
		Assert.Same(g.soundonoff[0], g.sound.texture);
		Assert.True(g.lock_image.enabled);
		Assert.True(g.facebookbtn.activeInHierarchy);
		Assert.False(g.okbtn.activeInHierarchy);
	}

	// The saved mute state and best score are loaded at the next launch; no ads once removed.
	[Fact]
	public void LaunchLoadsSavedStateAndHonoursRemovedAds()
	{
		Game.Install();
		ES2.Save(true, "bmute");
		ES2.Save(12, "jIntHighScore1");
		PlayerPrefs.SetInt("adremove", 2);
		PlayerPrefs.SetInt("Interneton", 1);
		GamePlayGlobal g = Game.Load();
		Game.Run(2);
		Assert.True(g.mute);
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(g.soundonoff[1], g.soundGameover.texture);
		Assert.False(g.menuMusic.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(12, g.iHighestScore);
		Assert.Equal(0, Game.Count("Ads:"));
		Assert.Equal(0, PlayerPrefs.GetInt("Interneton"));
	}
}
