/*
 * Drives the built level frame by frame through the engine and checks the camera swap, fading
 * walls, movement, gravity modes, timers, pick-up and hazard. xUnit makes a new instance for each
 * test, so every test starts from its own Level.Build. Near compares vectors by summed absolute
 * difference under 0.01, and Press queues one key before running the given frames.
 */
using System;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the engine stand-in's state is static.
public class JobTests {

	/// <summary>
	/// Field initialisers run in order, so the level exists before the Find calls below look up its
	/// objects.
	/// </summary>
	GameObject runner = Level.Build ();
	GravityController gravity = GameObject.Find ("Runner").GetComponent<GravityController> ();
	PlayerMovement movement = GameObject.Find ("Runner").GetComponent<PlayerMovement> ();
	LevelTimer levelTimer = GameObject.Find ("HUD").GetComponent<LevelTimer> ();
	Respawner hazard = GameObject.Find ("Hazard").GetComponent<Respawner> ();

	static void Near (Vector3 expected, Vector3 actual)
	{
		Vector3 off = expected - actual;
		Assert.True (Math.Abs (off.x) + Math.Abs (off.y) + Math.Abs (off.z) < 0.01f, expected + " != " + actual);
	}

	static void Press (string key, int frames)
	{
		Input.Press (key);
		Engine.Run (frames);
	}

	[Fact]
	public void FSwapsTo2DAndBack ()
	{
		Animation swap = movement.playerCam.animation;
		Transform view = movement.playerCam.transform;
		Press ("f", 1);
		Assert.Equal ((movement.audioScript.threeD_to_twoD, 1f), (view.audio.clip, swap["anim_PerspectiveSwap"].speed));
		// The swap clip has length 1 and speed 1, and gravity must stay at speed 5 with no pull
		// for as long as it plays.
		while (swap.isPlaying) {
			Assert.Equal ((5, 0), (gravity.speed, gravity.graviditet));
			Engine.Run (1);
		}
		Engine.Run (21);
		Assert.Equal ((50, 20), (gravity.speed, gravity.graviditet));
		Assert.True (view.parent == null && movement.flipped);
		Near (runner.transform.position - new Vector3 (0, 0, 23.5f), view.position);
		Assert.Equal (Quaternion.identity, view.rotation);

		Press ("f", 1);
		Assert.Same (runner.transform, view.parent);
		Assert.Equal ((movement.audioScript.twoD_to_threeD, -1f), (view.audio.clip, swap["anim_PerspectiveSwap"].speed));
		Engine.Run (51);
		Near (GameObject.Find ("cameraPosition").transform.position, view.position);
		Assert.False (movement.flipped);
	}

	[Fact]
	public void BackgroundWallsFadeInIn2DAndOutIn3D ()
	{
		GameObject[] walls = GameObject.FindGameObjectsWithTag ("background");
		Press ("f", 60);
		Assert.All (walls, wall => Assert.InRange (wall.renderer.material.color.a, 1, 1.06f));
		Press ("f", 40);
		Assert.All (walls, wall => Assert.InRange (wall.renderer.material.color.a, -0.06f, 0));
	}

	[Fact]
	public void StrafeAndBoostMove120AUnitASecond ()
	{
		Engine.Run (50);
		Vector3 start = runner.transform.position;
		Input.axes["Horizontal"] = 1;
		Engine.Run (10);
		// Ten frames move x by 7 at speed 35 and z by -24 at 120 a second, both over 0.2 s.
		Near (start + new Vector3 (7, 0, -24), runner.transform.position);
		Input.axes.Clear ();
		Input.axes["Boost"] = 1;
		Engine.Run (10);
		Near (start + new Vector3 (7 + 7 + 24, 0, -24), runner.transform.position);
	}

	[Fact]
	public void RespawnButtonMovesTheRunnerToTheSpawner ()
	{
		Engine.Run (20);
		Press ("Respawn", 1);
		Near (hazard.spawnPoint.position, runner.transform.position);
	}

