/*
 * Drives the main menu, jet selection, mode selection and level selection screens through the test
 * engine. The tests check sprite states, PlayerPrefs values, opened URLs and which scene loads
 * next. OpenMenu and OpenJets load a scene and return its controller component. The tests then
 * call its button methods directly and read the shared PlayerPrefs keys: Sounds, Effects,
 * showRate, AlreadyRated, PlayerCash, PlaneN, JetNumber, GameMode, LevelsUnlocked and
 * LevelClicked. A scene change requested by a button shows in loadedLevelName only after the next
 * Engine.Step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests : GameTest
{
	/// <summary>
	/// Button state is read from its Image sprite's name, for example "musicon" or "effectsoff".
	/// </summary>
	static string Sprite(GameObject button) { return button.GetComponent<Image>().sprite.name; }

	MainMenuScript OpenMenu()
	{
		Load("Main Menu");
		return Find<MainMenuScript>("Main Menu");
	}

	newJetSelection OpenJets()
	{
		Load("Jet Selection");
		return Find<newJetSelection>("Jet Selection");
	}

	[Fact]
	public void M1_MainMenuOpens()
	{
		// With Effects set to 1, the effects button is expected to show "effectsoff" while music
		// stays on. Both settings buttons start hidden, and opening the menu sets showRate to 1.
		PlayerPrefs.SetInt("Effects", 1);
		MainMenuScript menu = OpenMenu();
		Assert.True(Playing("MM"));
		Assert.Equal("musicon", Sprite(menu.musicbtn));
		Assert.Equal("effectsoff", Sprite(menu.effectsbtn));
		Assert.False(menu.musicbtn.activeSelf || menu.effectsbtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("showRate"));
		// With effects off, the menu's jet sound must not play during the first three seconds.
		Frames(3);
		Assert.False(Playing("jetSound"));
	}

	[Fact]
	public void M1_JetSoundAfterTwoSecondsAndEveryFour()
	{
		// Sounds set to 1 mutes the MM music but not the jet sound. The jet sound is silent at 1.9
		// s, plays by 2.1 s, and after a pause plays again by 6.0 s.
		PlayerPrefs.SetInt("Sounds", 1);
		OpenMenu();
		Assert.False(Playing("MM"));
		Frames(1.9f);
		Assert.False(Playing("jetSound"));
		Frames(0.2f);
		Assert.True(Playing("jetSound"));
		Find<AudioSource>("jetSound").Pause();
		Frames(3.9f);
		Assert.True(Playing("jetSound"));
	}

	[Fact]
	public void M2_SoundSettings()
	{
		MainMenuScript menu = OpenMenu();
		// Settings toggles both sound buttons and the gear sprite. Sounds and Effects each flip
		// their PlayerPrefs value between 0 and 1, and sounds also stops or restarts MM.
		menu.settings();
		Assert.True(menu.musicbtn.activeSelf && menu.effectsbtn.activeSelf);
		Assert.Equal("settingoff", Sprite(menu.settingsbtn));
		menu.settings();
		Assert.False(menu.musicbtn.activeSelf || menu.effectsbtn.activeSelf);
		Assert.Equal("settingon", Sprite(menu.settingsbtn));
		menu.sounds();
		Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
		Assert.False(Playing("MM"));
		Assert.Equal("musicoff", Sprite(menu.musicbtn));
		menu.sounds();
		Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
		Assert.True(Playing("MM"));
		menu.Effects();
		Assert.Equal(1, PlayerPrefs.GetInt("Effects"));
		Assert.Equal("effectsoff", Sprite(menu.effectsbtn));
		menu.Effects();
		Assert.Equal(0, PlayerPrefs.GetInt("Effects"));
		Assert.Equal("effectson", Sprite(menu.effectsbtn));
	}

	[Fact]
	public void M3_Play()
	{
		MainMenuScript menu = OpenMenu();
		// Play toggles the two mode buttons. DogMode stores GameMode 1, and CompaignMode stores 0,
		// shows the loading image and opens Jet Selection on the next step.
		menu.play();
		Assert.True(Shown("Compaignbtn") && Shown("Dogbtn"));
		Assert.Equal("playOff", Sprite(GameObject.Find("Play")));
		menu.play();
		Assert.False(Shown("Compaignbtn") || Shown("Dogbtn"));
		Assert.Equal("playOn", Sprite(GameObject.Find("Play")));
		menu.DogMode();
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		menu.CompaignMode();
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		Assert.True(Find<Image>("loading").enabled);
		Engine.Step();
		Assert.Equal("Jet Selection", Application.loadedLevelName);
	}

	[Fact]
	public void M4_Links()
	{
		MainMenuScript menu = OpenMenu();
		// Each link button is checked only for a fragment of the URL it opens.
		menu.rateus();
		Assert.Contains("details?id=", Application.openedURL);
		menu.moreapps();
		Assert.Contains("developer?id=", Application.openedURL);
		menu.fb();
		Assert.Contains("facebook.com", Application.openedURL);
	}

	[Fact]
	public void M5_RateUsDialog()
	{
		// With showRate at 3, the rate dialog opens and hides every menu button. notnowfunction
		// brings the buttons back without setting AlreadyRated. disableall hides them again before
		// likeitfunction runs.
		PlayerPrefs.SetInt("showRate", 3);
		OpenMenu();
		RateUsScript rate = Find<RateUsScript>("RateUs");
		Assert.False(Shown("Play") || Shown("rateus") || Shown("moreapps") || Shown("FacebookButton") || Shown("settingsbtn"));
		rate.notnowfunction();
		Assert.True(Shown("Play") && Shown("rateus") && Shown("moreapps") && Shown("FacebookButton") && Shown("settingsbtn"));
		Assert.False(Shown("RateUs"));
		Assert.Equal(0, PlayerPrefs.GetInt("AlreadyRated"));
		rate.disableall();
		rate.likeitfunction();
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.Contains("details?id=", Application.openedURL);
		Assert.True(Shown("Play") && Shown("settingsbtn"));
	}

	[Theory]
	[InlineData(2, 0, false)]
	[InlineData(6, 0, true)]
	[InlineData(6, 1, false)]
	public void M5_RateUsOnlyEveryThirdLaunchUntilRated(int launches, int rated, bool shown)
	{
		// The dialog shows for 6 launches but not for 2, and it is suppressed once AlreadyRated is
		// 1. The Play button is shown exactly when the dialog is not.
		PlayerPrefs.SetInt("showRate", launches);
		PlayerPrefs.SetInt("AlreadyRated", rated);
		OpenMenu();
		Assert.Equal(shown, Shown("RateUs"));
		Assert.Equal(!shown, Shown("Play"));
	}

	[Fact]
	public void M6_BrowseJets()
	{
		PlayerPrefs.SetInt("PlayerCash", 1234);
		// Only jet 3 is owned. One step right shows jet 2 locked, and a second step shows jet 3
		// unlocked.
		PlayerPrefs.SetInt("Plane3", 1);
		newJetSelection jets = OpenJets();
		jets.right();
		Assert.True(jets.jet2Info.activeSelf && jets.Locked.activeSelf);
		Assert.False(jets.jet1Info.activeSelf || jets.jet3Info.activeSelf);
		jets.right();
		Assert.True(jets.jet3Info.activeSelf);
		Assert.False(jets.Locked.activeSelf);
		Vector3 start = GameObject.Find("maincamera").transform.position;
		Frames(1);
		Vector3 glided = GameObject.Find("maincamera").transform.position;
		// The camera is expected to glide right by at least one unit within a second, and 300 is
		// the upper bound of the check.
		Assert.InRange(glided.x, start.x + 1, 300);
		Assert.Equal("1234", jets.Cash.text);
	}

	[Fact]
	public void M6_BrowsingWrapsAtBothEnds()
	{
		newJetSelection jets = OpenJets();
		// Left from the first jet wraps to jet 6, which is locked. Right from jet 6 wraps back to
		// jet 1, which is unlocked.
		jets.left();
		Assert.True(jets.jet6Info.activeSelf && jets.Locked.activeSelf);
		Assert.False(jets.jet1Info.activeSelf);
		jets.right();
		Assert.True(jets.jet1Info.activeSelf);
		Assert.False(jets.jet6Info.activeSelf || jets.Locked.activeSelf);
	}

	[Fact]
	public void M7_BuyJet()
	{
		PlayerPrefs.SetInt("PlayerCash", 9000);
		newJetSelection jets = OpenJets();
		jets.right();
		jets.right();
		// Jet 3 costs 8000, so buying from 9000 leaves 1000. The dialog hides the arrows, notnow
		// restores them, and GoNext on a locked jet reopens the dialog.
		jets.locked();
		Assert.True(jets.BuyDialog.activeSelf);
		Assert.Equal("8000", jets.Price.text);
		Assert.False(jets.leftbtn.activeSelf || jets.rightbtn.activeSelf);
		jets.notnow();
		Assert.False(jets.BuyDialog.activeSelf);
		Assert.True(jets.leftbtn.activeSelf);
		jets.GoNext();
		Assert.True(jets.BuyDialog.activeSelf);
		jets.buy();
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerCash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Plane3"));
		Assert.False(jets.Locked.activeSelf || jets.BuyDialog.activeSelf);
	}

	[Fact]
	public void M7_BuyWithTooLittleCash()
	{
		// Jet 2 costs 5000 and the cash is 4999, one short. The buy fails, shows the
		// not-enough-cash dialog and changes neither the cash nor Plane2.
		PlayerPrefs.SetInt("PlayerCash", 4999);
		newJetSelection jets = OpenJets();
		jets.right();
		jets.GoNext();
		Assert.Equal("5000", jets.Price.text);
		jets.buy();
		Assert.True(jets.NotCashDialog.activeSelf);
		Assert.Equal(4999, PlayerPrefs.GetInt("PlayerCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Plane2"));
		jets.okbtn();
		Assert.False(jets.NotCashDialog.activeSelf || jets.BuyDialog.activeSelf);
	}

	[Theory]
	[InlineData(0, 0, 4, "Level Selection")]
	[InlineData(1, 1, 2, "SurvivalMode")]
	[InlineData(5, 0, 1, "Level Selection")]
	public void M8_ChooseJet(int rightSteps, int mode, int jetNumber, string scene)
	{
		// Plane2 and Plane6 are owned. 0 steps gives JetNumber 4, 1 step gives 2 and 5 steps gives
		// 1. GameMode 1 opens SurvivalMode, and 0 opens Level Selection.
		PlayerPrefs.SetInt("GameMode", mode);
		PlayerPrefs.SetInt("Plane2", 1);
		PlayerPrefs.SetInt("Plane6", 1);
		newJetSelection jets = OpenJets();
		for (int i = 0; i < rightSteps; i++)
			jets.right();
		jets.GoNext();
		Assert.Equal(jetNumber, PlayerPrefs.GetInt("JetNumber"));
		Engine.Step();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void M8_BackAndWatchVideo()
	{
		newJetSelection jets = OpenJets();
		jets.watchVideo();
		// watchVideo is only checked for recording its ad call on the Jet Selection object.
		Assert.Contains("watchVideoClicked", Find<AdsStandIn>("Jet Selection").asked);
		jets.back();
		Engine.Step();
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("CampaignMode", "Level Selection")]
	[InlineData("SurvivalMode", "SurvivalMode")]
	[InlineData("goback", "Jet Selection")]
	public void M9_ModeSelection(string button, string scene)
	{
		// The Mode Selection scene is built by hand. SendMessage calls the listener method named
		// by the button argument, and bgsound is expected to start on load.
		Engine.scenes["Mode Selection"] = () =>
		{
			Scenes.Make("bgsound", typeof(AudioSource));
			Scenes.Make("btnClick", typeof(AudioSource));
			Scenes.Make("loading", typeof(Image));
			Scenes.Make("Modes").AddComponent<ModeSelectionClickListener>();
		};
		Load("Mode Selection");
		Assert.True(Playing("bgsound"));
		GameObject.Find("Modes").SendMessage(button);
		Engine.Step();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void M10_LevelSelection()
	{
		Load("Level Selection");
		// With default progress there are nine locked-level children, and Lock2 and Lock10 are
		// hidden.
		Assert.Equal(9, GameObject.Find("LockedLevels").transform.childCount);
		Assert.False(Shown("Lock2") || Shown("Lock10"));
		Levelseletection levels = Find<Levelseletection>("Level Selection");
		// Level1 sets LevelsUnlocked to 1 when it is unset. Level7 stores its objective and loads
		// Level7.
		levels.Level1();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClicked"));
		Assert.StartsWith("Destroy Enemy Air Base", Levelseletection.ObjectiveMessage);
		levels.Level7();
		Assert.Equal(7, PlayerPrefs.GetInt("LevelClicked"));
		Assert.Equal("Find and Eliminate 5 enemy jets", Levelseletection.ObjectiveMessage);
		Engine.Step();
		Assert.Equal("Level7", Application.loadedLevelName);
	}

	[Fact]
	public void M10_LevelPastUnlockedShowsLockedDialog()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 5);
		Load("Level Selection");
		Levelseletection levels = Find<Levelseletection>("Level Selection");
		// Level1 is expected to leave a higher LevelsUnlocked value, here 5, unchanged.
		levels.Level1();
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
		// The lock check reads the tlevelsunlocked field. With it set to 3, Level4 opens the
		// locked dialog instead of loading.
		levels.tlevelsunlocked = 3;
		levels.Level4();
		Assert.True(Shown("LockedDialog"));
		Find<LockedScript>("Level Selection").OkBtn();
		Assert.False(Shown("LockedDialog"));
		levels.goback();
		Engine.Step();
		Assert.Equal("Jet Selection", Application.loadedLevelName);
	}
}
