using UnityEngine;
using Xunit;

public class AudioTests
{
	// Job 20: a source starts after its delay, fades in to its maximum, then fades out and stops.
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
		for (int i = 0; i < 45; i++) Host.Step();
		Assert.False(source.isPlaying);
		for (int i = 0; i < 10; i++) Host.Step();
		Assert.True(source.isPlaying);
		Assert.InRange(source.volume, 0.01f, 0.2f);
		for (int i = 0; i < 50; i++) Host.Step();
		Assert.Equal(0.3f, source.volume);
		manager.stopMusic = true;
		for (int i = 0; i < 20; i++) Host.Step();
		Assert.True(source.isPlaying);
		for (int i = 0; i < 20; i++) Host.Step();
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
