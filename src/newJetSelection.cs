/*
 * Runs the jet selection screen: six scene planes, one selected at a time through the isPlane
 * flags, with the camera easing toward the selected plane each frame. left and right step through
 * the planes in a ring, swapping the info panel and showing the Locked overlay for unowned planes.
 * Ownership of planes 2 to 6 is cached from the "PlaneN" keys in Start and written back by buy,
 * which also deducts "PlayerCash". GoNext stores "JetNumber" for an owned plane and loads the
 * scene chosen by "GameMode". For an unowned plane it opens the buy dialog, which hides the
 * navigation buttons until a dialog handler restores them.
 */
using UnityEngine;
using UnityEngine.UI;

public class newJetSelection : MonoBehaviour 
{
	GameObject plane1 ;
	GameObject plane2 ;
	GameObject plane3 ;
	GameObject plane4 ;
	GameObject plane5 ;
	GameObject plane6 ;
	GameObject MyCamera;
	GameObject curPlane;
	GameObject target;

	/// <summary>
	/// Exactly one flag is true at a time: Start selects plane1, and left and right each clear one
	/// flag and set its neighbour.
	/// </summary>
	bool isPlane1 ;
	bool isPlane2 ;
	bool isPlane3 ;
	bool isPlane4 ;
	bool isPlane5 ;
	bool isPlane6 ;
	
	public GameObject jet1Info;
	public GameObject jet2Info;
	public GameObject jet3Info;
	public GameObject jet4Info;
	public GameObject jet5Info;
	public GameObject jet6Info;
	
	GameObject MM;
	GameObject btnClick;
	
	/// <summary>
	/// 1 means owned and 0 means not owned. plane1 has no entry and is treated as owned everywhere.
	/// </summary>
	int MyPlane2;
	int MyPlane3;
	int MyPlane4;
	int MyPlane5;
	int MyPlane6;
	
	public GameObject Locked;
	public GameObject BuyDialog;
	public GameObject NotCashDialog;
	
	public GameObject leftbtn;
	public GameObject rightbtn;
	public GameObject nextbtn;
	public GameObject backbtn;
	
	public Text Price;
	public Text Cash;
	
	public virtual void Start () 
	{
		plane1 = GameObject.Find("plane1");
		plane2 = GameObject.Find("plane2");
		plane3 = GameObject.Find("plane3");
		plane4 = GameObject.Find("plane4");
		plane5 = GameObject.Find("plane5");
		plane6 = GameObject.Find("plane6");
		MM = GameObject.Find("MM");
		btnClick = GameObject.Find("btnClick");
		
		MyCamera = GameObject.Find("maincamera");
		curPlane = plane1;
		isPlane1 = true;
		isPlane2 = false;
		isPlane3 = false;
		isPlane4 = false;
		isPlane5 = false;
		isPlane6 = false;
		
		jet1Info.SetActive(true);
		
		// The isPlaying checks avoid restarting music that is already running, and pause it when
		// "Sounds" is 1.
		if(PlayerPrefs.GetInt("Sounds")==0 && !MM.audio.isPlaying)
		{
			MM.audio.Play();
		}
		else if(PlayerPrefs.GetInt("Sounds")==1 && MM.audio.isPlaying)
		{
			MM.audio.Pause();
		}
		
		
		
		Locked.SetActive(false);
		BuyDialog.SetActive(false);
		NotCashDialog.SetActive(false);
		
		MyPlane2 = PlayerPrefs.GetInt("Plane2");
		MyPlane3 = PlayerPrefs.GetInt("Plane3");
		MyPlane4 = PlayerPrefs.GetInt("Plane4");
		MyPlane5 = PlayerPrefs.GetInt("Plane5");
		MyPlane6 = PlayerPrefs.GetInt("Plane6");
	}
	
