/*
 * A projectile that checks its distance to the player every frame. Within 5 units it takes 2
 * health from the player's PlayerGetHit component, shrinks the health bar, spawns an explosion and
 * destroys itself.
 */
using UnityEngine;
[System.Serializable]
public class bulletScript : MonoBehaviour {
	public GameObject Explosion;
	GameObject Player;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
	}
	
	public virtual void Update(){
		// Player is looked up by name once in Start, but the distance check looks the player up by
		// tag each frame.
		if (Player == null)
			return;
		print(Vector3.Distance(transform.position,GameObject.FindGameObjectWithTag("Player").transform.position));
		if(Vector3.Distance(transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)<=5)
			PlayerKoLagi();
	}

	public virtual void OnTriggerEnter(Collider other){
	}

	public virtual void PlayerKoLagi(){
		print("asdfasdfsadfsaf");
		{
			if (Player != null) {
				EnemyFlyingPlanes.HitBullet = false;
				float healthPercent;
				(Player.GetComponent("PlayerGetHit") as PlayerGetHit).health = (Player.GetComponent("PlayerGetHit") as PlayerGetHit).health - 2;
				
				
				// The hit sound plays only when the Effects preference is 0.
				if (PlayerPrefs.GetInt ("Effects") == 0)
					GameObject.Find ("PlayerGetHit").audio.Play ();
				
				Handheld.Vibrate ();
				healthPercent = (GameObject.Find("Player").GetComponent("PlayerGetHit") as PlayerGetHit).health / 100f;
				// Health 80 gives 0.8 * 0.3 = 0.24, the x-scale of the health bar at 100 health
				// being 0.3.
				healthPercent= healthPercent * 0.3F;
				
				Instantiate (Explosion, transform.position, transform.rotation);
				GameObject.Find ("heathbarbgvalue").transform.localScale = new Vector3 (healthPercent, 0.25f, 0.4f);
				Destroy (gameObject);
					

			}
		}

	}
}
