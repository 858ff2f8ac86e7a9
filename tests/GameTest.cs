/*
 * A shared base for the game tests. Before each test it resets the engine stub, registers the
 * scenes and resets the game's static flags and stats; after each test it checks that no script
 * error was logged. It also offers helpers for loading a scene and inspecting sounds, tags and
 * drawn GUI text.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : System.IDisposable
{
	/// <summary>
	/// xUnit creates a new instance for each test, while these statics would otherwise carry over
	/// from the previous test.
	/// </summary>
	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
		moveairplane.speed = 0;
		moveairplane.gameover = 0;
		moveairplane.isgameoveryet = false;
		GameOverScript.isGameOver = false;
		PauseMenuScript.isPause = false;
		LevelManagerScript.isBaseDestroyed = false;
		BulletSpawnPoint.isAimLocked = BulletSpawnPoint.inRange = false;
		stats.missileFired = stats.TargetDestroyed = stats.score = 0;
	}

	// No script may have failed in a frame.
	public void Dispose() { Assert.Empty(Engine.errors); }

	/// <summary>
	/// One step runs the loaded scene's first frame, so tests can assert on it at once.
	/// </summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
	}

	protected static bool Playing(string name) { return Find<AudioSource>(name).isPlaying; }

	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	protected static bool Drawn(string text) { return GUI.controls.Any(c => c.text == text); }
}
