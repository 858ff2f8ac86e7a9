using UnityEngine;
[System.Serializable]
public class enemykishamat : MonoBehaviour {
	
	public GameObject Explosion;
	// Use this for initialization
	void Start () {
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag.Equals("Missile"))
		{
			print("Hit By Missile");
			Destroy(other.gameObject);

			Instantiate(Explosion,transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
