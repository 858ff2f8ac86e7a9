/*
 * Plays each level and the in-level menus through the test engine and checks the objective dialog,
 * pause, flying sound, game over, win and next-level flow. OpenLevel registers a small replacement
 * scene for a level, which holds a kills text and a group of frozen targets, and then loads it.
 * Most tests press OkBtn on the objective dialog before playing. Engine.Step and Frames advance
 * time. Scene loads requested by a button are checked only after the next Engine.Step, because the
 * switch happens then. Progress, cash and settings pass between scripts through PlayerPrefs and
 * static fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LevelTests : GameTest
{
	/// <summary>
	/// Picks the target group's name from the level number: 2 and 8 give "Enemy Bases", 3 gives
	/// "Ships" and every other level gives "Planes". For example, level 7 looks for its targets
	/// under "Planes".
	/// </summary>
	static string Group(int level) { return level == 2 || level == 8 ? "Enemy Bases" : level == 3 ? "Ships" : "Planes"; }

	// Level n with its goal's group of targets: the first, "Plane1", is the traitor that flees on 6 and 9.
	static void OpenLevel(int level, int targets)
	{
		// LevelClicked is stored before Load, so the level number is already in PlayerPrefs when
		// the scene is built.
		PlayerPrefs.SetInt("LevelClicked", level);
		// The builder replaces the normal "LevelN" scene. Once Load runs it, the test has a
		// "kills" Text and exactly `targets` children named Plane1 to PlaneN to count and destroy.
		Engine.scenes["Level" + level] = () =>
		{
			Scenes.Level();
			Scenes.Make("kills", typeof(Text));
			GameObject group = Scenes.Make(Group(level));
			// Every target's ConstantMover starts disabled, so targets stay where they are placed
			// until the game enables them. L7_ChaseStart checks that pressing Ok turns Plane1's
			// mover on.
			for (int i = 1; i <= targets; i++)
				Scenes.Child(group, "Plane" + i, typeof(ConstantMover)).GetComponent<ConstantMover>().enabled = false;
		};
		Load("Level" + level);
	}

	/// <summary>
	/// The flight controls count as shown only when the slider, the bullet button and the missile
	/// button are all active.
	/// </summary>
	static bool ControlsShown() { return Shown("Slider") && Shown("Bullet") && Shown("Missile"); }

	[Fact]
	public void L1_ObjectiveDialog()
	{
		// The objective text is a static that the dialog reads when the level opens, so it must be
		// set before OpenLevel.
		Levelseletection.ObjectiveMessage = "Find and Eliminate 5 enemy jets";
		OpenLevel(7, 10);
		Assert.Equal("Find and Eliminate 5 enemy jets", Find<Text>("objectiveText").text);
		Assert.Equal("Level 7", Find<Text>("levelnumber").text);
		// Until Ok is pressed, the controls and the pause button are all expected to stay hidden
		// behind the dialog.
		Assert.False(Shown("Slider") || Shown("Bullet") || Shown("Missile") || Shown("Pause"));
		Find<ObjectiveDialog>("ObjectiveDialog").OkBtn();
		Assert.Equal(1, PlayerPrefs.GetInt("OkBtn"));
		Assert.True(ControlsShown() && Shown("Pause"));
		Assert.False(Shown("ObjectiveDialog"));
	}

	[Fact]
	public void L1_L2_Level8KeepsTheGunsHidden()
	{
		// Level 8 uses the "Enemy Bases" group. Only the missile button is expected to appear, and
		// the bullet button stays hidden even after a pause and resume cycle.
		OpenLevel(8, 4);
		Assert.False(Shown("BulletFiring"));
		Find<ObjectiveDialog>("ObjectiveDialog").OkBtn();
		Assert.True(Shown("Missile"));
		Assert.False(Shown("Bullet"));
		PauseMenuScript menu = Find<PauseMenuScript>("GameManager");
		menu.pauseButtonClicked();
		menu.Resume();
		Assert.True(Shown("Missile"));
		Assert.False(Shown("Bullet"));
	}

	[Fact]
	public void L2_Pause()
	{
		OpenLevel(3, 20);
		PauseMenuScript menu = Find<PauseMenuScript>("GameManager");
		Find<ObjectiveDialog>("ObjectiveDialog").OkBtn();
		// The plane sound is started by hand, so the pause below can be seen stopping it.
		Find<AudioSource>("planeSound").Play();
		menu.pauseButtonClicked();
		Assert.True(Shown("PauseMenu") && PauseMenuScript.isPause);
		Assert.False(Shown("Slider") || Shown("Bullet") || Shown("Missile"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Playing("planeSound") || Playing("GP"));
		// Pausing is expected to make exactly one ad request, showPauseInter.
		Assert.Equal(new[] { "showPauseInter" }, Find<AdsStandIn>("PauseMenuAds").asked);
		menu.Resume();
		Assert.False(Shown("PauseMenu") || PauseMenuScript.isPause);
		Assert.True(ControlsShown());
		Assert.Equal(1, Time.timeScale);
		Assert.True(Playing("planeSound") && Playing("GP"));
	}

	[Theory]
	[InlineData("Retry", "Level3")]
	[InlineData("MainMenu", "Main Menu")]
	public void L2_RetryAndMainMenuFromPause(string button, string scene)
	{
		OpenLevel(3, 20);
		Find<ObjectiveDialog>("ObjectiveDialog").OkBtn();
		// Firing a missile and dropping health to 0 set the missile counter and the game-over
		// flags, so the checks after the button can show that Retry or MainMenu clears them.
		Find<BulletSpawnPoint>("new jet").fireMissile();
		Find<PlayerGetHit>("Player").health = 0;
		Frames(0.1f);
		PauseMenuScript menu = Find<PauseMenuScript>("GameManager");
		menu.pauseButtonClicked();
		// The method named by the button argument is invoked through reflection, so each
		// InlineData row drives a different pause-menu button.
		typeof(PauseMenuScript).GetMethod(button).Invoke(menu, null);
		Assert.Equal(1, Time.timeScale);
		Assert.False(moveairplane.isgameoveryet || PauseMenuScript.isPause || GameOverScript.isGameOver);
		Assert.Equal(0, moveairplane.gameover + stats.missileFired);
		Engine.Step();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// The game-over counter and the missile counter are checked together, and their sum is
	/// expected to be back to 0.
	/// </summary>
	[Fact]
	public void L3_Flying()
	{
		OpenLevel(4, 10);
		Assert.True(Playing("GP"));
		// With speed 150, one second of frames should carry the jet about 150 units along z. The
		// window from 149 to 151 allows for frame timing.
		Find<moveairplane>("new jet").Throttle.value = 150;
		Frames(1);
		Assert.Equal(150, moveairplane.speed);
		Assert.InRange(GameObject.Find("new jet").transform.position.z, 149, 151);
		Assert.True(Playing("planeSound"));
		Find<moveairplane>("new jet").Throttle.value = 50;
		// A throttle of 50 is expected to stop the engine sound on the next step. With Effects set
		// to 1, the sound stays off even at 150.
		Engine.Step();
		Assert.False(Playing("planeSound"));
		PlayerPrefs.SetInt("Effects", 1);
		Find<moveairplane>("new jet").Throttle.value = 150;
		Frames(0.1f);
		Assert.False(Playing("planeSound"));
	}

	[Fact]
	public void L3_PlayGPSoundsKeepsTheEngineSoundAtExactly100()
	{
		// The scene is built by hand with no Load: two audio sources plus PlayGPSounds, which
		// reads the static moveairplane.speed.
		Scenes.Make("GP", typeof(AudioSource));
		Scenes.Make("planeSound", typeof(AudioSource));
		Scenes.Make("Sounds", typeof(PlayGPSounds));
		// The trace goes 150 plays, 100 keeps playing, 50 stops, and 100 stays stopped. A speed of
		// exactly 100 neither starts nor stops the engine sound.
		float[] speeds = { 150, 100, 50, 100 };
		bool[] playing = { true, true, false, false };
		for (int i = 0; i < speeds.Length; i++)
		{
			moveairplane.speed = speeds[i];
			Engine.Step();
			Assert.Equal(playing[i], Playing("planeSound"));
		}
		// Setting Effects to 1 silences the engine sound, but the GP track is expected to keep
		// playing.
		PlayerPrefs.SetInt("Effects", 1);
		moveairplane.speed = 150;
		Engine.Step();
		Assert.False(Playing("planeSound"));
		Assert.True(Playing("GP"));
	}

	[Fact]
	public void L4_GameOver()
	{
		OpenLevel(4, 10);
		Find<AudioSource>("planeSound").Play();
		Find<PlayerGetHit>("Player").health = 0;
		Frames(0.1f);
		Assert.True(Shown("GameOver") && GameOverScript.isGameOver);
		Assert.False(Shown("Player") || Playing("planeSound"));
		// The game-over panel is hidden by hand and must stay hidden, so it is not reopened on
		// later frames.
		GameObject.Find("GameOver").SetActive(false);
		Frames(0.1f);
		Assert.False(Shown("GameOver"));
		// LevelCompleted is called and the counters are set to 3 before Retry. This shows that
		// Retry clears them, and the later check shows that the pending win screen never appears.
		Find<GameWinScript>("GameManager").LevelCompleted();
		stats.missileFired = stats.TargetDestroyed = 3;
		Find<GameOverScript>("GameManager").Retry();
		Assert.False(GameOverScript.isGameOver || moveairplane.isgameoveryet);
		Assert.Equal(0, moveairplane.gameover + stats.missileFired + stats.TargetDestroyed);
		Frames(1.1f);
		Assert.Equal("Level4", Application.loadedLevelName);
		Assert.True(Shown("ObjectiveDialog"));
		Assert.False(Shown("GameWin"));
	}

	[Theory]
	[InlineData(2, 2, 0, "")]
	[InlineData(3, 20, 10, "10 / 10")]
	[InlineData(4, 10, 5, "5 / 5")]
	[InlineData(5, 20, 10, "10 / 10")]
	[InlineData(6, 1, 0, "")]
	[InlineData(7, 10, 5, "5 / 5")]
	[InlineData(8, 4, 0, "4 / 4")]
	[InlineData(9, 1, 0, "")]
	public void L5_LevelGoals(int level, int targets, int goal, string kills)
	{
		// Targets are removed until goal + 1 are left, and then one more. For level 4 with 10
		// targets and a goal of 5, 4 are destroyed, leaving 6, and the last destroy leaves 5.
		OpenLevel(level, targets);
		Transform group = GameObject.Find(Group(level)).transform;
		// The loop counts on Destroy removing the child right away, because childCount has to drop
		// on each pass.
		while (group.childCount > goal + 1)
			Object.Destroy(group.GetChild(0).gameObject);
		Frames(2);
		Assert.False(Playing("LevelCompleteSound") || Shown("GameWin"));
		Object.Destroy(group.GetChild(0).gameObject);
		Engine.Step();
		Assert.True(Playing("LevelCompleteSound"));
		// After the completion sound is paused, one more step must not restart it, so it plays
		// once per win.
		Find<AudioSource>("LevelCompleteSound").Pause();
		Engine.Step();
		Assert.False(Playing("LevelCompleteSound"));
		Assert.Equal(kills, Find<Text>("kills").text);
		// The win screen opens about one second after completion, so 1.1 s is enough.
		Frames(1.1f);
		Assert.True(Shown("GameWin"));
		Assert.Equal(2000, PlayerPrefs.GetInt("PlayerCash"));
		Assert.Contains("LogLevelComplete " + level, Find<AdsStandIn>("PauseMenuAds").asked);
	}

	[Fact]
	public void L5_Level1CompletesWhenItsBaseIsDestroyed()
	{
		// Level 1 is loaded from its normal scene. It completes through the static isBaseDestroyed
		// flag, which is expected to be reset and to unlock level 2.
		PlayerPrefs.SetInt("LevelClicked", 1);
		Load("Level1");
		LevelManagerScript.isBaseDestroyed = true;
		Frames(1.1f);
		Assert.True(Shown("GameWin"));
		Assert.False(LevelManagerScript.isBaseDestroyed);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void L6_WinScreen()
	{
		// The score is expected to be 2070, and it is added to the starting cash: 100 + 2070 =
		// 2170.
		PlayerPrefs.SetInt("PlayerCash", 100);
		OpenLevel(4, 10);
		stats.missileFired = 6;
		stats.TargetDestroyed = 7;
		Find<GameWinScript>("GameManager").LevelCompleted();
		// The win screen must still be hidden at 0.9 s and shown by 1.1 s. Once it is shown, time
		// freezes at timeScale 0.
		Frames(0.9f);
		Assert.False(Shown("GameWin"));
		Frames(0.2f);
		Assert.True(Shown("GameWin"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("6 7 2070", Find<Text>("MissileFired").text + " " + Find<Text>("TargetDestroyed").text + " " + Find<Text>("Score").text);
		Assert.Equal(2170, PlayerPrefs.GetInt("PlayerCash"));
		Assert.False(ControlsShown() || Shown("Pause"));
		Assert.Equal(new[] { "ShowInter 0", "LogLevelComplete 4" }, Find<AdsStandIn>("PauseMenuAds").asked);
	}

	[Theory]
	[InlineData(1, 0, 2, "Destroy the communication system \n of both enemy bases")]
	[InlineData(2, 2, 3, "Enemy Ship have attacked. Destroy all 10 of them")]
	[InlineData(3, 7, 7, "Eliminate 5 enemy jet and rescue your airbase")]
	[InlineData(4, 4, 5, "Survive the attack from 10 enemy jets and destroy them all")]
	[InlineData(5, 5, 6, "One of the traitor from troops is escaping with secret. Chase them and take him down")]
	[InlineData(6, 6, 7, "Find and Eliminate 5 enemy jets")]
	[InlineData(7, 7, 8, "Destroy Enemy Bases using \nMissiles only")]
	[InlineData(8, 8, 9, "Chase and Destroy \n F35 Commando jet")]
	[InlineData(9, 9, 10, "Stay Alive and Destroy \n All Enemies")]
	public void L6_Next(int level, int unlocked, int unlockedAfter, string objective)
	{
		// OpenLevel(4) only provides a GameManager and a jet. LevelClicked is then set to the
		// level under test, and the throttle is raised to show that Next resets it to 0.
		OpenLevel(4, 10);
		PlayerPrefs.SetInt("LevelClicked", level);
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		Find<moveairplane>("new jet").Throttle.value = 150;
		// The registered builders are cleared so that OpenLevel's Level4 builder is not used when
		// Next loads Level4 after level 3.
		Engine.scenes.Clear();
		Find<GameWinScript>("GameManager").Next();
		Assert.Equal(objective, Levelseletection.ObjectiveMessage);
		Assert.Equal(level + 1, PlayerPrefs.GetInt("LevelClicked"));
		// LevelsUnlocked becomes the larger of its old value and level + 1. Level 1 with 0 gives
		// 2, and level 3 with 7 stays at 7.
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(0, Find<moveairplane>("new jet").Throttle.value);
		Engine.Step();
		Assert.Equal("Level" + (level + 1), Application.loadedLevelName);
	}

	[Theory]
	[InlineData(4, 4, 5)]
	[InlineData(3, 4, 4)]
	public void L6_MainMenuUnlocksOnlyFromTheHighestLevel(int level, int unlocked, int unlockedAfter)
	{
		OpenLevel(4, 10);
		PlayerPrefs.SetInt("LevelClicked", level);
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		Engine.Step();
		Engine.scenes.Clear();
		Find<GameWinScript>("GameManager").MainMenu();
		// MainMenu raises LevelsUnlocked only from the highest unlocked level. Level 4 with 4
		// gives 5, but level 3 with 4 stays at 4.
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("LevelsUnlocked"));
		Engine.Step();
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(6)]
	[InlineData(9)]
	public void L7_ChaseStart(int level)
	{
		// OkBtn is preset to 1 here, and pressing Ok is expected to leave it at 0.
		PlayerPrefs.SetInt("OkBtn", 1);
		OpenLevel(level, 1);
		Frames(0.5f);
		// Before Ok, the traitor Plane1 must not move, so it stays at x 0 through half a second of
		// frames.
		Assert.Equal(0, GameObject.Find("Plane1").transform.position.x);
		Find<ObjectiveDialog>("ObjectiveDialog").OkBtn();
		Frames(0.1f);
		// After Ok, the player's jet is expected to face a yaw of 270°, and Plane1's mover is
		// expected to carry it to between 7 and 8.9 on x within 0.1 s.
		Assert.Equal(270, GameObject.Find("new jet").transform.eulerAngles.y, 2);
		Assert.True(Find<ConstantMover>("Plane1").enabled);
		Assert.InRange(GameObject.Find("Plane1").transform.position.x, 7, 9);
		Assert.Equal(0, PlayerPrefs.GetInt("OkBtn"));
	}
}
