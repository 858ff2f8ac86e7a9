/*
 * Drives an enemy plane that, within 4000 units of the player, turns toward them and launches a
 * missile at most once every eight seconds unless moveairplane.gameover is 2. It steers the newest
 * missile at the player at 1000 units per second. Bullets wear down its health and bar, while one
 * missile hit destroys it at once. Destruction spawns an explosion, counts a target, plays a sound
 * when effects are on and clears BulletSpawnPoint's aim-lock and range flags.
 */
using System;
using UnityEngine;
[Serializable]
public class EnemyFlyingPlanes : MonoBehaviour
{
public GameObject Explosion;
private float distance;
private bool isHealthFinished;
public int health;
public GameObject Missile;
public GameObject Player;
public GameObject rocketSpawnPosition;
public GameObject healthImg;
private float fireRate;
private float nextFire;
/// <summary>
/// Only the latest missile is held here, so an earlier one stops being steered once a new one is
/// fired.
/// </summary>
private GameObject Bullet;
[NonSerialized]
public static bool HitBullet;
static EnemyFlyingPlanes()
{
HitBullet = false;
}
public virtual void OnTriggerEnter(Collider other)
{
if (other.collider.tag.Equals("Bullet"))
{
health -= 5;
if (health >= 0)
healthImg.transform.localScale = new Vector3(healthImg.transform.localScale.x - 5, 1.0f, 1.0f);
UnityEngine.Object.Destroy(other.gameObject);
}
if (other.collider.tag.Equals("Missile"))
{
isHealthFinished = true;
print("destroying");
destroyShip();
UnityEngine.Object.Destroy(other.gameObject);
}
}
public virtual void destroyShip()
{
isHealthFinished = false;
UnityEngine.Object.Instantiate(Explosion, transform.position, transform.rotation);
stats.TargetDestroyed++;
if (PlayerPrefs.GetInt("Effects") == 0)
GameObject.Find("ShipDestroySound").audio.Play();
BulletSpawnPoint.isAimLocked = false;
BulletSpawnPoint.inRange = false;
UnityEngine.Object.Destroy(transform.gameObject);
}
public virtual void Start()
{
fireRate = 8.0f;
}
public virtual void Update()
{
distance = Vector3.Distance(Player.transform.position, transform.position);
if (distance < 4000)
{
transform.LookAt(Player.transform);
if (Time.time > nextFire)
if (moveairplane.gameover != 2)
{
// nextFire starts at 0, so the first missile leaves as soon as the player comes in range.
nextFire = Time.time + fireRate;
if (rocketSpawnPosition != null)
Bullet = (GameObject)UnityEngine.Object.Instantiate(Missile, rocketSpawnPosition.transform.position, transform.rotation);
}
}
if (Bullet != null)
{
Bullet.transform.position = Vector3.MoveTowards(Bullet.transform.position, Player.transform.position, Time.deltaTime * 1000);
if (HitBullet == false)
HitBullet = true;
}
if (health <= 0)
isHealthFinished = true;
if (isHealthFinished)
destroyShip();
}
public virtual void playerkiMaro()
{
}
} // EnemyFlyingPlanes
