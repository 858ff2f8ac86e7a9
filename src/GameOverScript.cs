/*
 * Handles the game-over panel buttons: Retry reloads the current scene and MainMenu loads the menu
 * scene. Both first clear the static crash flags and mission stats shared with other scripts,
 * because static fields keep their values across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GameOverScript : MonoBehaviour {
	[System.NonSerialized]
	public static bool isGameOver;
	
	private GameObject btnClicked;
	public GameObject PauseBtn;

	// Use this for initialization
	public virtual void Start () {
		btnClicked = GameObject.Find ("btnClick");
	}	
	
	public virtual void  Retry (){
		// Button click sounds play only while the Effects preference is 0.
		if(PlayerPrefs.GetInt("Effects") == 0)
			btnClicked.audio.Play();
		moveairplane.isgameoveryet= false;
		moveairplane.gameover=0;
		isGameOver = false;
		((Image)GameObject.Find("loading").GetComponent(typeof(Image))).enabled = true;
		stats.missileFired=0;
		stats.TargetDestroyed=0;
		stats.score=0;
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void  MainMenu (){
		if(PlayerPrefs.GetInt("Effects") == 0)
			btnClicked.audio.Play();
		((Image)GameObject.Find("loading").GetComponent(typeof(Image))).enabled = true;
		moveairplane.isgameoveryet=false;
		moveairplane.gameover=0;
		isGameOver = false;
		stats.missileFired=0;
		stats.TargetDestroyed=0;
		stats.score=0;
		Application.LoadLevel("Main Menu");
	}
			
	// Update is called once per frame
	public virtual void  Update (){
		
	// Once gameover reaches 2, the engine loop is paused every frame while effects are on.
	if(moveairplane.gameover == 2){
		if(PlayerPrefs.GetInt("Effects") == 0)
			GameObject.Find ("planeSound").audio.Pause ();
		}	
	}
}
