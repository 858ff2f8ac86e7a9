/*
 * Explodes a projectile on impact and clears BulletSpawnPoint's static lock flags so a new target
 * can be chosen. Otherwise a projectile releases the lock after four seconds and is destroyed
 * after five.
 */
using System;
using UnityEngine;

[Serializable]
public class ProjectileImpact : MonoBehaviour
{
	public Transform explosionPrefab;

	public virtual void reset()
	{
		BulletSpawnPoint.isAimLocked = false;
		BulletSpawnPoint.inRange = false;
	}


	public virtual void Start()
	{
		Invoke("reset",4);
		UnityEngine.Object.Destroy(gameObject, 5F);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// The first contact point places the explosion, and the explosion's up axis is turned to
		// match the surface normal.
		ContactPoint contact = collision.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation(Vector3.up,contact.normal);
		Vector3 position = contact.point;
		UnityEngine.Object.Instantiate(explosionPrefab,position,rotation);
		BulletSpawnPoint.isAimLocked = false;
		BulletSpawnPoint.inRange = false;
		UnityEngine.Object.Destroy(gameObject,0);
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		// Trigger contacts with colliders tagged Player are ignored.
		if(!collision.collider.tag.Equals("Player"))
		{
			UnityEngine.Object.Instantiate(explosionPrefab,transform.position,transform.rotation);		
			BulletSpawnPoint.isAimLocked = false;
			BulletSpawnPoint.inRange = false;
			UnityEngine.Object.Destroy(gameObject,0);
		}	
	}
}