	public virtual void GoNext()
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClick.audio.Play();
		}
		// Planes map to stored JetNumber values out of order: plane1 to 4, plane2 to 2, plane3 to
		// 6, plane4 to 3, plane5 to 5 and plane6 to 1. If a "PlaneN" value is neither 0 nor 1, no
		// branch matches and the press does nothing.
		if(isPlane1)
		{
			PlayerPrefs.SetInt("JetNumber",4);
			LoadLevel();
		}
		else if(isPlane2 && MyPlane2== 1)
		{
			PlayerPrefs.SetInt("JetNumber",2);
			LoadLevel();
		}
		else if(isPlane2 && MyPlane2== 0)
		{
			// The same prices appear in locked and buy.
			BuyDialog.SetActive(true);			
			Price.text = "5000";
			HideExtras();
		}
		else if(isPlane3 && MyPlane3== 1)
		{
			PlayerPrefs.SetInt("JetNumber",6);
			LoadLevel();
		}
		else if(isPlane3 && MyPlane3== 0)
		{
			BuyDialog.SetActive(true);
			Price.text = "8000";
			HideExtras();
		}
		else if(isPlane4 && MyPlane4== 1)
		{
			PlayerPrefs.SetInt("JetNumber",3);
			LoadLevel();
		}
		else if(isPlane4 && MyPlane4== 0)
		{
			BuyDialog.SetActive(true);
			Price.text = "13000";
			HideExtras();
		}
		else if(isPlane5 && MyPlane5== 1)
		{
			PlayerPrefs.SetInt("JetNumber",5);
			LoadLevel();
		}
		else if(isPlane5 && MyPlane5== 0)
		{
			BuyDialog.SetActive(true);
			Price.text = "16000";
			HideExtras();
		}
		else if(isPlane6 && MyPlane6== 1)
		{
			PlayerPrefs.SetInt("JetNumber",1);
			LoadLevel();
		}
		else if(isPlane6 && MyPlane6== 0)
		{
			BuyDialog.SetActive(true);
			Price.text = "20000";
			HideExtras();
		}
	
	}
	
	public virtual void LoadLevel()
	{
		// "GameMode" is set by the main menu. 0 loads level selection, and any nonzero value loads
		// the survival scene.
		if(PlayerPrefs.GetInt("GameMode")==0)
		{
			Application.LoadLevel("Level Selection");
		}
		else
		{
			Application.LoadLevel("SurvivalMode");
		}
	}
	// Update is called once per frame
	public virtual void Update () 
	{
		// The cash text is refreshed every frame, so a purchase in buy shows the reduced cash at
		// once.
		Cash.text = PlayerPrefs.GetInt("PlayerCash") + "";
		if(isPlane1)
		{
			// Using Time.deltaTime as the Lerp factor moves the camera a share of the remaining
			// distance each frame, so it eases in. At 60 fps each frame covers about 1/60 of the
			// gap.
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, plane1.transform.position, Time.deltaTime);
		}
		else if(isPlane2)
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, plane2.transform.position, Time.deltaTime);
		}
		else if(isPlane3)
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, plane3.transform.position, Time.deltaTime);
		}
		else if(isPlane4)
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, plane4.transform.position, Time.deltaTime);
		}
		else if(isPlane5)
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, plane5.transform.position, Time.deltaTime);
		}
		else if(isPlane6)
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, plane6.transform.position, Time.deltaTime);
		}
		
	}

	public virtual void left ()  
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClick.audio.Play();
		}
		// Stepping left from plane1 wraps to plane6. The Locked overlay is always hidden for
		// plane1 and otherwise follows the cached ownership value.
		if(isPlane2)
		{
			isPlane2 = false;
			isPlane1 = true;
			jet1Info.SetActive(true);
			jet2Info.SetActive(false);
			Locked.SetActive(false);
		}
		else if(isPlane3)
		{
			isPlane3 = false;
			isPlane2 = true;
			
			jet3Info.SetActive(false);
			jet2Info.SetActive(true);
			
			if(MyPlane2 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane4)
		{
			isPlane4 = false;
			isPlane3 = true;
			
			jet4Info.SetActive(false);
			jet3Info.SetActive(true);
			
			if(MyPlane3 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane5)
		{
			isPlane5 = false;
			isPlane4 = true;
			
			jet5Info.SetActive(false);
			jet4Info.SetActive(true);
			
			if(MyPlane4 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane6)
		{
			isPlane6 = false;
			isPlane5 = true;
			
			jet6Info.SetActive(false);
			jet5Info.SetActive(true);
			
			if(MyPlane5 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane1)
		{
			isPlane1 = false;
			isPlane6 = true;
			
			jet1Info.SetActive(false);
			jet6Info.SetActive(true);
			
			if(MyPlane6 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
	}
	
	public virtual void right () 
	{
		if(PlayerPrefs.GetInt("Effects")==0)
		{
			btnClick.audio.Play();
		}
		// Mirrors left: stepping right from plane6 wraps back to plane1.
		if(isPlane1)
		{
			isPlane1 = false;
			isPlane2 = true;
			jet1Info.SetActive(false);
			jet2Info.SetActive(true);
			if(MyPlane2 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane2)
		{
			isPlane2 = false;
			isPlane3 = true;
			jet2Info.SetActive(false);
			jet3Info.SetActive(true);
			
			if(MyPlane3 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane3)
		{
			isPlane3 = false;
			isPlane4 = true;
			jet3Info.SetActive(false);
			jet4Info.SetActive(true);
			
			if(MyPlane4 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane4)
		{
			isPlane4 = false;
			isPlane5 = true;
			jet4Info.SetActive(false);
			jet5Info.SetActive(true);
			
			if(MyPlane5 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane5)
		{
			isPlane5 = false;
			isPlane6 = true;
			jet5Info.SetActive(false);
			jet6Info.SetActive(true);
			
			if(MyPlane6 == 0)
			{
				Locked.SetActive(true);
			}
			else
			{
				Locked.SetActive(false);
			}
		}
		else if(isPlane6)
		{
			isPlane6 = false;
			isPlane1 = true;
			jet6Info.SetActive(false);
			jet1Info.SetActive(true);
			Locked.SetActive(false);
		}
	}
	
	/// <summary>
	/// Opens the buy dialog from the Locked overlay with the price of the selected plane. There is
	/// no plane1 branch, so Price keeps its previous text in that case.
	/// </summary>
	public virtual void locked()
	{
		BuyDialog.SetActive(true);
		
		leftbtn.SetActive(false);
		rightbtn.SetActive(false);
		nextbtn.SetActive(false);
		backbtn.SetActive(false);
		
		if(isPlane2)
		{
			Price.text = "5000";
		}
		else if(isPlane3)
		{
			Price.text = "8000";
		}
		else if(isPlane4)
		{
			Price.text = "13000";
		}
		else if(isPlane5)
		{
			Price.text = "16000";
		}
		else if(isPlane6)
		{
			Price.text = "20000";
		}
		
	}
	
	public virtual void buy()
	{
		// Cash is read once and checked against the plane's price. On success the plane is
		// unlocked, its key is set to 1 and the price is deducted, so 9000 cash spent on plane3
		// leaves 1000. On failure the no-cash dialog replaces the buy dialog, and the navigation
		// buttons stay hidden until okbtn.
		int money = PlayerPrefs.GetInt("PlayerCash");
		if(isPlane2)
		{
			if(money >= 5000)
			{
				Locked.SetActive(false);
				BuyDialog.SetActive(false);
				OnExtras();
				MyPlane2 = 1;
				PlayerPrefs.SetInt("Plane2",MyPlane2);
				
				money-=5000;
				PlayerPrefs.SetInt("PlayerCash",money);
				
			}
			else
			{
				NotCashDialog.SetActive(true);
				BuyDialog.SetActive(false);
			}
		}
		else if(isPlane3)
		{
			if(money >= 8000)
			{
				Locked.SetActive(false);
				BuyDialog.SetActive(false);
				OnExtras();
				MyPlane3 = 1;
				PlayerPrefs.SetInt("Plane3",MyPlane3);
				
				money-=8000;
				PlayerPrefs.SetInt("PlayerCash",money);
			}
			else
			{
				NotCashDialog.SetActive(true);
				BuyDialog.SetActive(false);
			}
		}
		else if(isPlane4)
		{
			if(money >= 13000)
			{
				Locked.SetActive(false);
				BuyDialog.SetActive(false);
				OnExtras();
				MyPlane4 = 1;
				PlayerPrefs.SetInt("Plane4",MyPlane4);
				money-=13000;
				PlayerPrefs.SetInt("PlayerCash",money);
			}
			else
			{
				NotCashDialog.SetActive(true);
				BuyDialog.SetActive(false);
			}
		}
		else if(isPlane5)
		{
			if(money >= 16000)
			{
				Locked.SetActive(false);
				BuyDialog.SetActive(false);
				OnExtras();
				MyPlane5 = 1;
				PlayerPrefs.SetInt("Plane5",MyPlane5);
				
				money-=16000;
				PlayerPrefs.SetInt("PlayerCash",money);
			}
			else
			{
				NotCashDialog.SetActive(true);
				BuyDialog.SetActive(false);
			}
		}
		else if(isPlane6)
		{
			if(money >= 20000)
			{
				Locked.SetActive(false);
				BuyDialog.SetActive(false);
				OnExtras();
				MyPlane6 = 1;
				PlayerPrefs.SetInt("Plane6",MyPlane6);
				
				money-=20000;
				PlayerPrefs.SetInt("PlayerCash",money);
			}
			else
			{
				NotCashDialog.SetActive(true);
				BuyDialog.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Hiding these buttons while a dialog is open stops the selection from changing under it.
	/// </summary>
	public virtual void HideExtras()
	{
		leftbtn.SetActive(false);
		rightbtn.SetActive(false);
		nextbtn.SetActive(false);
		backbtn.SetActive(false);
	}
	
	public virtual void OnExtras()
	{
		leftbtn.SetActive(true);
		rightbtn.SetActive(true);
		nextbtn.SetActive(true);
		backbtn.SetActive(true);
	}
	
	/// <summary>
	/// Dismisses the buy dialog without buying and brings the navigation buttons back.
	/// </summary>
	public virtual void notnow()
	{
		BuyDialog.SetActive(false);
		OnExtras();
	}
	
	
	/// <summary>
	/// Closes both dialogs and restores the navigation buttons hidden by HideExtras or locked.
	/// </summary>
	public virtual void okbtn()
	{
		NotCashDialog.SetActive(false);
		BuyDialog.SetActive(false);		
		OnExtras();
	}
	
	public virtual void back () 
	{
		Application.LoadLevel("Main Menu");
	}
	
	public virtual void watchVideo()
	{
		// SendMessage needs a component on this same object that has a watchVideoClicked method.
		this.gameObject.SendMessage("watchVideoClicked");
	}
}
