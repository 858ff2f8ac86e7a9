using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class moveairplane : MonoBehaviour {
	[System.NonSerialized]
	public static float speed;
	// 2 once the player's jet is destroyed.
	[System.NonSerialized]
	public static int gameover;
	[System.NonSerialized]
	public static bool isgameoveryet;

	public Slider Throttle;
	public GameObject GameOver;

	// Update is called once per frame
	public virtual void Update () {
		speed = Throttle.value;
		transform.Translate(0, 0, speed * Time.deltaTime);
		if(gameover == 2 && !isgameoveryet){
			isgameoveryet = true;
			GameOverScript.isGameOver = true;
			GameOver.SetActive(true);
		}
	}
}
