/*
 * Handles the mode selection screen. Start plays the background music when "Sounds" is 0, and each
 * button plays a click when "Effects" is 0. The buttons then load the campaign level list, the
 * survival scene or the jet selection scene, and only the survival and back buttons show the
 * loading image first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelectionClickListener : MonoBehaviour 
{
	private GameObject MM;
	private GameObject btnClick;
	// Use this for initialization
	public virtual void Start () 
	{
		MM = GameObject.Find("bgsound");
		btnClick = GameObject.Find("btnClick");
		if(PlayerPrefs.GetInt("Sounds")== 0)
		{
			MM.audio.Play();
		}
	}
	
	public virtual void CampaignMode()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClick.audio.Play();
		}
		Application.LoadLevel("Level Selection");
	}
	
	public virtual void SurvivalMode()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClick.audio.Play();
		}
		GameObject.Find("loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("SurvivalMode");
	}
	
	public virtual void goback()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClick.audio.Play();
		}
		GameObject.Find("loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("Jet Selection");
	}
	// Update is called once per frame
	public virtual void Update () 
	{
	
	}
}
