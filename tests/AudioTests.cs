/*
 * Drives one AudioManager on a bare GameObject through a delayed fade-in and fade-out, then an
 * immediate play and stop, checking the AudioSource at set times.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
	// A source starts after its delay, fades in to its maximum, then fades out and stops.
	[Fact]
	public void MusicStartsAfterItsDelayFadesInAndFadesOut()
	{
		Host.Reset();
		GameObject music = new GameObject("music");
		AudioSource source = music.AddComponent<AudioSource>();
		AudioManager manager = music.AddComponent<AudioManager>();
		Host.Load();
		manager.maxVolume = 0.3f;
		manager.delay = 1;
		manager.fade = true;
		manager.playMusic = true;
		// Game.Run takes 50 steps a second, so these 45 steps fall just short of the 1 s delay,
		// and the 10 steps below pass it.
		Game.Run(0.9f);
		Assert.False(source.isPlaying);
		Game.Run(0.2f);
		Assert.True(source.isPlaying);
		Assert.InRange(source.volume, 0.01f, 0.2f);
		Game.Run(1f);
		Assert.Equal(0.3f, source.volume);
		manager.stopMusic = true;
		Game.Run(0.4f);
		Assert.True(source.isPlaying);
		Game.Run(0.4f);
		Assert.False(source.isPlaying);
		manager.playMusic = true;
		manager.fade = false;
		manager.delay = 0;
		Host.Step();
		manager.stopMusic = true;
		Host.Step();
		Assert.False(source.isPlaying);
	}
}
