using UnityEngine;
using UnityEngine.UI;

public class ObjectiveDialog : MonoBehaviour 
{
	// Custom objective text specifically for every level
	public Text objectiveText;
	// Level Number 
	public Text levelnumber;
	
	// Gameobject reference to the dialog itself
	public GameObject ao;
	
	public GameObject Slider;
	public GameObject Bullet;
	public GameObject Missile;
	public GameObject Pause;
	
	// Use this for initialization
	public virtual void Start () 
	{
		moveairplane.gameover = 0;
		PlayerPrefs.SetInt("OkBtn",0);
		
		objectiveText.text = Levelseletection.ObjectiveMessage;
		levelnumber.text = "Level " + PlayerPrefs.GetInt("LevelClicked").ToString();
		Slider.SetActive(false);
		Bullet.SetActive(false);
		Missile.SetActive(false);
		Pause.SetActive(false);
	}
	// Update is called once per frame
	public virtual void Update () 
	{
		
	}
	// Function is called when the mousebutton is down on the okay button of the dialog
	public virtual void OkBtn () 
	{
		
		PlayerPrefs.SetInt("OkBtn",1);
		Slider.SetActive(true);
		moveairplane.gameover = 0;
		Missile.SetActive(true);
		Pause.SetActive(true);
		ao.SetActive(false);
		
		if(PlayerPrefs.GetInt("LevelClicked")!=8)
		{
			Bullet.SetActive(true);			
		}
	}
}
