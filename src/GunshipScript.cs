/*
 * Controls an enemy gunship that loses health from bullet and missile hits and explodes when its
 * health runs out. While the player is within 2000 units and play is running, it turns toward the
 * player and launches missiles at a fixed rate.
 */
using UnityEngine;

[System.Serializable]
public class GunshipScript : MonoBehaviour {
	
	public GameObject Explosion;
	public GameObject Player;
	public GameObject Missile;
	public GameObject rocketSpawnPosition;
	
	public int health;
	
	public float fireRate;
	
	private float nextFire;
	
	private float distance;
	private bool isHealthFinished;

	// Use this for initialization
	public virtual void Start () {
		isHealthFinished = false;
	}
	
	public virtual void  destroyShip (){
			isHealthFinished = false;
			Instantiate (Explosion, transform.position, transform.rotation);
			Destroy(gameObject);
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.collider.tag.Equals("Bullet")){	
			// A bullet costs 5 health and a missile 20, so a health of 100 takes 20 bullets or 5
			// missiles.
			health-=5;
			Destroy(other.gameObject);		
		}
		if(other.collider.tag.Equals("Missile")){
			print ("Hit By Missile");	
			health -=20;
			Destroy(other.gameObject);
		}
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(health<=0)
		isHealthFinished = true;
		if(isHealthFinished)
		destroyShip();
		if(GameOverScript.isGameOver == false)
		distance= Vector3.Distance(Player.transform.position, transform.position);
		if(distance < 2000 && !PauseMenuScript.isPause && !GameOverScript.isGameOver){
		transform.LookAt(Player.transform);
		// nextFire throttles launches: with fireRate 2, a shot at time 10.5 blocks the next one
		// until 12.5.
		if(Time.time > nextFire) 
		{
			nextFire = Time.time + fireRate;
			Instantiate(Missile, rocketSpawnPosition.transform.position, transform.rotation);
		}
    	}   
    }
}
