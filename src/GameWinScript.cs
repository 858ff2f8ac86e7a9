/*
 * Drives the mission-complete flow. Update watches the level 1 goal itself, while LevelHandling
 * calls LevelCompleted for the other levels. After a one second delay, DelayLevelComplete freezes
 * time, shows the win panel, pays cash and reports to the ads object. Next and MainMenu then
 * restore time, reset the shared static state and stats, advance the saved level progress and load
 * the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;

[System.Serializable]
public class GameWinScript : MonoBehaviour {
	[System.NonSerialized]
	public static bool isGameOver;

	public GameObject Gamewin;
	public GameObject Slider;
	public GameObject Bullet;
	public GameObject Missile;
	
	public GameObject Pause;
	public GameObject GameOver;
		
	//Current Level
	public int curLevel;
	
	private GameObject btnClicked;

	// Use this for initialization
	public virtual void Start () {
		btnClicked = GameObject.Find ("btnClick");
	}
	
	public virtual void  Next (){
		((Image)GameObject.Find("loading").GetComponent(typeof(Image))).enabled = true;
		if(PlayerPrefs.GetInt("Effects") == 0)
		GameObject.Find("btnClick").audio.Play();
		// Restores the time scale that DelayLevelComplete set to zero, so the loaded scene runs.
		Time.timeScale = 1;
		moveairplane.isgameoveryet = false;
		moveairplane.gameover=0;
		isGameOver = false;
		LevelManagerScript.isBaseDestroyed=false;
		moveairplane.speed=0;
		UnityEngine.UI.Slider slider= (UnityEngine.UI.Slider)Slider.GetComponent(typeof(UnityEngine.UI.Slider));
		slider.value=0;
		int unlockedLevel= PlayerPrefs.GetInt("LevelsUnlocked");
		// This local reads the saved level and hides the field of the same name for the rest of
		// the method.
		int curLevel = PlayerPrefs.GetInt("LevelClicked");
		// A saved LevelsUnlocked of 0 with level 1 just won means no progress was stored yet, so
		// level 2 is opened.
		if(unlockedLevel==0 && curLevel==1)
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		// Each branch sets the objective text for the following level, selects that level and
		// unlocks it.
		if(curLevel == 1){
		Levelseletection.ObjectiveMessage = "Destroy the communication system \n of both enemy bases";
		PlayerPrefs.SetInt("LevelClicked", 2);
		}
		else if(curLevel == 2){
		Levelseletection.ObjectiveMessage = "Enemy Ship have attacked. Destroy all 10 of them";
		PlayerPrefs.SetInt("LevelClicked", 3);
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		}
		else if(curLevel == 3){
		Levelseletection.ObjectiveMessage = "Eliminate 5 enemy jet and rescue your airbase";
		PlayerPrefs.SetInt("LevelClicked", 4);
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		}
		else if(curLevel == 4){
		Levelseletection.ObjectiveMessage = "Survive the attack from 10 enemy jets and destroy them all";
		PlayerPrefs.SetInt("LevelClicked", 5);
		PlayerPrefs.SetInt("LevelsUnlocked", 5);
		}
		else if(curLevel == 5){
		Levelseletection.ObjectiveMessage = "One of the traitor from troops is escaping with secret. Chase them and take him down";
		PlayerPrefs.SetInt("LevelClicked", 6);
		PlayerPrefs.SetInt("LevelsUnlocked", 6);
		}
		else if(curLevel == 6){
		Levelseletection.ObjectiveMessage = "Find and Eliminate 5 enemy jets";
		PlayerPrefs.SetInt("LevelClicked", 7);
		PlayerPrefs.SetInt("LevelsUnlocked", 7);
		}
		else if(curLevel == 7){
		Levelseletection.ObjectiveMessage = "Destroy Enemy Bases using \nMissiles only";
		PlayerPrefs.SetInt("LevelClicked", 8);
		PlayerPrefs.SetInt("LevelsUnlocked",8);
		}
		else if(curLevel == 8){
		Levelseletection.ObjectiveMessage = "Chase and Destroy \n F35 Commando jet";
		PlayerPrefs.SetInt("LevelClicked", 9);
		PlayerPrefs.SetInt("LevelsUnlocked",9);
		}
		else if(curLevel == 9){
		Levelseletection.ObjectiveMessage = "Stay Alive and Destroy \n All Enemies";
		PlayerPrefs.SetInt("LevelClicked", 10);
		PlayerPrefs.SetInt("LevelsUnlocked",10);
		}
		// Keeps progress from going backwards: with 6 unlocked and level 2 replayed, the branch
		// above writes 3, and this line restores 6.
		if(PlayerPrefs.GetInt("LevelsUnlocked") < unlockedLevel)
		PlayerPrefs.SetInt("LevelsUnlocked", unlockedLevel);
		stats.missileFired=0;
		stats.TargetDestroyed=0;
		stats.score=0;
		// Level N loads the scene named Level plus N+1, so winning level 2 loads Level3.
		Application.LoadLevel("Level"+(curLevel + 1));
	}

	public virtual void  MainMenu (){
		((Image)GameObject.Find("loading").GetComponent(typeof(Image))).enabled = true;
		// curLevel is refreshed from LevelClicked every frame in Update, so winning the highest
		// unlocked level, say 4 of 4, raises LevelsUnlocked to 5.
		if(curLevel == PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			curLevel++;		
			PlayerPrefs.SetInt("LevelsUnlocked",curLevel);
		}
		stats.missileFired=0;
		stats.TargetDestroyed=0;
		stats.score=0;
		moveairplane.gameover=0;
		Time.timeScale=1;
		LevelManagerScript.isBaseDestroyed=false;
		Application.LoadLevel("Main Menu");
	}

	public virtual void  LevelCompleted (){
		// Skipped while the game-over panel is active, so a crash and a win do not both show.
		if (GameOver.activeInHierarchy == false)
			Invoke ("DelayLevelComplete", 1);
	}
	
	public virtual void  DelayLevelComplete (){
		Time.timeScale = 0;
		Gamewin.SetActive(true);
		Slider.SetActive(false);
		Bullet.SetActive(false);
		Missile.SetActive(false);
		if(PlayerPrefs.GetInt("Effects") == 0){
			GameObject.Find ("planeSound").audio.Pause ();
			GameObject.Find("missionclear").audio.Play();
		}
		Text mcnt= (Text)GameObject.Find("MissileFired").GetComponent(typeof(Text));
		Text tcnt= (Text)GameObject.Find("TargetDestroyed").GetComponent(typeof(Text));
		Text score= (Text)GameObject.Find("Score").GetComponent(typeof(Text));
		mcnt.text = RuntimeServices.op_Addition(stats.missileFired, string.Empty);
		tcnt.text= RuntimeServices.op_Addition(stats.TargetDestroyed, string.Empty);
		// Score is 10 per target: 7 targets give 70, so 2070 is added to the saved cash and shown
		// as the bonus.
		stats.score = stats.TargetDestroyed*10;
		int Cash = PlayerPrefs.GetInt("PlayerCash");
		Cash += stats.score;
		Cash +=2000;
		int bonus= stats.score+2000;
		PlayerPrefs.SetInt("PlayerCash", Cash);
		score.text= RuntimeServices.op_Addition(bonus, string.Empty);
		moveairplane.speed = 0;
		GameOverScript.isGameOver = false;
		Pause.SetActive(false);
		GameObject ads = GameObject.Find("PauseMenuAds");
        // The ads object is sent an interstitial request and then the finished level number, both
        // by message name.
        ads.SendMessage("ShowInter", 0);
        ads.SendMessage("LogLevelComplete", curLevel);
	}

	
	// Update is called once per frame
	public virtual void  Update (){
		curLevel = PlayerPrefs.GetInt("LevelClicked");
		// Level 1 is judged here rather than in LevelHandling; clearing isBaseDestroyed stops the
		// check from repeating on the next frame.
		if ((LevelManagerScript.isBaseDestroyed==true && Gamewin.activeInHierarchy == false) && curLevel == 1){
			print ("Level 1 completed");
			LevelManagerScript.isBaseDestroyed = false;
			LevelCompleted();
			// A first completion of level 1 opens level 2 when nothing was unlocked before.
			if(curLevel ==1)
				if(PlayerPrefs.GetInt("LevelsUnlocked") == 0)
					PlayerPrefs.SetInt("LevelsUnlocked", 2);
		}
	}
}
