/*
 * Tracks a target's health as bullets and missiles hit it, shrinking a health bar to match. Each
 * frame it checks the health, and once it is zero or below it spawns an explosion, adds one to the
 * shared destroyed-target count and removes the object.
 */
using System;
using UnityEngine;
[Serializable]
public class BlackSheep : MonoBehaviour
{
public GameObject Explosion;
private float distance;
private bool isHealthFinished;
public int health;
public GameObject healthImg;
public virtual void OnTriggerEnter(Collider other)
{
if (other.collider.tag.Equals("Bullet"))
{
health -= 5;
// When health drops below zero the bar keeps its last width. For example, health 15 minus a
// missile's 20 gives -5.
if (health >= 0)
healthImg.transform.localScale = new Vector3(healthImg.transform.localScale.x - 2.5f, 1.0f, 1.0f);
UnityEngine.Object.Destroy(other.gameObject);
}
if (other.collider.tag.Equals("Missile"))
{
health -= 20;
if (health >= 0)
healthImg.transform.localScale = new Vector3(healthImg.transform.localScale.x - 10, 1.0f, 1.0f);
UnityEngine.Object.Destroy(other.gameObject);
}
}
public virtual void destroyShip()
{
isHealthFinished = false;
UnityEngine.Object.Instantiate(Explosion, transform.position, transform.rotation);
stats.TargetDestroyed++;
UnityEngine.Object.Destroy(transform.gameObject);
}
public virtual void Start()
{
PlayerPrefs.SetInt("OkBtn", 0);
}
public virtual void Update()
{
if (health <= 0)
isHealthFinished = true;
if (isHealthFinished)
destroyShip();
}
} // BlackSheep
