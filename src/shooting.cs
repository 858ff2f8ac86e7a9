/*
 * Fires a pair of shots while a UI button is held, and eases the camera's follow distance toward a
 * target. ButtonPressed and ButtonUnPressed switch the shared static buttonClicked flag and change
 * the camera target between 120 and 144.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class shooting : MonoBehaviour {
	public GameObject shot;
	public Transform shotSpawn;
	public Transform shotSpawn1;
	public Button FireBullet;
	public float fireRate;
	float nextFire;
	public static bool buttonClicked;
	GameObject BulletFiringSound;
	float limitDistance;
	// Use this for initialization
	void Start () {
		BulletFiringSound=GameObject.Find("BulletFiringSound");
		buttonClicked = false;
		limitDistance = 144f;
	}

	public void ButtonPressed()
	{
		buttonClicked = true;
		limitDistance = 120;
	}

	public void ButtonUnPressed()
	{
		buttonClicked = false;
		
		limitDistance=144;
	}
	// Update is called once per frame
	void Update () {
		// Each volley creates two shots, one at each spawn point, then waits fireRate seconds
		// before the next.
		if (buttonClicked && Time.time > nextFire) {
			nextFire = Time.time + fireRate;
			if (GameOverScript.isGameOver == false && shotSpawn != null) {
				Instantiate (shot, shotSpawn.position, shotSpawn.rotation);
				Instantiate (shot, shotSpawn1.position, shotSpawn1.rotation);
				
				if (PlayerPrefs.GetInt ("Effects") == 0)
					BulletFiringSound.audio.Play ();
			}
		}

		// The distance moves 150 units per second toward limitDistance. With a deltaTime of 0.02
		// that is 3 units a frame, so going from 144 to 120 takes about 8 frames, after which the
		// distance stays within one step of the target.
		if ((GameObject.Find("maincamera").GetComponent("CameraSmoothFollow") as CameraSmoothFollow).distance > limitDistance && this != null)
			(GameObject.Find("maincamera").GetComponent("CameraSmoothFollow") as CameraSmoothFollow).distance -= Time.deltaTime * 150;
		
		if ((GameObject.Find("maincamera").GetComponent("CameraSmoothFollow") as CameraSmoothFollow).distance < limitDistance)
			(GameObject.Find("maincamera").GetComponent("CameraSmoothFollow") as CameraSmoothFollow).distance += Time.deltaTime * 150;
	}
}
