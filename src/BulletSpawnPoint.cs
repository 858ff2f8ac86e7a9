/*
 * Fires a homing missile on request and draws target markers. fireMissile only raises a static
 * flag. Update consumes that flag and instantiates the bullet prefab if the cooldown has passed,
 * or drops the request if it has not. Update also picks the visible tagged target closest to the
 * forward direction and, while locked, steers the spawned missile straight at it each frame;
 * without a lock the missile is given a single launch velocity instead. OnGUI boxes visible
 * targets within 3000 units and draws a lock marker over the chosen one, and ProjectileImpact
 * clears the static lock flags when a missile explodes or expires.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletSpawnPoint : MonoBehaviour
{
	public Rigidbody bullet;

	public float speed = 50f;

	public Transform muzzlePoint;

	private GameObject MissileFireSound;

	public GameObject Missile;

	[NonSerialized]
	public static bool isAimLocked;

	[NonSerialized]
	public static bool inRange;

	public bool inRange1;

	public float minAngle1;

	public Transform SpawnPosition;

	public Vector3 screenPos = new Vector3(-999f,-999f,-999f);

	public Vector3 screenPos1 = new Vector3(-999f,-999f,-999f);

	public Texture aTexture;

	public Texture bTexture;

	[NonSerialized]
	public static bool buttonClicked;

	private float fireRate;

	private float nextFire;

	public GameObject[] autoaimstargets;

	public GameObject currentObject;

	public bool isFirstTime = false;

	public bool isFirstTimeMissile = false;

	public virtual void Start()
	{
		// A fireRate of 3 allows at most one missile every three seconds of Time.time.
		fireRate = 3;
		isFirstTime = false;
		isFirstTimeMissile = false;
		screenPos = new Vector3(-999f,-999f,-999f);
		screenPos1 = new Vector3(-999f,-999f,-999f);
		minAngle1 = 360;
		isAimLocked = false;
		inRange = false;
		MissileFireSound = GameObject.Find("MissileFiringSound");
		buttonClicked = false;
		// Targets are gathered only here, so later-tagged objects are missed unless the array is
		// reassigned; destroyed ones become null and are skipped below.
		autoaimstargets = GameObject.FindGameObjectsWithTag("abc");
	}

	public virtual void fireMissile()
	{
		buttonClicked = true;
	}

	public virtual void Update()
	{
		// A press during cooldown is discarded by the else branch rather than queued.
		if(buttonClicked && Time.time > nextFire)
		{
			nextFire = Time.time + fireRate;
			Rigidbody rigidbody = (Rigidbody)UnityEngine.Object.Instantiate(bullet, muzzlePoint.position, muzzlePoint.rotation);
			Missile = rigidbody.gameObject;
			SpawnPosition = muzzlePoint;
			// Clearing isFirstTimeMissile lets the unlocked branch below give this new missile its
			// launch velocity once.
			isFirstTimeMissile = false;
			buttonClicked = false;
			isFirstTime = false;
			stats.missileFired ++;
			if(PlayerPrefs.GetInt("Effects") == 0)
				MissileFireSound.audio.Play();
		}
		else
			if(buttonClicked && Time.time < nextFire)
				buttonClicked = false;

		// The search runs only while unlocked, so once locked, inRange and currentObject keep
		// their values until ProjectileImpact clears the static flags.
		if(!isAimLocked)
		{
			float minAngle = 360;
			inRange = false;
			foreach (GameObject enemy in autoaimstargets)
			{
				if(enemy !=null && enemy.renderer.isVisible)
				{
					float distance =	Vector3.Distance(transform.position,enemy.transform.position);
		    		Vector3 targetDir = enemy.transform.position - transform.position;
					Vector3 forward = transform.forward;
					float angle = Vector3.Angle(targetDir, forward);
					// A target 20 degrees off the nose at 1500 units qualifies; among qualifiers
					// the smallest angle wins.
					if(angle < 30f)
					{
						if(distance < 2000)
						{
							if(minAngle > angle)
							{
								minAngle = angle;
								currentObject = enemy;
								inRange = true;
							}
						}
					}
				}
			}
		}

		if(inRange == true)
		{
			isAimLocked = true;
		}
		else
			if(inRange == false)
			{
				isAimLocked = false;
			}

		if(isAimLocked && currentObject !=null && Missile !=null)
		{
			// The missile's position is set directly, moving it up to 2000 units per second toward
			// the target regardless of its rigidbody velocity.
			Missile.transform.position = Vector3.MoveTowards(Missile.transform.position,currentObject.transform.position,Time.deltaTime*2000);
			Missile.transform.LookAt(currentObject.transform);
			
		}
		else
			if(isAimLocked == false && Missile !=null && isFirstTimeMissile == false)
		{
			// SpawnPosition holds the muzzle Transform itself, so this uses the muzzle's forward
			// at this frame, not at spawn time.
			Missile.rigidbody.velocity = SpawnPosition.forward *  (speed);		
			isFirstTimeMissile = true;
		}
	}

	public virtual void OnGUI()
	{
		GUI.backgroundColor = Color.clear;
		foreach (GameObject enemy1 in autoaimstargets)
		{
			if(enemy1 != null && enemy1.renderer.isVisible)
			{
				float distance1 = Vector3.Distance(transform.position,enemy1.transform.position);
	    		Vector3 targetDir1 = enemy1.transform.position - transform.position;
				Vector3 forward1 = transform.forward;
				float angle1 = Vector3.Angle(targetDir1, forward1);
				if(distance1 < 3000)
				{
					screenPos1 = GameObject.Find("maincamera").camera.WorldToScreenPoint(enemy1.transform.position);
					// GUI rects measure Y from the top, so the screen Y is flipped; the 50-pixel
					// box is centred on the target.
					GUI.Box(new Rect(screenPos1.x - 25,Screen.height-screenPos1.y - 25,50,50),aTexture);
					if(angle1 < 30f)
					{
						if(minAngle1 > angle1)
						{
							minAngle1 = angle1;
							inRange1 = true;
						}
					}
				}
			}
		}
		

		if(minAngle1 == 360)
			screenPos = new Vector3(-999f,-999f,-999f);

		if(inRange1 == true)
		{
			if(currentObject !=null)
				screenPos = GameObject.Find("maincamera").camera.WorldToScreenPoint(currentObject.transform.position);
			minAngle1 = 360;
		}

		if(inRange == true)
		{
			// The lock marker follows Update's inRange, not the GUI pass's inRange1.
			GUI.Box(new Rect(screenPos.x - 30,Screen.height-screenPos.y - 50,80,80),bTexture);
		}
	}
}
