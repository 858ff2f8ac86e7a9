/*
 * Control tests attach single input, camera and HUD scripts to bare objects, set the Input stub's
 * keys, axes, acceleration or mouse, advance frames, and check the resulting transforms,
 * velocities, emission rates, drawn labels and media timings.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class ControlTests : GameTest
{
	[Fact]
	public void K1_TiltSteering()
	{
		GameObject plane = Scenes.Make("Plane", typeof(AccelerometerRotator)), tilt = Scenes.Make("Tilt", typeof(AccelerometerTilter));
		Input.acceleration = new Vector3(0.5f, -0.5f, 0);
		Frames(0.5f);
		// An acceleration of (0.5, -0.5) held for 0.5 s gives yaw 45 on the rotator and x 330, z
		// 337.5 on the tilter.
		Assert.Equal(45, plane.transform.eulerAngles.y, 2);
		Assert.Equal(330, tilt.transform.eulerAngles.x, 2);
		Assert.Equal(337.5f, tilt.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void K2_KeySteering()
	{
		GameObject yaw = Scenes.Make("Yaw", typeof(KeyYawRotator)), q = Scenes.Make("Q", typeof(QKeyTranslator)), z = Scenes.Make("Z", typeof(ZKeyTranslator));
		GameObject mover = Scenes.Make("Mover", typeof(ConstantMover)), plane = Scenes.Make("Plane", typeof(Rigidbody));
		SteeringController steering = Scenes.Make("Wheel").AddComponent<SteeringController>();
		steering.Turn = 30;
		steering.plane = plane.rigidbody;
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.Q, KeyCode.RightAlt })
			Input.SetKey(key, true);
		Input.SetAxis("Horizontal", 0.5f);
		Frames(1);
		// After one second with A, Q, RightAlt and a horizontal axis of 0.5: yaw 50, Q mover at x
		// 60, mover at x 90, wheel at yaw 15 (half of Turn 30), plane velocity z 2.
		Assert.Equal(50, yaw.transform.eulerAngles.y, 2);
		Assert.Equal(60, q.transform.position.x);
		Assert.Equal(0, z.transform.position.x);
		Assert.Equal(90, mover.transform.position.x, 2);
		Assert.Equal(15, steering.transform.eulerAngles.y, 2);
		Assert.Equal(2, plane.rigidbody.velocity.z, 2);
		// A stays held, so A and D together must leave the yaw at 50; with the axis back at 0 the
		// wheel returns to 0.
		Input.SetKey(KeyCode.D, true);
		Input.SetKey(KeyCode.Z, true);
		Input.SetAxis("Horizontal", 0);
		Frames(1);
		Assert.Equal(50, yaw.transform.eulerAngles.y, 2);
		Assert.Equal(60, z.transform.position.x);
		Assert.Equal(0, steering.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void K3_CockpitHud()
	{
		GameObject plane = Scenes.Make("Plane", typeof(Rigidbody)), gear = Scenes.Make("gear"), cover = Scenes.Make("covergear");
		plane.transform.position = new Vector3(0, -12.9f, 0);
		plane.rigidbody.velocity = new Vector3(33.7f, 0, 0);
		CockpitHud hud = Scenes.Make("Hud").AddComponent<CockpitHud>();
		hud.plane = plane.transform;
		hud.gear = gear.transform;
		hud.covergear = cover.transform;
		Engine.Step();
		// Altitude -12.9 and speed 33.7 are drawn truncated as "-12" and "33".
		Assert.True(Drawn("-12") && Drawn("33") && Drawn("on") && gear.activeSelf);
		Assert.False(cover.activeSelf);
		GUI.Click("Landing Gear");
		Engine.Step();
		Assert.True(Drawn("off") && cover.activeSelf);
		Assert.False(gear.activeSelf);
	}

	[Fact]
	public void K4_Trail()
	{
		GameObject plane = Scenes.Make("Plane", typeof(Rigidbody));
		plane.rigidbody.velocity = new Vector3(0, 18, 24);
		TrailEmitter trail = Scenes.Make("Trail", typeof(ParticleSystem)).AddComponent<TrailEmitter>();
		trail.plane = plane.transform;
		trail.Trail = trail.GetComponent<ParticleSystem>();
		Engine.Step();
		// The plane's speed is 30 (from 18 and 24), and the asserted emission rate is 300.
		Assert.Equal(300, trail.Trail.emissionRate, 2);
	}

	[Fact]
	public void K5_CameraSmoothFollow()
	{
		GameObject target = Scenes.Make("Jet");
		target.transform.eulerAngles = new Vector3(0, 90, 0);
		CameraSmoothFollow follow = Scenes.Make("Camera").AddComponent<CameraSmoothFollow>();
		follow.target = target.transform;
		Engine.Step();
		// On the first step the camera turns only 4.5 of the target's 90 degrees; after 5 s it
		// sits at x -10, y 5, behind a target facing +x.
		Assert.Equal(4.5f, follow.transform.eulerAngles.y, 1);
		Assert.Equal(0.167f, follow.transform.position.y, 2);
		Frames(5);
		Assert.Equal(-10, follow.transform.position.x, 1);
		Assert.Equal(5, follow.transform.position.y, 1);
	}

	[Fact]
	public void K5_SmoothLookAt()
	{
		Scenes.Make("Target").transform.position = new Vector3(10, 0, 0);
		GameObject cam = Scenes.Make("Camera", typeof(Rigidbody));
		SmoothLookAt look = cam.AddComponent<SmoothLookAt>();
		look.target = GameObject.Find("Target").transform;
		Engine.Step();
		Assert.True(cam.rigidbody.freezeRotation);
		Assert.Equal(9, cam.transform.eulerAngles.y, 1);
		look.smooth = false;
		Engine.Step();
		Assert.Equal(90, cam.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void K6_Media()
	{
		Scenes.Make("playStartDialog", typeof(AudioSource)).audio.clip = new AudioClip { length = 3 };
		Scenes.Make("RogerThat", typeof(AudioSource));
		Scenes.Make("Media", typeof(playstartMusic), typeof(playMovie));
		GameObject temporary = Scenes.Make("Temporary", typeof(DestroyAfterDelay));
		// The dialog starts between 1.95 and 2.05 s, RogerThat between 4.95 and 5.05 s, and
		// Temporary is removed in that same window.
		Frames(1.95f);
		Assert.False(Playing("playStartDialog"));
		Assert.Equal("02.mp4", Handheld.moviePath);
		Frames(0.1f);
		Assert.True(Playing("playStartDialog"));
		Frames(2.9f);
		Assert.False(Playing("RogerThat"));
		Assert.True(temporary);
		Frames(0.1f);
		Assert.True(Playing("RogerThat"));
		Assert.False(temporary);
	}
}
