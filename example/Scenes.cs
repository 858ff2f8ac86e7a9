// The scenes that the session enters, built as the engine would load them: just the objects that their
// scripts find by name or are wired to. Art and sound are blank placeholders that have only a name.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Main Menu"] = MainMenu;
		Engine.scenes["Jet Selection"] = JetSelection;
		Engine.scenes["Level Selection"] = LevelSelection;
		// Level1 builds the shared level parts and puts its enemy base 2500 units ahead of the
		// jet.
		Engine.scenes["Level1"] = () => EnemyBase(2500);
	}

	// The host's play helpers that the start and the tests share.
	public static void Frames(float seconds)
	{
		// Rounds the seconds to whole 1/60 s steps, so 2.1 gives 126, 0.1 gives 6 and 1 gives 60.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Step();
	}

	/// <summary>
	/// A name that finds no object makes the GetComponent call throw a NullReferenceException
	/// rather than return null.
	/// </summary>
	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// True only when Find returns an object. Program uses it to see whether a panel built with
	/// Hidden has been activated.
	/// </summary>
	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	public static GameObject Make(string name, params Type[] components) { return new GameObject(name, components); }

	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject child = Make(name, components);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Returns its argument, so an object can be made and hidden inside one expression.
	/// </summary>
	public static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static void Sounds(params string[] names)
	{
		foreach (string name in names)
			Make(name, typeof(AudioSource));
	}

	static void Loading() { Make("loading", typeof(Image)).GetComponent<Image>().enabled = false; }

	// Adds the script and hands it the parts named like its GameObject fields, as the scene's inspector does.
	public static T Wire<T>(GameObject host, params GameObject[] parts) where T : Component
	{
		T script = host.AddComponent<T>();
		// Only public fields of type GameObject are filled, each from the part whose name matches
		// the field name ignoring case, so "GameOver" fills moveairplane.GameOver. Fields of other
		// types, such as a Slider or Text, are left for the caller. If two parts match one field,
		// the later part wins, and a part that matches no field is ignored.
		foreach (FieldInfo f in typeof(T).GetFields())
			foreach (GameObject part in parts)
				if (f.FieldType == typeof(GameObject) && string.Equals(f.Name, part.name, StringComparison.OrdinalIgnoreCase))
					f.SetValue(script, part);
		return script;
	}

	public static void MainMenu()
	{
		Sounds("MM", "btnClick", "jetSound");
		Loading();
		// RateUs is hidden before its children are added, so likeit and NotNowButton start
		// inactive with it.
		GameObject settings = Make("settingsbtn", typeof(Image)), rateUs = Hidden(Make("RateUs"));
		MainMenuScript menu = Wire<MainMenuScript>(Make("Main Menu"), Make("musicbtn", typeof(Image)), Make("effectsbtn", typeof(Image)),
			settings, rateUs, Hidden(Make("Compaignbtn")), Hidden(Make("Dogbtn")));
		// Each Sprite field gets a blank sprite named after the field, so the sprite name Program
		// prints shows which field a script assigned to an image.
		foreach (FieldInfo f in typeof(MainMenuScript).GetFields())
			if (f.FieldType == typeof(Sprite))
				f.SetValue(menu, new Sprite { name = f.Name });
		RateUsScript rate = Wire<RateUsScript>(rateUs, Child(rateUs, "likeit"), Child(rateUs, "NotNowButton"),
			Make("Play", typeof(Image)), Make("rateus"), Make("moreapps"), Make("FacebookButton"));
		// Neither field matches a part's name, so both are set by hand.
		rate.rateDialog = rateUs;
		rate.setting = settings;
	}

	public static void JetSelection()
	{
		Sounds("MM", "btnClick");
		for (int i = 1; i <= 6; i++)
			Make("plane" + i).transform.position = new Vector3(100 * i, 0, 0);
		Make("maincamera", typeof(Camera));
		string[] names = { "jet1Info", "jet2Info", "jet3Info", "jet4Info", "jet5Info", "jet6Info", "Locked", "BuyDialog", "NotCashDialog",
			"leftbtn", "rightbtn", "nextbtn", "backbtn" };
		newJetSelection jets = Wire<newJetSelection>(Make("Jet Selection", typeof(AdsStandIn)), Array.ConvertAll(names, name => Make(name)));
		// jet1Info stays shown while jet2Info to jet6Info start hidden. They are looked up by name
		// here, while still active.
		for (int i = 2; i <= 6; i++)
			Hidden(GameObject.Find("jet" + i + "Info"));
		// Price and Cash are Text fields, which Wire skips, so they are set here.
		jets.Price = Make("Price", typeof(Text)).GetComponent<Text>();
		jets.Cash = Make("Cash", typeof(Text)).GetComponent<Text>();
	}

	public static void LevelSelection()
	{
		Sounds("bgsound", "btnClick");
		Loading();
		GameObject host = Make("Level Selection"), locks = Make("LockedLevels"), dialog = Hidden(Make("LockedDialog"));
		for (int i = 2; i <= 10; i++)
			Child(locks, "Lock" + i);
		Wire<Levelseletection>(host, locks, dialog);
		Wire<LockedScript>(host, dialog);
	}

	// The parts every level has: the player's jet, its camera, the controls, the dialogs and panels.
	public static GameObject Level()
	{
		Sounds("btnClick", "planeSound", "GP", "MissileFiringSound", "ShipDestroySound", "LevelCompleteSound", "missionclear",
			"PlayerGetHit", "BulletFiringSound");
		Loading();
		Make("PauseMenuAds", typeof(AdsStandIn));
		Make("heathbarbgvalue");
		GameObject slider = Make("Slider", typeof(Slider)), bullet = Make("Bullet"), missile = Make("Missile"), pause = Make("Pause");
		GameObject over = Hidden(Make("GameOver")), win = Hidden(Make("GameWin")), explosion = Explosion();
		foreach (string name in new[] { "MissileFired", "TargetDestroyed", "Score" })
			Child(win, name, typeof(Text));

		GameObject jet = Make("new jet"), player = Child(jet, "Player", typeof(Collider), typeof(Rigidbody));
		GameObject nose = Child(jet, "muzzlePoint"), leftWing = Child(jet, "shotSpawn"), rightWing = Child(jet, "shotSpawn1");
		// With the jet at the origin, these positions put the missile muzzle 6 units ahead and the
		// two gun spawn points 6 units to each side and 2 ahead.
		nose.transform.position = new Vector3(0, 0, 6);
		leftWing.transform.position = new Vector3(-6, 0, 2);
		rightWing.transform.position = new Vector3(6, 0, 2);
		player.tag = "Player";
		PlayerGetHit hit = Wire<PlayerGetHit>(player, explosion);
		hit.health = 100;
		moveairplane fly = Wire<moveairplane>(jet, over);
		// Throttle is a Slider, not a GameObject, so Wire leaves it for this line. GameOver is
		// filled by name from the hidden panel.
		fly.Throttle = slider.GetComponent<Slider>();
		BulletSpawnPoint launcher = jet.AddComponent<BulletSpawnPoint>();
		launcher.muzzlePoint = nose.transform;
		launcher.bullet = Projectile("Missile").rigidbody;
		launcher.bullet.gameObject.AddComponent<ProjectileImpact>().explosionPrefab = explosion.transform;
		launcher.aTexture = new Texture { name = "target" };
		launcher.bTexture = new Texture { name = "locked" };
		shooting guns = Wire<shooting>(Child(jet, "BulletFiring"));
		guns.shot = Projectile("Bullet");
		guns.shotSpawn = leftWing.transform;
		guns.shotSpawn1 = rightWing.transform;
		guns.fireRate = 0.2f;

		GameObject cam = Make("maincamera", typeof(Camera), typeof(MotionBlur));
		cam.tag = "MainCamera";
		// On the first LateUpdate of CameraSmoothFollow, with the jet at the origin, the wanted
		// height is 0 + 5 = 5 and the yaw is 0. It therefore places the camera 144 behind at (0,
		// 5, -144), where it already stands, so the view does not jump.
		cam.transform.position = new Vector3(0, 5, -144);
		CameraSmoothFollow follow = cam.AddComponent<CameraSmoothFollow>();
		follow.target = jet.transform;
		follow.distance = 144;

		GameObject box = Make("ObjectiveDialog");
		ObjectiveDialog dialog = Wire<ObjectiveDialog>(box, slider, bullet, missile, pause);
		dialog.ao = box;
		dialog.objectiveText = Child(box, "objectiveText", typeof(Text)).GetComponent<Text>();
		dialog.levelnumber = Child(box, "levelnumber", typeof(Text)).GetComponent<Text>();

		GameObject manager = Make("GameManager");
		Wire<LevelHandling>(manager, win);
		Wire<GameOverScript>(manager).PauseBtn = pause;
		Wire<PauseMenuScript>(manager, Hidden(Make("PauseMenu")), slider, bullet, missile);
		// Both GameWinScripts, on the manager and on the win panel, read LevelClicked when the
		// level is built, so LevelClicked must be set before the level loads.
		foreach (GameObject host in new[] { manager, win })
			Wire<GameWinScript>(host, win, slider, bullet, missile, pause, over).curLevel = PlayerPrefs.GetInt("LevelClicked");
		return manager;
	}

	/// <summary>
	/// The explosion is a prefab and is taken out of the live objects, so its own DestroyAfterDelay
	/// never runs.
	/// </summary>
	public static GameObject Explosion() { return Engine.MakePrefab(Make("Explosion", typeof(DestroyAfterDelay))); }

	// A missile or bullet prefab: a trigger that flies.
	public static GameObject Projectile(string tag)
	{
		GameObject shot = Make(tag, typeof(Rigidbody), typeof(Collider));
		shot.tag = tag;
		shot.collider.isTrigger = true;
		return Engine.MakePrefab(shot);
	}

	// Level 1's target: an enemy base straight ahead of the jet.
	public static EnemyBase EnemyBase(float distance)
	{
		// Level() comes first so that the jet and camera exist. The base then stands at (0, 0,
		// distance), straight ahead of the jet, as a sphere of radius 20 for contacts and
		// raycasts.
		Level();
		GameObject target = Make("Enemy Base", typeof(Renderer), typeof(Collider));
		target.tag = "abc";
		target.transform.position = new Vector3(0, 0, distance);
		target.collider.radius = 20;
		EnemyBase enemy = Wire<EnemyBase>(target, Child(target, "Bomb1"), Child(target, "healthImg"), Explosion());
		enemy.BaseObject = target;
		enemy.health = 100;
		enemy.healthImg.transform.localScale = new Vector3(200, 124.3512f, 124.3512f);
		return enemy;
	}
}
