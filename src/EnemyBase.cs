/*
 * Gives an enemy base health that bullet and missile triggers reduce, shrinking its bar and
 * playing a hit sound when effects are on. When Update finds health at zero or below, the base
 * disables itself and starts a coroutine. The coroutine shows an explosion at the Bomb1 point,
 * waits four seconds, counts the base once through a static flag and destroys BaseObject.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class EnemyBase : MonoBehaviour
{
public GameObject Explosion;
public GameObject Bomb1;
public GameObject healthImg;
public GameObject BaseObject;
public int health;
private bool isHealthFinished;
public virtual void Start()
{
isHealthFinished = false;
}
public virtual void destroyEnemyBase()
{
isHealthFinished = false;
// The base stops updating, so its health no longer starts another explosion each frame.
enabled = false;
StartCoroutine(makeExposion());
}
public virtual IEnumerator makeExposion()
{
UnityEngine.Object.Instantiate(Explosion, Bomb1.transform.position, Bomb1.transform.rotation);
// The wait lets the explosion play before BaseObject disappears.
yield return new WaitForSeconds(4.0f);
// As in the hit handler, Effects 0 means sound effects are on.
if (PlayerPrefs.GetInt("Effects") == 0)
GameObject.Find("ShipDestroySound").audio.Play();
// The static flag makes sure the target is counted once.
if (LevelManagerScript.isBaseDestroyed == false)
stats.TargetDestroyed++;
LevelManagerScript.isBaseDestroyed = true;
UnityEngine.Object.Destroy(BaseObject);
}
public virtual void OnTriggerEnter(Collider other)
{
if (other.collider.tag.Equals("Bullet"))
{
health -= 5;
if (health >= 0)
healthImg.transform.localScale = new Vector3(healthImg.transform.localScale.x - 10,124.3512f,124.3512f);
if (PlayerPrefs.GetInt("Effects") == 0)
GameObject.Find("ShipDestroySound").audio.Play();
UnityEngine.Object.Destroy(other.gameObject);
}
if (other.collider.tag.Equals("Missile"))
{
print("Hit missile");
health -= 20;
if (health >= 0)
healthImg.transform.localScale = new Vector3(healthImg.transform.localScale.x - 40,124.3512f,124.3512f);
if (PlayerPrefs.GetInt("Effects") == 0)
GameObject.Find("ShipDestroySound").audio.Play();
UnityEngine.Object.Destroy(other.gameObject);
}
}
public virtual void Update()
{
if (health <= 0)
isHealthFinished = true;
if (isHealthFinished)
destroyEnemyBase();
}
} // EnemyBase
