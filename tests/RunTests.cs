/*
 * Drives car and bike runs step by step and checks how a run starts, how the car steers, where
 * skid marks lie and how the track renews ahead of the car. Several tests make the rigidbody
 * kinematic and move the car by hand, so physics adds no movement or rotation to what is measured.
 * Positions are compared through ToString, which rounds the components.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	static float Yaw(Transform t)
	{
		return Yaw(t.rotation);
	}

	/// <summary>
	/// Gives the heading in degrees about the vertical axis as Atan2(x, z) of the rotated +z
	/// vector, so 0 faces +z and turning toward +x is positive; forward (1, 0, 0) gives 90.
	/// </summary>
	static float Yaw(Quaternion q)
	{
		Vector3 forward = q * new Vector3(0, 0, 1);
		return (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI);
	}

	static GameObject[] Tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag);
	}

	// Mode select, then the first car run waits 3 s behind the tutorial; the model is
	// built, the car pushed up to about 200, followed by the score, camera and back line.
	[Fact]
	public void CarRunStartsAfterTheTutorialAndIsFollowed()
	{
		GamePlayGlobal g = Game.Launch();
		Game.Run(1.5f);
		Game.Click("GamePlayGlobal", "Play_Click");
		Assert.Equal(new[] { "modeunlock" }, Game.Shown());
		Game.Click("GamePlayGlobal", "Changemode_close");
		Assert.Equal(new[] { "MainMenucanvas" }, Game.Shown());
		Game.Click("GamePlayGlobal", "Play_Click");
		Game.Click("GamePlayGlobal", "CarMode_Click");
		Assert.Equal(new[] { "Gameplaycanvas", "tutorialcanvas" }, Game.Shown());
		Assert.Equal(1, Game.Count("Ads: banner hidden"));
		Car car = Car.instance;
		Assert.Equal("Car1(Clone)", car.carRenderObject.name);
		Assert.Same(car.transform, car.carRenderObject.transform.parent);
		// These 145 steps stay just under the 3 s that the tutorial holds the car at z 0, and the
		// 10 steps below pass it.
		Game.Run(2.9f);
		Assert.Equal(0, car.transform.position.z);
		Game.Run(0.2f);
		Assert.Equal(new[] { "Gameplaycanvas" }, Game.Shown());
		Assert.True(car.transform.position.z > 0);
		Game.Run(0.6f);
		Assert.InRange(car.rb.velocity.magnitude, 180, 215);
		Vector3 at = car.transform.position;
		// The score is the distance in hundreds, truncated: z 157.3 shows 1.
		Assert.Equal(((int)(at.z / 100)).ToString(), g.currentScore.text);
		Assert.Equal(new Vector3(at.x / 2, 160, at.z - 70).ToString(), Camera.main.transform.position.ToString());
		Assert.InRange(at.z - car.backLine.transform.position.z, 80, 85);
		Assert.True(g.gameMusic.GetComponent<AudioSource>().isPlaying);
		Assert.False(g.menuMusic.GetComponent<AudioSource>().isPlaying);
		Assert.False(car.ParticleCar.activeInHierarchy);
		Assert.True(g.leftpanel.activeInHierarchy && g.rightpanel.activeInHierarchy);
	}

	// Keys and touch areas turn the car at a rate ramping from 150 to 500 degrees a second
	// and angle the front wheels; the wheels spin, except on car 1.
	[Fact]
	public void SteeringTurnsTheCarAndTheWheels()
	{
		Car car = Game.StartRun();
		Game.Run(0.4f);
		car.rb.isKinematic = true;
		Host.held.Add(KeyCode.A);
		float yaw = Yaw(car.transform);
		Host.Step();
		// One 0.02 s step at the opening rate of about 156 degrees a second; A turns toward -x, so
		// the yaw drops by about 3.1.
		Assert.Equal(-156 * 0.02f, Yaw(car.transform) - yaw, 1);
		Assert.Equal(-30, Yaw(car.wheel1.transform.localRotation), 1);
		// Another 75 held steps ramp the rate up to its 500 cap, which is 10 degrees a step.
		Game.Run(1.5f);
		yaw = Yaw(car.transform);
		Host.Step();
		Assert.Equal(-500 * 0.02f, Yaw(car.transform) - yaw, 1);
		Host.held.Clear();
		Host.Step();
		car.SendMessage("RightTriggerDown", null, SendMessageOptions.RequireReceiver);
		yaw = Yaw(car.transform);
		Host.Step();
		Assert.Equal(156 * 0.02f, Yaw(car.transform) - yaw, 1);
		Assert.Equal(30, Yaw(car.wheel2.transform.localRotation), 1);
		car.SendMessage("LeftTriggerDown", null, SendMessageOptions.RequireReceiver);
		// Pressing the left trigger clears the right turn, and releasing it leaves neither, so the
		// next step keeps the yaw to three decimals.
		Assert.False(car.rotateRight);
		car.SendMessage("LeftTriggerUp", null, SendMessageOptions.RequireReceiver);
		yaw = Yaw(car.transform);
		Host.Step();
		Assert.Equal(yaw, Yaw(car.transform), 3);

		// The rear wheel of car 1 keeps its rotation even while the car moves.
		Quaternion back = car.wheel3.transform.localRotation;
		car.rb.velocity = new Vector3(0, 0, 10);
		Host.Step();
		Assert.Equal(back, car.wheel3.transform.localRotation);
		// A fresh install with the bike unlocked lets CarClick pick car 2, whose wheel does turn
		// each step.
		car = Game.StartRun(bikeunlock: 2);
		Game.Click("GamePlayGlobal", "CarClick", 2);
		Game.Click("GamePlayGlobal", "CarMode_Click");
		Game.Run(0.6f);
		Assert.Equal("Car2(Clone)", car.wheel3.transform.parent.name);
		back = car.wheel3.transform.localRotation;
		Host.Step();
		Assert.NotEqual(back, car.wheel3.transform.localRotation);
	}

	// Marks are laid while skidding, by mode, and removed 100 behind the camera.
	[Fact]
	public void SkidMarksTrailTheCar()
	{
		Car car = Game.StartRun();
		Game.Run(0.5f);
		GameObject[] marks = Tagged("DriftSprite");
		Assert.True(marks.Length > 10);
		Assert.All(marks, m => Assert.Equal("Skid1(Clone)", m.name));
		Assert.True(marks[0].GetComponent<Renderer>().enabled);
		Game.Run(1f);
		// The test allows 5 units past the 100 behind the camera where marks are removed.
		Assert.All(Tagged("DriftSprite"), m => Assert.True(m.transform.position.z >= Camera.main.transform.position.z - 105));
		Game.StartRun("BikeMode_Click", 2);
		Host.Step();
		Assert.Equal("Skid0(Clone)", Tagged("DriftSprite")[0].name);
	}

	// Ground, walls and rows of four ahead, removed once behind and replaced; rows get
	// denser after 15 s and 30 s; a colour theme at each track start.
	[Fact]
	public void TrackRunsOnWithoutEnd()
	{
		Game.Launch();
		// Before any run the track already has ground at z 0 and 600, walls at x ±105 in pairs 90
		// apart, and twenty obstacles.
		Assert.Equal(new[] { 0f, 600f }, Tagged("Untagged").Where(go => go.name == "Ground(Clone)").Select(go => go.transform.position.z));
		GameObject[] walls = Tagged("Wall");
		Assert.Equal(10, walls.Length);
		Assert.All(walls, w => Assert.Equal(105, Math.Abs(w.transform.position.x)));
		Assert.Equal(new[] { 36f, 36f, 126f, 126f, 216f }, walls.Take(5).Select(w => w.transform.position.z));
		Assert.Equal(20, Tagged("Obsticle").Length);
		Car car = Game.StartRun();
		car.rb.isKinematic = true;
		// At 4 units a step, 33 s covers 6600 units and passes both density changes, at 15 s and
		// 30 s.
		for (int i = 0; i < 50 * 33; i++)
		{
			car.transform.position = car.transform.position + new Vector3(0, 0, 4);
			Host.Step();
			float camera = Camera.main.transform.position.z;
			Assert.DoesNotContain(Tagged("Obsticle"), o => o.transform.position.z < camera - 104);
			Assert.DoesNotContain(Tagged("Wall"), w => w.transform.position.z < camera - 4);
		}
		float z = car.transform.position.z;
		Assert.Contains(Tagged("Wall"), w => w.transform.position.z > z);
		Assert.Contains(Tagged("Obsticle"), o => o.transform.position.z > z + 100);
		Assert.Contains(Tagged("Untagged"), go => go.name == "Ground(Clone)" && go.transform.position.z > z);
		GameObject[] stones = Tagged("Obsticle");
		// The last 24 obstacles are six rows of four, so every 4th one gives one z per row; after
		// the first gap, each row must follow the one before by 80 to 84.
		float[] rows = stones.Skip(stones.Length - 24).Where((o, i) => i % 4 == 0).Select(o => o.transform.position.z).ToArray();
		Assert.All(rows.Zip(rows.Skip(1), (a, b) => b - a).Skip(1), gap => Assert.InRange(gap, 80, 84));
	}
}
