/*
 * Pauses and resumes gameplay, and leaves it for the main menu or a restart. Pausing stops the
 * plane and gameplay audio, hides the control widgets, freezes time and asks the PauseMenuAds
 * object to show an ad; Resume undoes each step. isPause is static so other scripts can read it.
 * MainMenu and Retry clear the static state of moveairplane, GameOverScript and stats, because
 * static fields keep their values across a scene load.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseMenuScript : MonoBehaviour 
{
	public GameObject PauseMenu;
	
	public GameObject Slider;
	public GameObject Bullet;
	public GameObject Missile;
	
	public static bool isPause;
	
	GameObject btnClicked;
	
	public virtual void Start () 
	{
		btnClicked = GameObject.Find("btnClick");
	}
	
	public virtual void pauseButtonClicked ()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			GameObject.Find("btnClick").audio.Play();
		}
		
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			GameObject.Find("planeSound").audio.Pause();
		}
		
		if(PlayerPrefs.GetInt("Sounds")==0)
		{
			GameObject.Find("GP").audio.Pause();
		}
		
		PauseMenu.SetActive(true);
		Slider.SetActive(false);
		Bullet.SetActive(false);
		Missile.SetActive(false);
		
		isPause = true;
		// A timeScale of 0 stops time-driven updates until Resume, MainMenu or Retry sets it back
		// to 1.
		Time.timeScale = 0 ;
		shooting.buttonClicked = false;
		
		GameObject MyAds = GameObject.Find("PauseMenuAds");
		MyAds.SendMessage("showPauseInter");
	}
	
	public virtual void Resume ()
	{
		
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClicked.audio.Play();
		}
		
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			GameObject.Find("planeSound").audio.Play();
		}
		
		if(PlayerPrefs.GetInt("Sounds")==0)
		{
			GameObject.Find("GP").audio.Play();
		}
		
		PauseMenu.SetActive(false);
		Slider.SetActive(true);
		
		// Level 8 keeps the bullet button hidden, matching the objective dialog's OK handler.
		if(PlayerPrefs.GetInt("LevelClicked") == 8)
		{
			Bullet.SetActive(false);
		}
		else
		{
			Bullet.SetActive(true);
		}
		Missile.SetActive(true);
		isPause = false;
		Time.timeScale = 1 ;
	}

	public virtual void MainMenu ()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClicked.audio.Play();
		}
		// timeScale is global and persists across scene loads, so it is reset to 1 here or the
		// next scene would open frozen.
		Time.timeScale = 1 ;
		isPause = false;
		moveairplane.isgameoveryet = false;
		moveairplane.gameover = 0;
		GameOverScript.isGameOver = false;
		stats.missileFired=0;
		stats.TargetDestroyed=0;
		stats.score=0;
		GameObject.Find("loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("Main Menu");
	}
	
	// retry means restarting the current level
	public virtual void Retry ()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClicked.audio.Play();
		}
		GameObject.Find("loading").GetComponent<Image>().enabled = true;
		Time.timeScale = 1 ;
		isPause = false;
		moveairplane.isgameoveryet = false;
		moveairplane.gameover = 0;
		GameOverScript.isGameOver = false;
		stats.missileFired=0;
		stats.TargetDestroyed=0;
		stats.score=0;
		Application.LoadLevel(Application.loadedLevel);
	}
	// Update is called once per frame
	public virtual void Update () 
	{
		
	}

}
