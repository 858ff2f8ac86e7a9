/*
 * An enemy ship that loses health to bullets and missiles, shrinking its health bar, and is
 * destroyed once health reaches zero. While the game is running it measures its distance to the
 * player. Within 2000 units, and while the game is not paused, it aims its launcher at the player
 * and fires missiles at most once per fireRate seconds.
 */
using UnityEngine;

[System.Serializable]
public class shipScript : MonoBehaviour {
	public GameObject Explosion;
	public GameObject Player;
	public GameObject RocketMachine;
	public GameObject Missile;
	public GameObject rocketSpawnPosition;
	public int health;
	public GameObject healthImg;
	public float fireRate;
	float nextFire;
	float distance;
	bool isHealthFinished;
	public GameObject MaPointer;
	// Use this for initialization
	void Start () {
		isHealthFinished = false;
	}
	
	public virtual void destroyShip()
	{
		// The destroy step adds an explosion, increments stats.TargetDestroyed and plays the
		// destroy sound before removing the ship.
		isHealthFinished = false;
		Instantiate(Explosion,transform.position,transform.rotation);
		stats.TargetDestroyed=stats.TargetDestroyed+1;

		if (PlayerPrefs.GetInt("Effects") == 0)
			GameObject.Find ("ShipDestroySound").audio.Play ();

		Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag.Equals("Bullet"))
		{
			// The bar shrinks by 1/40 per health point, so 40 points span a scale of 1. From
			// health 40 and scale 1, one bullet leaves 35 and 0.875.
			health=health-5;
			if(health>=0)
			healthImg.transform.localScale=new Vector3(healthImg.transform.localScale.x-(5f/40),1,1);

			if (PlayerPrefs.GetInt("Effects") == 0)
				GameObject.Find ("ShipDestroySound").audio.Play ();

			Destroy(other.gameObject);
		}
		if (other.collider.tag.Equals("Missile")) {
			print("Hit By Missile");
			health=health-20;
			if(health>=0)
				healthImg.transform.localScale=new Vector3(healthImg.transform.localScale.x-(20f/40),1,1);

			if (PlayerPrefs.GetInt("Effects") == 0)
				GameObject.Find ("ShipDestroySound").audio.Play ();
			Destroy(other.gameObject);
		}
	}
		// Update is called once per frame
	void Update () {
		// The flag is set here and acted on immediately below, so the ship is destroyed in the
		// same frame its health reaches 0.
		if (health <= 0){
				isHealthFinished=true;
		}
		if (isHealthFinished==true) {
			destroyShip();
		}
		// After game over the distance stops updating and keeps its last value.
		if(GameOverScript.isGameOver==false)
			distance=Vector3.Distance(Player.transform.position,transform.position);
		if(distance<2000 && PauseMenuScript.isPause==false && GameOverScript.isGameOver==false)
		{
			RocketMachine.transform.LookAt(Player.transform);
			
			
			if (Time.time > nextFire) {
				// nextFire holds the earliest time of the next missile, so launches are spaced at
				// least fireRate seconds apart.
				nextFire = Time.time + fireRate;
				
				// The missile takes the launcher's rotation, which was just aimed at the player.
				Instantiate(Missile,rocketSpawnPosition.transform.position,RocketMachine.transform.rotation);
			}
		}
	}
}
