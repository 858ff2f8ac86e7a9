// The start: plays the engine's part for one session, from the main menu to a won first level, and
// prints one line a step with what the scripts changed.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

static class Program
{
	static void Say(string step, string what) { Console.WriteLine(step.PadRight(28) + what); }

	static int Main()
	{
		// Register has to run first. A scene load looks up its builder in Engine.scenes, and a
		// name with no builder leaves an empty world, so every Find below would throw.
		Scenes.Register();
		// LoadLevel only records the name. The scene is built at the start of the next
		// Engine.Step, which Frames supplies.
		Application.LoadLevel("Main Menu");
		// 2.1 seconds rounds to 126 steps of 1/60 s. The first step builds the menu and calls
		// Start on its scripts, and the rest let them run.
		Frames(2.1f);
		var menu = Find<MainMenuScript>("Main Menu");
		Say("Main Menu opens", "MM playing " + Find<AudioSource>("MM").isPlaying + ", jetSound playing " + Find<AudioSource>("jetSound").isPlaying
			+ ", showRate " + PlayerPrefs.GetInt("showRate"));
		menu.settings();
		Say("settings()", "music and effects buttons shown " + Shown("musicbtn") + ", icon " + Find<Image>("settingsbtn").sprite.name);
		menu.sounds();
		Say("sounds()", "Sounds " + PlayerPrefs.GetInt("Sounds") + ", MM playing " + Find<AudioSource>("MM").isPlaying);
		menu.sounds();
		Say("sounds()", "Sounds " + PlayerPrefs.GetInt("Sounds") + ", MM playing " + Find<AudioSource>("MM").isPlaying);
		menu.play();
		Say("play()", "Campaign and Dogfight shown " + Shown("Compaignbtn") + ", Play image " + Find<Image>("Play").sprite.name);
		menu.CompaignMode();
		// A load that a script asks for also waits for the next step, so the scene name is read
		// after 0.1 s, which is 6 steps.
		Frames(0.1f);
		Say("CompaignMode()", "GameMode " + PlayerPrefs.GetInt("GameMode") + ", scene " + Application.loadedLevelName);

		// Loading destroyed the previous scene's objects, so each scene's scripts are looked up
		// again after it loads.
		var jets = Find<newJetSelection>("Jet Selection");
		jets.right();
		Say("right()", "jet2Info shown " + Shown("jet2Info") + ", Locked shown " + Shown("Locked"));
		jets.GoNext();
		Say("GoNext()", "buy dialog shown " + Shown("BuyDialog") + ", price " + jets.Price.text);
		jets.buy();
		Say("buy()", "PlayerCash " + PlayerPrefs.GetInt("PlayerCash") + ", not-enough-cash dialog shown " + Shown("NotCashDialog"));
		jets.okbtn();
		Say("okbtn()", "dialog shown " + Shown("NotCashDialog") + ", arrows shown " + Shown("rightbtn"));
		jets.left();
		Say("left()", "jet1Info shown " + Shown("jet1Info") + ", Locked shown " + Shown("Locked"));
		jets.GoNext();
		Frames(0.1f);
		Say("GoNext()", "JetNumber " + PlayerPrefs.GetInt("JetNumber") + ", scene " + Application.loadedLevelName);

		Find<Levelseletection>("Level Selection").Level1();
		Frames(0.1f);
		Say("Level1()", "LevelClicked " + PlayerPrefs.GetInt("LevelClicked") + ", LevelsUnlocked " + PlayerPrefs.GetInt("LevelsUnlocked")
			+ ", scene " + Application.loadedLevelName);
		Say("objective dialog", Find<Text>("levelnumber").text + ": " + Find<Text>("objectiveText").text.Replace("\n", ""));
		Find<ObjectiveDialog>("ObjectiveDialog").OkBtn();
		Say("OkBtn()", "throttle, guns, missile and pause shown " + (Shown("Slider") && Shown("Bullet") && Shown("Missile") && Shown("Pause")));
		// moveairplane copies the slider into speed on each Update and moves the jet forward by
		// speed times deltaTime. At a time scale of 1, the jet has gone about 150 units after 60
		// steps.
		Find<Slider>("Slider").value = 150;
		Frames(1);
		Say("throttle to 150", "speed " + moveairplane.speed + ", jet at " + GameObject.Find("new jet").transform.position
			+ ", planeSound playing " + Find<AudioSource>("planeSound").isPlaying);

		var launcher = Find<BulletSpawnPoint>("new jet");
		var target = Find<EnemyBase>("Enemy Base");
		// Game time bounds the loop, so a missile that never lands ends it after 60 seconds
		// instead of hanging.
		while (target.health > 0 && Time.time < 60)
		{
			int fired = stats.missileFired, health = target.health;
			if (BulletSpawnPoint.isAimLocked)
				launcher.fireMissile();
			Engine.Step();
			if (fired != stats.missileFired)
				Say("fireMissile()", "missiles fired " + stats.missileFired + ", locked on " + launcher.currentObject.name);
			if (health != target.health)
				Say("missile hits", "base health " + target.health + ", health bar " + target.healthImg.transform.localScale.x);
		}
		// GameWin is built hidden, so Shown stays false until a script activates the panel. The
		// 80-second limit again keeps the loop finite.
		while (!Shown("GameWin") && Time.time < 80)
			Engine.Step();
		Say("win panel shows", "missiles fired " + Find<Text>("MissileFired").text + ", targets destroyed " + Find<Text>("TargetDestroyed").text
			+ ", bonus " + Find<Text>("Score").text + ", PlayerCash " + PlayerPrefs.GetInt("PlayerCash"));
		Find<GameWinScript>("GameWin").Next();
		// One step lets any scene load requested by Next take effect before the name is printed.
		Engine.Step();
		Say("Next()", "LevelClicked " + PlayerPrefs.GetInt("LevelClicked") + ", scene " + Application.loadedLevelName);

		foreach (string error in Engine.errors)
			Console.WriteLine("error: " + error);
		// Every logged error, either an exception a script threw or a SendMessage with no
		// receiver, makes the exit code 1.
		return Engine.errors.Count == 0 ? 0 : 1;
	}
}
