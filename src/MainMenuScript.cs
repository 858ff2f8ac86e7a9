/*
 * Runs the main menu: Start restores the music and effects toggles from PlayerPrefs, starts menu
 * music and a repeating jet sound, and may open a rating prompt. Button handlers toggle the
 * settings panel, music, effects and the two game-mode buttons, each flipping a PlayerPrefs flag
 * and swapping a sprite. isEffects decides whether the click sound plays and is kept in step with
 * the "Effects" key. The mode handlers store "GameMode" before loading the jet selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour 
{
	public GameObject musicbtn;
	public GameObject effectsbtn;
	public GameObject settingsbtn;
	private GameObject MM;
	private GameObject btnClick;
	private GameObject jetSound;
	/// <summary>
	/// Both start false. Start sets each to true only when its PlayerPrefs key is 0, and to false
	/// when it is 1, so any other stored value leaves that sound off.
	/// </summary>
	private bool isSounds;
	private bool isEffects;
	
	public Sprite settingon;
	public Sprite settingoff;
	
	public Sprite musicon;
	public Sprite musicoff;
	
	public Sprite effectson;
	public Sprite effectsoff;
	
	public GameObject RateUs;
	public GameObject Compaignbtn;
	public GameObject Dogbtn;
	public Sprite playOn;
	public Sprite playOff;
	
	public virtual void Start () 
	{
		// Resetting "Play" and "isSettingFunction" to 0 means the next play() press shows the mode
		// buttons. The next settings() press shows the music and effects buttons, which are hidden
		// further down.
		PlayerPrefs.SetInt("Play",0);
		MM = GameObject.Find("MM");
		btnClick = GameObject.Find("btnClick");
		jetSound = GameObject.Find("jetSound");
		PlayerPrefs.SetInt("isSettingFunction",0);
		if(PlayerPrefs.GetInt("Sounds")==0)
		{
			isSounds = true;
			musicbtn.GetComponent<Image>().sprite = musicon;
		}
		else if(PlayerPrefs.GetInt("Sounds")==1)
		{
			isSounds = false;
			musicbtn.GetComponent<Image>().sprite = musicoff;
		}
		
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			isEffects = true;
			effectsbtn.GetComponent<Image>().sprite = effectson;
		}
		
		if(PlayerPrefs.GetInt("Effects")==1)
		{
			isEffects = false;
			effectsbtn.GetComponent<Image>().sprite = effectsoff;
		}
		
		
		if(isSounds)
		{
			MM.audio.Play();
		}
		if(isEffects)
		{
			// The first call comes after 2 seconds, then one every 4 seconds, until Effects()
			// cancels it.
			InvokeRepeating("playJetSound",2,4);
		}
		
		musicbtn.SetActive(false);
		effectsbtn.SetActive(false);
		
		int i = PlayerPrefs.GetInt("showRate");
		// showRate counts menu loads and is read before it is incremented. The prompt appears when
		// the stored count is 3, 6, 9 and so on, which is the 4th, 7th and 10th load, unless
		// "AlreadyRated" is nonzero.
		if(PlayerPrefs.GetInt("AlreadyRated")== 0 && (i!=0 && i%3==0))
		{
			
			RateUs.SetActive(true);
			RateUs.GetComponent<RateUsScript>().disableall();
		}
		i+=1;
		PlayerPrefs.SetInt("showRate",i);
	}	
	
	public virtual void play()
	{
		if(isEffects)
		{
			btnClick.audio.Play();
		}
		// "Play" is a two-state toggle: 0 means the mode buttons are hidden, so this press shows
		// them, and any other value hides them again.
		if(PlayerPrefs.GetInt("Play")==0)
		{
			Compaignbtn.SetActive(true);
			Dogbtn.SetActive(true);
			PlayerPrefs.SetInt("Play",1);
			Image PlayImage = (Image)GameObject.Find("Play").GetComponent(typeof(Image));
			PlayImage.sprite = playOff;
		}
		else
		{
			Compaignbtn.SetActive(false);
			Dogbtn.SetActive(false);
			PlayerPrefs.SetInt("Play",0);
			Image PlayImage = (Image)GameObject.Find("Play").GetComponent(typeof(Image));
			PlayImage.sprite = playOn;
		}
	}	
	
	public virtual void rateus()
	{
		if(isEffects)
		{
			btnClick.audio.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jetgame");
	}
	public virtual void moreapps()
	{
		if(isEffects)
		{
			btnClick.audio.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public virtual void settings()
	{
		if(isEffects)
		{
			btnClick.audio.Play();
		}
		if(PlayerPrefs.GetInt("isSettingFunction")==0)
		{
			// If the music and effects buttons are not visible.
			musicbtn.SetActive(true);
			effectsbtn.SetActive(true);
			// Set this as true. so that the buttons will get hidden if again settings button gets pressed.
			PlayerPrefs.SetInt("isSettingFunction",1);
			Image setting = (Image)settingsbtn.GetComponent(typeof(Image));
			setting.sprite = settingoff;	
		}
		else
		{
			// If the music and effects buttons are visible.
			// Now hide these buttons.
			musicbtn.SetActive(false);
			effectsbtn.SetActive(false);
			//  Set the bool variable as false so that when
			//  somebody clicks on settings again, then we can show the music and effects buttons
			PlayerPrefs.SetInt("isSettingFunction",0);
			Image setting = (Image)settingsbtn.GetComponent(typeof(Image));
			setting.sprite = settingon;
		}
	}
	
	public virtual void sounds()
	{
		if(isEffects)
		{
			btnClick.audio.Play();
		}
		
		// The direction of the toggle comes from "isMusicFunction". "Sounds" is written alongside
		// it for Start and the other scenes to read.
		if(PlayerPrefs.GetInt("isMusicFunction")==0)
		{
			PlayerPrefs.SetInt("isMusicFunction",1);
			PlayerPrefs.SetInt("Sounds",1);
			isSounds = false;
			Image music = (Image)musicbtn.GetComponent(typeof(Image));
			music.sprite = musicoff;
			MM.audio.Pause();			
		}
		else
		{
			PlayerPrefs.SetInt("isMusicFunction",0);
			PlayerPrefs.SetInt("Sounds",0);
			isSounds =true;
			Image music = (Image)musicbtn.GetComponent(typeof(Image));
			music.sprite = musicon;
			MM.audio.Play();				
		}
	}
	
	public virtual void Effects()
	{
		if(isEffects)
		{
			btnClick.audio.Play();
		}
		// As in sounds(), "isEffectsFunction" chooses the direction and "Effects" is the key other
		// scripts read. Turning effects off also stops the repeating jet sound.
		if(PlayerPrefs.GetInt("isEffectsFunction")==0)
		{
			PlayerPrefs.SetInt("isEffectsFunction",1);
			PlayerPrefs.SetInt("Effects",1);
			isEffects = false;
			CancelInvoke("playJetSound");
			Image effect = (Image)effectsbtn.GetComponent(typeof(Image));
			effect.sprite = effectsoff;
		}
		else
		{
			PlayerPrefs.SetInt("isEffectsFunction",0);
			PlayerPrefs.SetInt("Effects",0);
			isEffects = true;
			InvokeRepeating("playJetSound",2,4);
			Image effect = (Image)effectsbtn.GetComponent(typeof(Image));
			effect.sprite = effectson;
		}
	}	
	
	public virtual void fb()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}
	
	public virtual void playJetSound()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			jetSound.audio.Play();
		}
	}
	
	public virtual void CompaignMode()
	{
		GameObject.Find("loading").GetComponent<Image>().enabled = true;
		PlayerPrefs.SetInt("GameMode",0);
		Application.LoadLevel("Jet Selection");
	}	
	
	public virtual void DogMode()
	{
		GameObject.Find("loading").GetComponent<Image>().enabled = true;
		PlayerPrefs.SetInt("GameMode",1);
		Application.LoadLevel("Jet Selection");
	}		
}