	[Fact]
	public void GravityModesSetVelocityAndPull ()
	{
		Rigidbody body = runner.GetComponent<Rigidbody> ();
		Engine.Run (30);
		Assert.Equal ((35, 0.5f), (gravity.speed, runner.transform.position.y));
		Near (new Vector3 (35, -15, 0), body.velocity);
		Press ("q", 4);
		Assert.Equal (2, gravity.speed);
		Near (new Vector3 (15, 2, 0), body.velocity);
		Press ("e", 4);
		Near (new Vector3 (-15, -2, 0), body.velocity);
		Press ("w", 4);
		Near (new Vector3 (35, -15, 0), body.velocity);
	}

	[Fact]
	public void TimerSplitsTimeBetween3DAnd2D ()
	{
		Engine.Run (50);
		Press ("f", 100);
		// Fifty frames give 1 s in 3D, and the next hundred give about 2 s in 2D, so 1 of 3
		// seconds makes 33%.
		Assert.Equal ("Time in 3D:  1", GUI.labels[3]);
		Assert.StartsWith ("Time in 2D:  1.9", GUI.labels[4]);
		Assert.Equal (new[] { "% in 3D:  33", "% in 2D:  67" }, GUI.labels.GetRange (7, 2));
	}

	[Fact]
	public void LevelTimerShowsWholeSecondsAndScore ()
	{
		Engine.Run (60);
		Assert.Equal ("1", levelTimer.guiText.text);
		Assert.Equal (new[] { "fitta: 1", "KUK: 0" }, GUI.labels.GetRange (0, 2));
		Engine.Run (15);
		Assert.Equal ("KUK: 1", GUI.labels[1]);
	}

	[Fact]
	public void PickUpSpinsThenScoresAndGoes ()
	{
		Transform pickUp = GameObject.Find ("PickUp").transform;
		Engine.Run (10);
		Assert.NotEqual (Quaternion.identity, pickUp.rotation);
		Engine.Run (65);
		Assert.True (levelTimer.score == 1 && GameObject.Find ("PickUp") == null);
	}

	// Also: hasStop keeps the grounded runner at speed 0 until the respawn.
	[Fact]
	public void HazardKillsAndRespawnsASecondLater ()
	{
		while (levelTimer.death == 0)
			Engine.Run (1);
		Vector3 hit = runner.transform.position;
		Assert.True (gravity.hasStop && hazard.eksplosjon.active);
		// Forty-nine frames leave the runner still where it died, and the fiftieth moves it to the
		// spawner.
		Engine.Run (49);
		Assert.Equal (0, gravity.speed);
		Near (hit, runner.transform.position);
		Engine.Run (1);
		Near (hazard.spawnPoint.position, runner.transform.position);
		Assert.Equal ((false, 35, 1), (hazard.eksplosjon.active, gravity.speed, levelTimer.death));
	}

	[Fact]
	public void FDuringTheSwapIsIgnoredByTimerToo ()
	{
		// The second f comes ten frames into the swap, before the clip ends, so the view stays
		// flipped and 3D time stays at 0%.
		Press ("f", 10);
		Press ("f", 60);
		Assert.True (movement.flipped);
		Assert.Equal ("% in 3D:  0", GUI.labels[7]);
	}

	[Fact]
	public void OnlyThePlayerSetsOffPickUpAndHazard ()
	{
		Collider crate = new GameObject ("Crate").AddComponent<Collider> ();
		crate.gameObject.AddComponent<Rigidbody> ();
		crate.transform.position = GameObject.Find ("PickUp").transform.position;
		// Each one-frame run puts the crate, a body without the Player tag, inside a trigger, so
		// OnTriggerEnter fires for it, yet nothing may score, die or stop.
		Engine.Run (1);
		crate.transform.position = hazard.transform.position;
		Engine.Run (1);
		Assert.NotNull (GameObject.Find ("PickUp"));
		Assert.Equal ((0, 0, 35f, false), (levelTimer.score, levelTimer.death, gravity.speed, hazard.eksplosjon.active));
	}
}
