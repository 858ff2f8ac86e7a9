/*
 * Combat tests build small scenes with the Scenes helpers, or load a registered level, and then
 * drive them. Engine.Step advances a single frame and Frames advances a span of time. The tests
 * then assert on health, health-bar scale, counts of tagged objects, playing sounds, drawn GUI
 * text, and the static flags and stats that GameTest resets before each test. Hit produces most
 * impacts by sending a fast tagged shot into the target.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class CombatTests : GameTest
{
	// An enemy at the origin, handed its parts as its scene would: the player, its missile, its bar.
	static T Enemy<T>(int health) where T : MonoBehaviour
	{
		Scenes.Make("ShipDestroySound", typeof(AudioSource));
		GameObject missile = Scenes.Projectile("Missile");
		missile.tag = "EnemyBullet";
		T enemy = Scenes.Wire<T>(Scenes.Make("Enemy", typeof(Collider)), Scenes.Explosion(), missile, Scenes.Make("Player"),
			Scenes.Make("healthImg"), Scenes.Make("Bomb1"), Scenes.Make("BaseObject"), Scenes.Make("RocketMachine"), Scenes.Make("rocketSpawnPosition"));
		// The field is looked up by name, so a type with no public health field is skipped; the
		// boxed int requires that field to be an int.
		typeof(T).GetField("health")?.SetValue(enemy, health);
		return enemy;
	}

	static PlayerGetHit Player()
	{
		Scenes.Level();
		return Find<PlayerGetHit>("Player");
	}

	// A shot of this tag that flies into the target and meets it through the engine's overlaps.
	static GameObject Hit(Component target, string tag, bool trigger = true)
	{
		GameObject shot = Scenes.Make(tag, typeof(Rigidbody), typeof(Collider));
		shot.tag = tag;
		shot.collider.isTrigger = trigger;
		// The shot starts 4.9 units short on z and flies at 300 along z, so a single Engine.Step
		// is expected to carry it onto the target. With trigger false the meeting is a collision
		// rather than a trigger.
		shot.transform.position = target.transform.position + new Vector3(0, 0, -4.9f);
		shot.rigidbody.velocity = new Vector3(0, 0, 300);
		Engine.Step();
		return shot;
	}

	/// <summary>
	/// The expected values differ by enemy type; at 20 health the tests assert -9 for the base,
	/// 0.875 for the ship, -4 for the plane and -1.5 for the traitor plane.
	/// </summary>
	static float Bar() { return GameObject.Find("healthImg").transform.localScale.x; }

	/// <summary>
	/// Instantiate names a copy after its source plus "(Clone)", so this detects a live copy of the
	/// explosion prefab.
	/// </summary>
	static bool Exploded() { return Shown("Explosion(Clone)"); }

	[Fact]
	public void C1_Guns()
	{
		PlayerPrefs.SetInt("LevelClicked", 1);
		Load("Level1");
		shooting guns = Find<shooting>("BulletFiring");
		guns.ButtonPressed();
		Engine.Step();
		// One press yields two bullets at once. The count is still two at 0.1 s and four at 0.25
		// s, so the next pair comes between those times.
		Assert.Equal(2, Count("Bullet"));
		Assert.True(Playing("BulletFiringSound"));
		Frames(0.1f);
		Assert.Equal(2, Count("Bullet"));
		Frames(0.15f);
		Assert.Equal(4, Count("Bullet"));
		Assert.InRange(Find<CameraSmoothFollow>("maincamera").distance, 117, 123);
		guns.ButtonUnPressed();
		Frames(0.5f);
		// The camera distance is 117–123 while firing and 141–147 half a second after release.
		Assert.InRange(Find<CameraSmoothFollow>("maincamera").distance, 141, 147);
		// After release, at most one more pair may still appear.
		Assert.InRange(Count("Bullet"), 4, 6);
	}

	[Fact]
	public void C2_Missiles()
	{
		PlayerPrefs.SetInt("LevelClicked", 1);
		Load("Level1");
		BulletSpawnPoint launcher = Find<BulletSpawnPoint>("new jet");
		launcher.fireMissile();
		Frames(1);
		Assert.True(Playing("MissileFiringSound"));
		Assert.InRange(launcher.Missile.transform.position.z, 51, 61);
		Assert.True(Drawn("target"));
		Assert.False(Drawn("locked"));
		// The second request comes while the first missile is out, and after 4.1 s the fired count
		// is still 1, so that request did not count.
		launcher.fireMissile();
		Frames(4.1f);
		Assert.Equal(1, stats.missileFired);
		// Moving the jet to z 1000 must produce a lock and the "locked" label on the next frame;
		// only then does a third request fire.
		GameObject.Find("new jet").transform.position = new Vector3(0, 0, 1000);
		Engine.Step();
		Assert.True(BulletSpawnPoint.isAimLocked && Drawn("locked"));
		launcher.fireMissile();
		Frames(1);
		Assert.Equal(2, stats.missileFired);
		Assert.Equal(80, Find<EnemyBase>("Enemy Base").health);
	}

	[Fact]
	public void C2_LockTakesTheTargetNearestStraightAheadWithin30DegreesAnd2000Units()
	{
		Engine.scenes["Sky"] = () =>
		{
			Scenes.Level();
			// Seen from the origin along +z, Wide lies about 36 degrees off axis and Far is 2100
			// away. That leaves Ahead (about 1005 away) and then Near (about 1530).
			foreach (var (name, x, z) in new[] { ("Wide", 720f, 1000f), ("Far", 0f, 2100f), ("Near", 300f, 1500f), ("Ahead", 100f, 1000f) })
			{
				GameObject target = Scenes.Make(name, typeof(Renderer));
				target.tag = "abc";
				target.transform.position = new Vector3(x, 0, z);
			}
		};
		Load("Sky");
		BulletSpawnPoint launcher = Find<BulletSpawnPoint>("new jet");
		foreach (string name in new[] { "Ahead", "Near" })
		{
			Assert.Equal(name, launcher.currentObject.name);
			// The current target is destroyed and the lock cleared, so the next step must choose
			// the next candidate; once both valid ones are gone, nothing may be locked.
			Object.Destroy(launcher.currentObject);
			BulletSpawnPoint.isAimLocked = false;
			Engine.Step();
		}
		Assert.False(BulletSpawnPoint.isAimLocked);
	}

	[Fact]
	public void C3_MissileImpact()
	{
		GameObject explosion = Scenes.Explosion();
		var missiles = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			missiles[i] = Scenes.Make("Missile", typeof(Collider));
			missiles[i].AddComponent<ProjectileImpact>().explosionPrefab = explosion.transform;
			missiles[i].transform.position = new Vector3(100 * i, 0, 0);
		}
		BulletSpawnPoint.isAimLocked = BulletSpawnPoint.inRange = true;
		// A non-trigger hit by a Rock explodes the missile and clears both lock flags.
		Hit(missiles[0].transform, "Rock", false);
		Assert.True(Exploded());
		Assert.False(BulletSpawnPoint.isAimLocked || BulletSpawnPoint.inRange || missiles[0]);
		// The second missile, never hit, holds the lock until between 3.8 and 4.05 s and is gone
		// by 5.05 s.
		BulletSpawnPoint.isAimLocked = true;
		Frames(3.8f);
		Assert.True(BulletSpawnPoint.isAimLocked && missiles[1]);
		Frames(0.25f);
		Assert.False(BulletSpawnPoint.isAimLocked);
		Frames(1);
		Assert.False(missiles[1]);
	}

	[Theory]
	[InlineData("Player", true)]
	[InlineData("Enemy", false)]
	public void C3_ATriggerDetonatesUnlessItIsThePlayer(string tag, bool survives)
	{
		GameObject missile = Scenes.Make("Missile", typeof(Collider));
		missile.AddComponent<ProjectileImpact>().explosionPrefab = Scenes.Explosion().transform;
		Hit(missile.transform, tag);
		Assert.Equal(survives, (bool)missile);
		Assert.Equal(!survives, Exploded());
	}

	[Fact]
	public void C4_MouseLauncher()
	{
		Scenes.Make("Camera", typeof(Camera)).tag = "MainCamera";
		GameObject target = Scenes.Make("Target", typeof(Collider)), spawn = Scenes.Make("Spawn"), missile = Scenes.Make("Missle", typeof(Rigidbody));
		target.transform.position = new Vector3(0, 0, 100);
		target.collider.radius = 10;
		spawn.transform.position = new Vector3(0, -20, 0);
		missile.tag = "Missile";
		MissileLauncher launcher = Scenes.Make("Launcher").AddComponent<MissileLauncher>();
		launcher.Spawn = spawn.transform;
		// The Missle field must be set only after Engine.MakePrefab has run.
		launcher.Missle = Engine.MakePrefab(missile).rigidbody;
		launcher.speed = 100;
		Input.mousePosition = new Vector3(400, 240, 0);
		Input.SetKey(KeyCode.Mouse0, true);
		Frames(0.1f);
		Input.SetKey(KeyCode.Mouse0, false);
		// Releasing and pressing again within a frame must count as a new press, giving a second
		// missile.
		Input.SetKey(KeyCode.Mouse0, true);
		Engine.Step();
		Assert.Equal(2, Count("Missile"));
		Assert.Equal(21.7f, GameObject.FindGameObjectsWithTag("Missile")[1].rigidbody.velocity.y, 1);
	}

	[Fact]
	public void C5_EnemyBase()
	{
		EnemyBase enemy = Enemy<EnemyBase>(25);
		// The explosion later appears at y 50, which shows it is placed at Bomb1.
		GameObject.Find("Bomb1").transform.position = new Vector3(0, 50, 0);
		Hit(enemy, "Bullet");
		Assert.Equal(20, enemy.health);
		Assert.Equal(-9, Bar());
		Assert.True(Playing("ShipDestroySound"));
		Hit(enemy, "Missile");
		Assert.Equal(0, enemy.health);
		// A bullet costs 5 health (25 to 20) and a missile 20 (20 to 0).
		Assert.Equal(-49, Bar());
		Engine.Step();
		Assert.Equal(50, GameObject.Find("Explosion(Clone)").transform.position.y);
		// The first explosion is removed so that Exploded can tell whether a second one appears.
		Object.Destroy(GameObject.Find("Explosion(Clone)"));
		// The base object must still show at 3.9 s without a new explosion, and be gone with the
		// flag and stat set by 4.9 s.
		Frames(3.9f);
		Assert.True(Shown("BaseObject") && !Exploded());
		Frames(1);
		Assert.False(Shown("BaseObject"));
		Assert.True(LevelManagerScript.isBaseDestroyed);
		Assert.Equal(1, stats.TargetDestroyed);
	}

	[Fact]
	public void C6_EnemyShip()
	{
		shipScript ship = Enemy<shipScript>(25);
		ship.fireRate = 1;
		GameObject.Find("Player").transform.position = new Vector3(1000, 0, 0);
		Engine.Step();
		// With the player at +x, the RocketMachine must face yaw 90.
		Assert.Equal(90, GameObject.Find("RocketMachine").transform.eulerAngles.y, 1);
		Frames(1.1f);
		Assert.Equal(2, Count("EnemyBullet"));
		Hit(ship, "Bullet");
		Assert.Equal(20, ship.health);
		Assert.Equal(0.875f, Bar());
		Hit(ship, "Missile");
		Assert.Equal(0.375f, Bar());
		Engine.Step();
		Assert.False(ship);
		Assert.True(Exploded());
		Assert.Equal(1, stats.TargetDestroyed);
	}

	[Fact]
	public void C6_C8_NoFireWhilePausedAfterGameOverOrOutOfRange()
	{
		// Each Enemy call builds its own set of parts, including a second object named Player.
		Enemy<shipScript>(25).fireRate = 1;
		Enemy<GunshipScript>(25).fireRate = 1;
		PauseMenuScript.isPause = true;
		Frames(0.5f);
		PauseMenuScript.isPause = false;
		GameOverScript.isGameOver = true;
		Frames(0.5f);
		GameOverScript.isGameOver = false;
		// GameObject.Find would return only the first Player, so this loop moves every one out of
		// range.
		foreach (GameObject player in GameObject.FindGameObjectsWithTag("Untagged"))
			if (player.name == "Player")
				player.transform.position = new Vector3(0, 0, 2000);
		// The three half-second phases (paused, game over, out of range) must each produce no
		// enemy bullet.
		Frames(0.5f);
		Assert.Equal(0, Count("EnemyBullet"));
	}

	[Fact]
	public void C7_EnemyPlane()
	{
		EnemyFlyingPlanes plane = Enemy<EnemyFlyingPlanes>(25);
		Transform player = GameObject.Find("Player").transform;
		player.position = new Vector3(4000, 0, 0);
		Engine.Step();
		// The first step sees the player at 4000; after the move to 3000 no bullet has appeared
		// yet, and one appears within the next second.
		player.position = new Vector3(3000, 0, 0);
		Assert.Equal(0, Count("EnemyBullet"));
		Frames(1);
		Assert.Equal(90, plane.transform.eulerAngles.y, 1);
		Assert.InRange(GameObject.FindGameObjectWithTag("EnemyBullet").transform.position.x, 900, 1100);
		Frames(7.1f);
		Assert.Equal(2, Count("EnemyBullet"));
		// With gameover set to 2, the count stays at 2 over the next 8.1 s.
		moveairplane.gameover = 2;
		Frames(8.1f);
		Assert.Equal(2, Count("EnemyBullet"));
		Hit(plane, "Bullet");
		Assert.Equal(20, plane.health);
		Assert.Equal(-4, Bar());
		BulletSpawnPoint.isAimLocked = true;
		Hit(plane, "Missile");
		// Killing the plane with a missile must also clear the aim lock.
		Assert.False(plane || BulletSpawnPoint.isAimLocked);
		Assert.True(Exploded());
		Assert.Equal(1, stats.TargetDestroyed);
	}

	[Fact]
	public void C8_Gunship()
	{
		GunshipScript ship = Enemy<GunshipScript>(25);
		ship.fireRate = 1;
		GameObject.Find("Player").transform.position = new Vector3(-1000, 0, 0);
		Frames(1.1f);
		// With the player at -x, the gunship must turn to yaw 270.
		Assert.Equal(270, ship.transform.eulerAngles.y, 1);
		Assert.Equal(2, Count("EnemyBullet"));
		Hit(ship, "Bullet");
		Assert.Equal(20, ship.health);
		Hit(ship, "Missile");
		Engine.Step();
		Assert.False(ship);
		Assert.True(Exploded());
	}

	[Fact]
	public void C9_TraitorPlane()
	{
		BlackSheep plane = Enemy<BlackSheep>(25);
		Hit(plane, "Bullet");
		Assert.Equal(20, plane.health);
		Assert.Equal(-1.5f, Bar());
		Hit(plane, "Missile");
		// The traitor plane's bar drops 1.5 at the bullet hit and 10 more at the missile hit.
		Assert.Equal(-11.5f, Bar());
		Engine.Step();
		Assert.False(plane);
		Assert.True(Exploded());
		Assert.Equal(1, stats.TargetDestroyed);
	}

	[Fact]
	public void C10_MissileOnlyTarget()
	{
		// With 0 health a bullet must still leave it alive; only a missile destroys it.
		enemykishamat target = Enemy<enemykishamat>(0);
		Hit(target, "Bullet");
		Assert.True(target);
		Hit(target, "Missile");
		Assert.False(target);
		Assert.True(Exploded());
	}

	[Fact]
	public void C11_PlayerHit()
	{
		PlayerGetHit player = Player();
		// The vibration count is read before the hit, because this test does not reset it.
		int vibrations = Handheld.vibrations;
		Hit(player, "EnemyBullet");
		Assert.Equal(95, player.health);
		Assert.Equal(vibrations + 1, Handheld.vibrations);
		Assert.True(Playing("PlayerGetHit"));
		Assert.Equal(0.285f, GameObject.Find("heathbarbgvalue").transform.localScale.x, 4);
		// The next 5-damage hit brings health to 0.
		player.health = 5;
		Hit(player, "EnemyBullet");
		Engine.Step();
		Assert.False(player);
		Assert.Equal(2, moveairplane.gameover);
	}

	[Fact]
	public void C7_C11_AnEnemyPlaneTurnsToTheFlyingJetAndHitsIt()
	{
		PlayerGetHit player = Player();
		Find<moveairplane>("new jet").Throttle.value = 150;
		Frames(2);
		// The spawn is a child of the plane, so it turns with it.
		GameObject missile = Scenes.Projectile("Missile"), plane = Scenes.Make("Enemy"), spawn = Scenes.Child(plane, "rocketSpawnPosition");
		missile.tag = "EnemyBullet";
		plane.transform.position = new Vector3(1000, 0, 300);
		spawn.transform.position = new Vector3(1000, 0, 310);
		Scenes.Wire<EnemyFlyingPlanes>(plane, player.gameObject, spawn, missile, Scenes.Explosion()).health = 25;
		Engine.Step();
		Assert.InRange(plane.transform.eulerAngles.y, 269, 271);
		// The spawn starts 10 units along +z from the plane; after the turn to yaw 270 that offset
		// points along -x, giving x 990.
		Assert.Equal(990, spawn.transform.position.x, 1);
		Frames(1);
		Assert.Equal(95, player.health);
		Assert.Equal(0.285f, GameObject.Find("heathbarbgvalue").transform.localScale.x, 4);
	}

	[Fact]
	public void C11_WaterDestroysTheJet()
	{
		PlayerGetHit player = Player();
		GameObject bullet = Scenes.Make("Rocket");
		bullet.transform.position = new Vector3(0, 0, 100);
		Scenes.Wire<bulletScript>(bullet, Scenes.Explosion());
		Hit(player, "Water");
		Assert.False(player);
		Assert.True(Exploded());
		Assert.Equal(2, moveairplane.gameover);
		// An enemy bullet still flying finds no player and stays.
		Engine.Step();
		Assert.True(bullet);
	}

	[Fact]
	public void C11_EnemyBulletWithinFiveUnits()
	{
		PlayerGetHit player = Player();
		GameObject bullet = Scenes.Make("Rocket");
		Scenes.Wire<bulletScript>(bullet, Scenes.Explosion());
		// At 5.1 units the bullet stays and at exactly 5 it explodes, costing the player 2 health.
		bullet.transform.position = new Vector3(0, 0, 5.1f);
		Engine.Step();
		Assert.True(bullet);
		bullet.transform.position = new Vector3(0, 0, 5);
		Engine.Step();
		Assert.False(bullet);
		Assert.Equal(98, player.health);
		Assert.True(Exploded());
	}

	[Fact]
	public void C12_Smoke()
	{
		PlayerGetHit player = Player();
		GameObject smoke = Scenes.Make("Smoke");
		Scenes.Wire<MotionBlurHandler>(Scenes.Make("Blur"), smoke);
		player.health = 40;
		// At health 40 the smoke is off; at 39 it is on.
		Engine.Step();
		Assert.False(smoke.activeSelf);
		player.health = 39;
		Engine.Step();
		Assert.True(smoke.activeSelf);
	}
}
