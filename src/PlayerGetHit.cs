using UnityEngine;
/// <summary>
/// This class controls the player behaviour supposing the player gets hit by enemy bullet or missile
/// </summary>
public class PlayerGetHit : MonoBehaviour 
{
	public GameObject Explosion;
	// health of the plane
	public int health;
	
	private bool isHealthFinished;
	// Use this for initialization
	public virtual void Start () 
	{
		isHealthFinished = false;
	}
	// Function of destroying the plane
	public virtual void destroyPlayer()
	{
		isHealthFinished = false;
		moveairplane.gameover = 2;
		Instantiate( Explosion, transform.position, transform.rotation); 
		Destroy (gameObject) ;	
	}
	// If a rigidbody collides with the player plane
	public virtual void OnCollisionEnter(Collision other) 
	{
	}
	// Function for on trigger enter
	public virtual void OnTriggerEnter(Collider other) 
	{
		if(other.collider.tag.Equals("EnemyBullet"))
		{
			float fillAmount = 0.0f;
			health-=5;
			if(PlayerPrefs.GetInt("Effects")==0)
			{
				GameObject.Find("PlayerGetHit").audio.Play();
			}
			
			Handheld.Vibrate();
			// update the health progress bar
			fillAmount = health/100.0f ;
			fillAmount*=0.3f;
			GameObject.Find("heathbarbgvalue").transform.localScale = new Vector3(fillAmount,0.35f,0.4f);
			
			Destroy(other.gameObject);
		}
		
		if(other.collider.tag.Equals("Water"))
		{
			destroyPlayer();
		}
	}
	// Update is called once per frame
	public virtual void Update () 
	{
		
		if(health <= 0)
		{
			isHealthFinished = true;
		}
		
		if(moveairplane.gameover ==2)
		{
			CameraSmoothFollow MyCamera = (CameraSmoothFollow)GameObject.Find("maincamera").GetComponent(typeof(CameraSmoothFollow));
			MyCamera.target = null ;
			destroyPlayer();
		}
		
		if(isHealthFinished)
		{		
			destroyPlayer();	
		}
	}
}
